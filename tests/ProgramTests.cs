/*
 * Runs the built program under mono as a separate process and checks its exit code, standard
 * output and standard error. The cases are a file rendered with custom open and close delimiters,
 * a call that gives no file name, and a file that does not exist.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    private static int Run(string arguments, out string output, out string error)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(TextDocument).Assembly.Location + "\" " + arguments);
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        info.RedirectStandardError = true;
        // The file is named by a relative path: an argument starting with '/' is a switch.
        info.WorkingDirectory = Path.GetTempPath();
        using (Process process = Process.Start(info))
        {
            // Both streams are read to the end before WaitForExit, so the child cannot block on a
            // full output pipe while the test waits for it.
            output = process.StandardOutput.ReadToEnd();
            error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            return process.ExitCode;
        }
    }

    private static string Numbered(int index)
    {
        return StringResources.oy(-1466197300) + string.Format(StringResources.oy(-1466197258), index) + StringResources.oy(-1466181711);
    }

    [Fact]
    public void PrintsTheRenderedViewOfAFile()
    {
        string name = Path.GetRandomFileName();
        File.WriteAllText(Path.Combine(Path.GetTempPath(), name), "ab{{x<y}}cd");
        try
        {
            string output, error;
            Assert.Equal(0, Run(name + " /open:{{ /close:}}", out output, out error));
            // For "ab{{x<y}}cd" the expected output has no "ab" or "cd": numbered markers 0 and 1
            // stand around the delimited span, which keeps its delimiters and has '<' encoded as
            // &lt;.
            Assert.Equal(Numbered(0) + "{{x&lt;y}}" + StringResources.oy(-1466181711) + Numbered(1), output);
        }
        finally
        {
            File.Delete(Path.Combine(Path.GetTempPath(), name));
        }
    }

    [Fact]
    public void FailsWithUsageOrMessage()
    {
        string output, error;
        // A switch alone, with no file name, ends with exit code 1 and a usage line on standard
        // error.
        Assert.Equal(1, Run("/open:{{", out output, out error));
        Assert.StartsWith("usage:", error);
        Assert.Equal(1, Run("no-such-file.txt", out output, out error));
        Assert.Contains("no-such-file.txt", error);
        Assert.Equal(string.Empty, output);
    }
}
