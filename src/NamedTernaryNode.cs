/*
 * Holds three optional block children plus a name that Simplify resolves to a symbol in the second
 * block's scope. The constructor and ReplaceChild both pass each child through WrapInBlock and set
 * this node as its parent, keeping the fields and parent links in step. Format prints the first
 * block, then the second headed by the symbol or raw name in parentheses, then the third, each
 * later section on a new line.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class NamedTernaryNode : SyntaxNode
{
    private string m_name;
    /// <summary>
    /// Set by Simplify when the second block's scope resolves m_name; Format prefers it over the
    /// raw name.
    /// </summary>
    private Symbol m_symbol;
    private BlockNode m_firstChild;
    private BlockNode m_secondChild;
    private BlockNode m_thirdChild;

    public NamedTernaryNode(ParentScope2 context, Owner owner, SyntaxNode first, string name, SyntaxNode second, SyntaxNode third)
        : base(context, owner)
    {
        m_name = name;
        SetFirstChild(WrapInBlock(first));
        SetSecondChild(WrapInBlock(second));
        SetThirdChild(WrapInBlock(third));

        if (GetFirstChild() != null)
        {
            GetFirstChild().SetParent(this);
        }

        if (GetSecondChild() != null)
        {
            GetSecondChild().SetParent(this);
        }

        if (GetThirdChild() != null)
        {
            GetThirdChild().SetParent(this);
        }
    }

    public BlockNode GetFirstChild()
    {
        return m_firstChild;
    }

    private void SetFirstChild(BlockNode value)
    {
        m_firstChild = value;
    }

    public BlockNode GetSecondChild()
    {
        return m_secondChild;
    }

    private void SetSecondChild(BlockNode value)
    {
        m_secondChild = value;
    }

    public BlockNode GetThirdChild()
    {
        return m_thirdChild;
    }

    private void SetThirdChild(BlockNode value)
    {
        m_thirdChild = value;
    }

    public override SyntaxNode Clone()
    {
        // Clone copies the context and deep-clones each child, but shares the owner and reuses the
        // name; the resolved symbol is not carried over, so the clone has none until its own
        // Simplify runs.
        return new NamedTernaryNode(null == GetContext() ? null : GetContext().Copy(), GetOwner(), null == GetFirstChild() ? null : GetFirstChild().Clone(), m_name, null == GetSecondChild() ? null : GetSecondChild().Clone(), null == GetThirdChild() ? null : GetThirdChild().Clone());
    }

    internal override void Simplify()
    {
        // The lookup runs before base.Simplify and only when there is a second block and a
        // non-empty name; otherwise m_symbol keeps any earlier value.
        if (null != GetSecondChild() && !string.IsNullOrEmpty(m_name))
        {
            m_symbol = GetSecondChild().GetScope().ResolveByName(m_name);
        }

        base.Simplify();

        // An empty first block is dropped; Format then prints the empty-block text in its place.
        if (null != GetFirstChild() && 0 == GetFirstChild().ChildCount())
        {
            SetFirstChild(null);
        }

        // The third block is dropped only when it is empty, a second block exists and the owner's
        // settings allow it.
        if (null != GetThirdChild() && 0 == GetThirdChild().ChildCount() && null != GetSecondChild() && GetOwner().GetSettings().IsAllowed(RewriteFlags.RemoveEmptyFinally))
        {
            SetThirdChild(null);
        }
    }

    public override IEnumerable<SyntaxNode> EnumerateChildren()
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

    public override bool ReplaceChild(SyntaxNode from, SyntaxNode to)
    {
        // Each slot is compared by reference; the first matching slot takes the wrapped
        // replacement and the method returns true, or false if no slot holds from.
        if (GetFirstChild() == from)
        {
            SetFirstChild(WrapInBlock(to));

            if (GetFirstChild() != null)
            {
                GetFirstChild().SetParent(this);
            }

            return true;
        }

        if (GetSecondChild() == from)
        {
            SetSecondChild(WrapInBlock(to));

            if (GetSecondChild() != null)
            {
                GetSecondChild().SetParent(this);
            }

            return true;
        }

        if (GetThirdChild() == from)
        {
            SetThirdChild(WrapInBlock(to));

            if (GetThirdChild() != null)
            {
                GetThirdChild().SetParent(this);
            }

            return true;
        }

        return false;
    }

    internal override bool IsNoLeftConcat()
    {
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
        }

        if (null == GetFirstChild())
        {
            sb.Append(StringResources.oy(-1466196542));
        }
        else
        {
            sb.Append(GetFirstChild().Format(DisplayContext.Block));
        }

        // A missing second block yields an empty string and suppresses its whole section, while a
        // present but childless one is printed as the empty-block text.
        string second = null == GetSecondChild() ? string.Empty : 0 == GetSecondChild().ChildCount() ? StringResources.oy(-1466196542) : GetSecondChild().Format(DisplayContext.Statement);

        if (second.Length > 0)
        {
            GetOwner().GetSettings().StartLine(sb);
            sb.Append(StringResources.oy(-1466210669));

            // The resolved symbol wins over the raw name; with neither, the parentheses are
            // printed empty.
            if (null != m_symbol)
            {
                sb.Append(m_symbol.ToString());
            }
            else if (null != m_name)
            {
                sb.Append(m_name);
            }

            sb.Append(')');
            sb.Append(second);
        }

        // Unlike the second section, the third is skipped whenever its formatted text is empty,
        // even if the block exists.
        string third = null == GetThirdChild() ? string.Empty : GetThirdChild().Format(DisplayContext.Statement);

        if (third.Length > 0)
        {
            GetOwner().GetSettings().StartLine(sb);
            sb.Append(StringResources.oy(-1466198926));
            sb.Append(third);
        }

        return sb.ToString();
    }
}
