// Stand-in for CssStringMgr, whose resources are not in the source: every message comes back as
// its name.
namespace Elnelio.Ajax.Utilities
{
    internal static class CssStringMgr
    {
        internal static string GetString(EngineMessage message, params object[] args)
        {
            return message.ToString();
        }
    }
}
