/// <summary>
/// Pairs a name, which only a constructor can set, with a value that can be changed later.
/// </summary>
internal sealed class NameValue
{
    internal readonly string Name;
    internal string Value;

    internal NameValue()
    {
    }

    internal NameValue(string name)
        : this()
    {
        this.Name = name;
    }

    internal NameValue(string name, string value)
        : this(name)
    {
        this.Value = value;
    }
}
