/// <summary>
/// Holds an active flag, a label and a path through plain get/set pairs with no checks. All three
/// start as false or null until set.
/// </summary>
internal sealed class ReportOptions
{
    private bool active;
    private string label;
    private string path;
    public ReportOptions() { }
    public bool GetActive()
    {
        return active;
    }
    public void SetActive(bool value)
    {
        active = value;
    }
    public string GetLabel()
    {
        return label;
    }
    public void SetLabel(string value)
    {
        label = value;
    }
    public string GetPath()
    {
        return path;
    }
    public void SetPath(string value)
    {
        path = value;
    }
}
