using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace avc2avi_gui
{
public class MyProcess
 {
  const int ERROR_FILE_NOT_FOUND = 2;
  const int ERROR_ACCESS_DENIED  = 5;

  public void Mux(string file)
  {
   // Setup the process to run.
   Process process = new Process();
   // The converter must sit beside this executable; the name replacement is case-sensitive.
   string APP_PATH = Application.ExecutablePath.Replace("avc2avi_gui.exe", "avc2avi.exe");
   process.StartInfo.FileName = APP_PATH;
   process.StartInfo.WorkingDirectory = Directory.GetCurrentDirectory();
   
   // Output goes beside the input with ".avi" appended, so "clip.264" becomes "clip.264.avi".
   process.StartInfo.Arguments  = " -i \"" + file + "\" -o \"" + file + ".avi\"";
   process.StartInfo.UseShellExecute = false;

   process.StartInfo.RedirectStandardOutput=true;  // Redirect Stdout.
   // Stderr is read to the end before waiting for exit, so a full pipe cannot stall the converter.
   process.StartInfo.RedirectStandardError=true;   // Redirect Stderr.
   process.StartInfo.CreateNoWindow = false;       // Show a window.
   
   // Start the process and wait for it to finish.
   try {
    process.Start();
   } catch (System.ComponentModel.Win32Exception e) {
    MessageBox.Show(APP_PATH + ": " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    return;
   }

   // The output messages are drained in the background and dropped, so a full pipe cannot stall the converter.
   process.BeginOutputReadLine();
   string errorText = process.StandardError.ReadToEnd();
   
   // Wait for the process to exit before continuing.
   process.WaitForExit();
   process.Close();
   
   // Display the error messages.
   if ( errorText != "" ) {
      MessageBox.Show(errorText, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
 }
}
}
