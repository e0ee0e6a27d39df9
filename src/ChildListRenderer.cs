/*
 * Formats a node's children into one string for a display mode, placing a mode-specific separator
 * between them only where it is needed. A second node type formats to a fixed resource string, and
 * clones into a node with the same context and owner.
 */
using System;
using System.Text;

internal sealed class ChildListRenderer : BaseNode
{
    public ChildListRenderer(ParentScope2 context, Owner owner) : base(context, owner)
    {
    }

    public override string Format(DisplayContext mode)
    {
        bool separate = false;
        string separator;
        switch (mode)
        {
            case DisplayContext.Compact:
                {
                    separator = StringResources.oy(-1466192883); break;
                }
            case DisplayContext.Text:
                separator = StringResources.oy(-1466192787); break;
            default:
                separator = string.Empty; break;
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < m_children.Count; i++)
        {
            string text = m_children[i].Format(mode);
            // With an empty separator, separate stays false and children are joined directly.
            if (separator.Length > 0)
            {
                if (i > 0)
                {
                    if (separate)
                    {
                        sb.Append(separator);
                    }
                }
                // Decides whether the separator goes before the next child: in Text mode, a
                // container child not ending in the separator gets one after it, while a
                // non-container child does not.
                separate = !text.EndsWith(separator, StringComparison.Ordinal) && (mode == DisplayContext.Compact || m_children[i].IsContainer());
            }
            // The owner's settings get the builder before every child, the first included,
            // whatever the separator.
            GetOwner().GetSettings().StartLine(sb);
            sb.Append(text);
        }
        return sb.ToString();
    }
}

internal sealed class LabelNode : NodeBase
{
    public LabelNode(ParentScope2 context, Owner owner) : base(context, owner)
    {
    }
    public override SyntaxNode Clone()
    {
        return new LabelNode(GetContext(), GetOwner());
    }
    public override string Format(DisplayContext mode)
    {
        return StringResources.oy(-1466203017);
    }
    /// <summary>
    /// Activation only sets the owner's state to true.
    /// </summary>
    internal override void ActivateState()
    {
        GetOwner().SetState(true);
    }
}
