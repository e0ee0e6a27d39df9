/*
 * Wraps a Numbered-kind node, reading and writing its text through the base value accessors.
 */
#pragma warning disable 1591

public sealed class NumberedNode: Node {
    /// <summary>
    /// Only code in this assembly can create one.
    /// </summary>
    internal NumberedNode(TextDocument document): base(document, NodeKind.Numbered) {}

    public string Text() {
        return base.GetValue();
    }

    public void Text(string value) {
        base.SetValue(value);
    }
}
