// Stand-in for the avc2avi converter, which no registry serves: takes "-i <input> -o <output>",
// as MyProcess calls it, and hands the work on to ffmpeg, which copies the raw H.264 stream into
// an AVI without re-encoding. ffmpeg's errors go to this program's standard error; its exit code is ours.
using System.Diagnostics;

namespace avc2avi
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string input = null, output = null;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "-i") input = args[++i];
                else if (args[i] == "-o") output = args[++i];
            }
            Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                "-hide_banner -nostats -nostdin -loglevel error -y -f h264 -i \"" + input + "\" -c:v copy \"" + output + "\"")
                { UseShellExecute = false });
            ffmpeg.WaitForExit();
            return ffmpeg.ExitCode;
        }
    }
}
