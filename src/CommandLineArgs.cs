/*
 * Reads settings from the process command line, skipping element 0, which holds the program path.
 * Named lookups expect a leading '/' or '-', the name, one separator character and a value, and
 * compare the name case-insensitively. Each call rescans every argument, so the last match wins.
 * The static constructor sets Verbose once, before any member is first used.
 */
using System;

internal sealed class CommandLineArgs
{
    /// <summary>
    /// Set to true when any of three switch names from StringResources.oy appears as a flag.
    /// Nothing here sets it back to false.
    /// </summary>
    internal static bool Verbose = false;
    static CommandLineArgs()
    {
        ParseVerbose();
    }
    internal static string GetStringArg(string name, string defaultValue)
    {
        string result = defaultValue;
        string[] args = Environment.GetCommandLineArgs();
        for (int i = 1; i < args.Length; ++i)
        {
            ParseValue(args[i], name, ref result);
        }
        return result;
    }
    /// <summary>
    /// Returns the positional argument at a zero-based index, counting only non-switch arguments.
    /// For "a -x b", index 1 gives "b"; a negative index or one past the last positional gives
    /// defaultValue.
    /// </summary>
    internal static string GetStringArgAt(int index, string defaultValue)
    {
        string result = defaultValue;
        string[] args = Environment.GetCommandLineArgs();
        int position = 0;
        for (int i = 1; i < args.Length; ++i)
        {
            if (ParsePositional(args[i], ref result))
            {
                if (index == position)
                {
                    return result;
                }
                // The reset makes running out of positionals return defaultValue, not the last one
                // seen.
                result = defaultValue;
                ++position;
            }
        }
        return result;
    }
    internal static bool GetBoolArg(string name, bool defaultValue)
    {
        bool result = defaultValue;
        string[] args = Environment.GetCommandLineArgs();
        for (int i = 1; i < args.Length; ++i)
        {
            ParseFlag(args[i], name, ref result);
        }
        return result;
    }
    internal static int GetIntArg(string name, int defaultValue)
    {
        int result = defaultValue;
        string[] args = Environment.GetCommandLineArgs();
        for (int i = 1; i < args.Length; ++i)
        {
            ParseInt(args[i], name, ref result);
        }
        return result;
    }
    /// <summary>
    /// Only the characters right after the prefix are compared, so a longer switch starting with
    /// the name also matches. A match can only set result to true.
    /// </summary>
    private static void ParseFlag(string arg, string name, ref bool result)
    {
        if (arg.Length < name.Length + 1)
        {
            return;
        }
        if ('/' != arg[0] && '-' != arg[0])
        {
            return;
        }
        if (arg.Substring(1, name.Length).ToLower() == name.ToLower())
        {
            result = true;
        }
    }
    private static void ParseInt(string arg, string name, ref int result)
    {
        if (arg.Length < name.Length + 3)
        {
            return;
        }
        if ('/' != arg[0] && '-' != arg[0])
        {
            return;
        }
        if (arg.Substring(1, name.Length).ToLower() == name.ToLower())
        {
            try
            {
                // For name "n" and "-n:12", the value starts at index 3 with length 5 - 1 - 2 = 2,
                // giving 12. Text that Convert.ToInt32 rejects leaves result unchanged.
                result = Convert.ToInt32(arg.Substring(name.Length + 2, arg.Length - name.Length - 2));
            }
            catch
            {
            }
        }
    }
    private static bool ParsePositional(string arg, ref string result)
    {
        // An empty argument is skipped, as a switch is.
        if (0 == arg.Length || '/' == arg[0] || '-' == arg[0])
        {
            return false;
        }
        result = arg;
        return true;
    }
    private static void ParseValue(string arg, string name, ref string result)
    {
        if (arg.Length < name.Length + 3)
        {
            return;
        }
        if ('/' != arg[0] && '-' != arg[0])
        {
            return;
        }
        if (arg.Substring(1, name.Length).ToLower() == name.ToLower())
        {
            result = arg.Substring(name.Length + 2, arg.Length - name.Length - 2);
        }
    }
    private static void ParseVerbose()
    {
        string[] args = Environment.GetCommandLineArgs();
        for (int i = 1; i < args.Length; ++i)
        {
            ParseFlag(args[i], StringResources.oy(-1466194118), ref Verbose);
            ParseFlag(args[i], StringResources.oy(-1466182140), ref Verbose);
            ParseFlag(args[i], StringResources.oy(-1466202631), ref Verbose);
        }
    }
}
