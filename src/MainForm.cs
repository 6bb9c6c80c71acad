/*
 * Shows a small window where the user picks a raw AVC file, by typing or through a file dialog
 * filtered to .264, and presses Mux. The path then goes to MyProcess.Mux, which runs avc2avi.exe
 * from the program's folder to write the same path plus ".avi".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace avc2avi_gui
{
	public class MainForm : Form
	{
        private Label label1;
        private OpenFileDialog openFileDialog;
        private Button ButtonBrowse;
        private TextBox filename;
        private Button ButtonMux;
		
		public MainForm()
		{
			InitializeComponent();
		}
		
        [STAThread]
        public static void Main(string[] args)
        {
            Application.Run(new MainForm());
        }
        
		private void InitializeComponent()
        {
            this.ButtonMux = new System.Windows.Forms.Button();
            this.filename = new System.Windows.Forms.TextBox();
            this.ButtonBrowse = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ButtonMux
            // 
            this.ButtonMux.Location = new System.Drawing.Point(312, 24);
            this.ButtonMux.Name = "ButtonMux";
            this.ButtonMux.Size = new System.Drawing.Size(40, 24);
            this.ButtonMux.TabIndex = 3;
            this.ButtonMux.Text = "Mux";
            this.ButtonMux.Click += new System.EventHandler(this.ButtonMuxClick);
            // 
            // filename
            // 
            this.filename.Location = new System.Drawing.Point(8, 24);
            this.filename.Name = "filename";
            this.filename.Size = new System.Drawing.Size(256, 20);
            this.filename.TabIndex = 1;
            this.filename.Text = "";
            // 
            // ButtonBrowse
            // 
            this.ButtonBrowse.Location = new System.Drawing.Point(272, 24);
            this.ButtonBrowse.Name = "ButtonBrowse";
            this.ButtonBrowse.Size = new System.Drawing.Size(32, 24);
            this.ButtonBrowse.TabIndex = 2;
            this.ButtonBrowse.Text = "...";
            this.ButtonBrowse.Click += new System.EventHandler(this.ButtonBrowseClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "File to mux (raw AVC stream):";
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 59);
            this.Controls.Add(this.ButtonMux);
            this.Controls.Add(this.ButtonBrowse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.filename);
            this.Name = "MainForm";
            this.Text = "AVC2AVI GUI";
            this.ResumeLayout(false);

        }        
        
        private void ButtonBrowseClick(object sender, System.EventArgs e)
        {
            openFileDialog.Filter = "Raw files (*.264)|*.264";
            openFileDialog.Title = "Open AVC raw file";

            // Only OK copies the chosen path, so cancelling keeps whatever text was already in the
            // box.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                filename.Text = openFileDialog.FileName;
            }            
        }
        void ButtonMuxClick(object sender, EventArgs e)
        {
            // Only an empty box is refused; any other text is passed on unchanged as the input
            // name and the output stem.
            if (filename.Text == "")
            {
                MessageBox.Show("No file selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MyProcess muxer = new MyProcess();
            // Mux waits for the converter to exit on the UI thread, so the window does not respond
            // until it finishes.
            muxer.Mux(filename.Text);
        }
		
	}
}
