using System;
using System.Text;

internal sealed class ChildListRenderer : BaseNode
{
    public ChildListRenderer(ParentScope2 flag1, Owner sm) : base(flag1, sm)
    {
    }

    public override string Format(DisplayContext bit)
    {
        bool flag = false;
        string str;
        switch (bit)
        {
            case DisplayContext.Compact:
                {
                    str = StringResources.oy(-1466192883); break;
                }
            case DisplayContext.Text:
                str = StringResources.oy(-1466192787); break;
            default:
                str = string.Empty; break;
        }
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < m_children.Count; i++)
        {
            string fvs = m_children[i].Format(bit);
            // With an empty separator, flag stays false and children are joined directly.
            if (str.Length > 0)
            {
                // The first child never gets a leading separator.
                if (i > 0)
                {
                    if (flag)
                    {
                        sb.Append(str);
                    }
                }
                // A separator goes before the next child only if this child's text does not
                // already end with it, and the mode is Compact or this child is a container, so
                // separators are never doubled.
                flag = !fvs.EndsWith(str, StringComparison.Ordinal) && (bit == DisplayContext.Compact || m_children[i].IsContainer());
            }
            GetOwner().GetSettings().StartLine(sb);
            sb.Append(fvs);
        }
        return sb.ToString();
    }
}

internal sealed class LabelNode : NodeBase
{
    public LabelNode(ParentScope2 flag1, Owner sm) : base(flag1, sm)
    {
    }
    public override SyntaxNode Clone()
    {
        // The copy shares this node's scope and owner.
        return new LabelNode(GetContext(), GetOwner());
    }
    public override string Format(DisplayContext bit)
    {
        return StringResources.oy(-1466203017);
    }
    internal override void ActivateState()
    {
        GetOwner().SetState(true);
    }
}
