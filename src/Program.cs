/*
 * Takes a file path from the first command-line argument, lets the /open and /close switches
 * replace the document's tag markers, loads the file and writes its rendered text to standard
 * output. Returns 0 on success; any exception gives exit code 1.
 */
using System;

/// <summary>
/// The start: prints the rendered view of the text file named on the command line.
/// </summary>
internal static class Program
{
    static int Main()
    {
        try
        {
            string path = CommandLineArgs.GetStringArgAt(0, null);

            if (null == path)
            {
                throw new AppException("usage: Elnelio.Ajax.exe FILE [/open:TAG] [/close:TAG]");
            }

            TextDocument document = new TextDocument();
            // The current tags are passed as defaults, so an absent switch keeps them.
            document.OpenTag = CommandLineArgs.GetStringArg("open", document.OpenTag);
            document.CloseTag = CommandLineArgs.GetStringArg("close", document.CloseTag);
            document.Load(path);
            Console.Out.Write(document.Render());
            return 0;
        }
        catch (Exception e)
        {
            // Verbose mode prints the full exception with its stack trace; otherwise only the
            // message is shown.
            Console.Error.WriteLine(CommandLineArgs.Verbose ? e.ToString() : e.Message);
            return 1;
        }
    }
}
