using System.Collections.Generic;
using System.Text;

internal sealed class NamedTernaryNode : b
{
    private string m_name;
    private Symbol m_symbol;
    private fz m_firstChild;
    private fz m_secondChild;
    private fz m_thirdChild;

    public NamedTernaryNode(ParentScope2 context, Owner owner, b first, string name, b second, b third)
        : base(context, owner)
    {
        m_name = name;
        SetFirstChild(bfj(first));
        SetSecondChild(bfj(second));
        SetThirdChild(bfj(third));

        if (GetFirstChild() != null)
        {
            GetFirstChild().jg(this);
        }

        if (GetSecondChild() != null)
        {
            GetSecondChild().jg(this);
        }

        if (GetThirdChild() != null)
        {
            GetThirdChild().jg(this);
        }
    }

    public fz GetFirstChild()
    {
        return m_firstChild;
    }

    private void SetFirstChild(fz value)
    {
        m_firstChild = value;
    }

    public fz GetSecondChild()
    {
        return m_secondChild;
    }

    private void SetSecondChild(fz value)
    {
        m_secondChild = value;
    }

    public fz GetThirdChild()
    {
        return m_thirdChild;
    }

    private void SetThirdChild(fz value)
    {
        m_thirdChild = value;
    }

    public override b Clone()
    {
        return new NamedTernaryNode(null == bfg() ? null : bfg().bqe(), bfh(), null == GetFirstChild() ? null : GetFirstChild().Clone(), m_name, null == GetSecondChild() ? null : GetSecondChild().Clone(), null == GetThirdChild() ? null : GetThirdChild().Clone());
    }

    internal override void Simplify()
    {
        if (null != GetSecondChild() && !string.IsNullOrEmpty(m_name))
        {
            // The symbol is resolved in the scope of the second child, so printing uses the
            // resolved name rather than the raw one.
            m_symbol = GetSecondChild().avf().ResolveByName(m_name);
        }

        base.Simplify();

        // An empty first block is dropped; Format then prints the empty-block text in its place.
        if (null != GetFirstChild() && 0 == GetFirstChild().akf())
        {
            SetFirstChild(null);
        }

        // An empty third block is removed only when a second block exists, so at least one of the
        // two stays.
        if (null != GetThirdChild() && 0 == GetThirdChild().akf() && null != GetSecondChild() && bfh().brv().bhi(bk.RemoveEmptyFinally))
        {
            SetThirdChild(null);
        }
    }

    public override IEnumerable<b> EnumerateChildren()
    {
        if (null != GetFirstChild())
        {
            yield return GetFirstChild();
        }

        if (null != GetSecondChild())
        {
            yield return GetSecondChild();
        }

        if (null != GetThirdChild())
        {
            yield return GetThirdChild();
        }
    }

    public override bool ReplaceChild(b from, b to)
    {
        if (GetFirstChild() == from)
        {
            SetFirstChild(bfj(to));

            if (GetFirstChild() != null)
            {
                GetFirstChild().jg(this);
            }

            return true;
        }

        if (GetSecondChild() == from)
        {
            SetSecondChild(bfj(to));

            if (GetSecondChild() != null)
            {
                GetSecondChild().jg(this);
            }

            return true;
        }

        if (GetThirdChild() == from)
        {
            SetThirdChild(bfj(to));

            if (GetThirdChild() != null)
            {
                GetThirdChild().jg(this);
            }

            return true;
        }

        return false;
    }

    internal override bool IsNoLeftConcat()
    {
        // Always false, so callers never treat this node as safe to join on its left.
        return false;
    }

    public override string Format(DisplayContext mode)
    {
        StringBuilder sb = new StringBuilder();

        // In either mode a missing first block is printed as the empty-block text instead of
        // failing.
        if (mode != DisplayContext.Block)
        {
            sb.Append(StringResources.oy(-1466198535));

            if (null == GetFirstChild())
            {
                sb.Append(StringResources.oy(-1466196542));
            }
            else
            {
                sb.Append(GetFirstChild().Format(DisplayContext.Block));
            }
        }
        else
        {
            sb.Append(null == GetFirstChild() ? StringResources.oy(-1466196542) : GetFirstChild().Format(DisplayContext.Block));
        }

        // An empty second block still prints the empty-block text, so its header is kept rather
        // than dropped.
        string second = null == GetSecondChild() ? string.Empty : 0 == GetSecondChild().akf() ? StringResources.oy(-1466196542) : GetSecondChild().Format(DisplayContext.Statement);

        if (second.Length > 0)
        {
            bfh().brv().qx(sb);
            sb.Append(StringResources.oy(-1466210669));

            if (null != m_symbol)
            {
                // The resolved symbol wins over the stored name; with neither, the parentheses are
                // printed empty.
                sb.Append(m_symbol.ToString());
            }
            else if (null != m_name)
            {
                sb.Append(m_name);
            }

            sb.Append(')');
            sb.Append(second);
        }

        // The third part prints only when non-empty, so a dropped block leaves no trailing
        // keyword.
        string third = null == GetThirdChild() ? string.Empty : GetThirdChild().Format(DisplayContext.Statement);

        if (third.Length > 0)
        {
            bfh().brv().qx(sb);
            sb.Append(StringResources.oy(-1466198926));
            sb.Append(third);
        }

        return sb.ToString();
    }
}
