/// <summary>
/// Holds eight display settings through plain get/set pairs that do no validation, so any int is
/// accepted for depth and limit. The constructor assigns every default through the setters rather
/// than field initializers. Mode and style start at the default values of cq and cp. Depth starts
/// at 4 and limit at 1. Compact starts true, while enabled, strict and trace start false.
/// </summary>
public sealed class ViewOptions
{
    private cq mode;
    private cp style;
    private bool enabled;
    private int depth;
    private int limit;
    private bool strict;
    private bool compact;
    private bool trace;
    public ViewOptions()
    {
        SetMode(default(cq));
        SetStyle(default(cp));
        SetEnabled(false);
        SetDepth(4);
        SetLimit(1);
        SetStrict(false);
        SetCompact(true);
        SetTrace(false);
    }
    public cq GetMode()
    {
        return mode;
    }
    public void SetMode(cq value)
    {
        mode = value;
    }
    public cp GetStyle()
    {
        return style;
    }
    public void SetStyle(cp value)
    {
        style = value;
    }
    public bool GetEnabled()
    {
        return enabled;
    }
    public void SetEnabled(bool value)
    {
        enabled = value;
    }
    public int GetDepth()
    {
        return depth;
    }
    public void SetDepth(int value)
    {
        depth = value;
    }
    public int GetLimit()
    {
        return limit;
    }
    public void SetLimit(int value)
    {
        limit = value;
    }
    public bool GetStrict()
    {
        return strict;
    }
    public void SetStrict(bool value)
    {
        strict = value;
    }
    public bool GetCompact()
    {
        return compact;
    }
    public void SetCompact(bool value)
    {
        compact = value;
    }
    public bool GetTrace()
    {
        return trace;
    }
    public void SetTrace(bool value)
    {
        trace = value;
    }
}
