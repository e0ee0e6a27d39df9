// Stand-in for the program's hidden string table, which is not part of the source: every id comes
// back as its own number, so no hidden text is decoded or replaced.
using System.Globalization;

internal static class StringResources
{
    internal static string oy(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
