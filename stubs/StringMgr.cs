// Stand-in for the hidden resource strings behind StringMgr: every id comes back as it is.
namespace Elnelio.Ajax.Utilities
{
    internal static class StringMgr
    {
        internal static string GetString(string id)
        {
            return id;
        }
    }
}
