using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// Base of every syntax tree node: it knows its context, its owner and its parent.
/// </summary>
internal abstract class b
{
    private ParentScope2 m_context;
    private Owner m_owner;
    private b m_parent;

    protected b(ParentScope2 context, Owner owner)
    {
        m_context = context;
        m_owner = owner;
    }

    public ParentScope2 bfg()
    {
        return m_context;
    }

    public Owner bfh()
    {
        return m_owner;
    }

    public b jg()
    {
        return m_parent;
    }

    public void jg(b parent)
    {
        m_parent = parent;
    }

    /// <summary>
    /// Holds the node in a new block; null and a block pass through as they are.
    /// </summary>
    protected fz bfj(b node)
    {
        if (null == node || node is fz)
        {
            return node as fz;
        }

        fz block = new fz(bfg(), bfh());
        block.akf(node);
        return block;
    }

    public abstract b Clone();

    public virtual string Format(DisplayContext mode)
    {
        StringBuilder sb = new StringBuilder();

        foreach (b child in EnumerateChildren())
        {
            sb.Append(child.Format(mode));
        }

        return sb.ToString();
    }

    internal string __n96182f230e0846afdc7ecffd()
    {
        return Format(DisplayContext.Statement);
    }

    public virtual IEnumerable<b> EnumerateChildren()
    {
        yield break;
    }

    public virtual bool ReplaceChild(b from, b to)
    {
        return false;
    }

    /// <summary>
    /// Runs over a copy of the children, since a child's pass may replace it in this node.
    /// </summary>
    internal virtual void Simplify()
    {
        foreach (b child in new List<b>(EnumerateChildren()))
        {
            child.Simplify();
        }
    }

    public virtual void Expand()
    {
        foreach (b child in new List<b>(EnumerateChildren()))
        {
            child.Expand();
        }
    }

    /// <summary>
    /// Releases a dropped node: each child is released and loses its parent.
    /// </summary>
    internal void __n1091f1f76c39ca4dd7475809()
    {
        foreach (b child in EnumerateChildren())
        {
            child.__n1091f1f76c39ca4dd7475809();
            child.jg(null);
        }
    }

    internal virtual bool IsNoLeftConcat()
    {
        return false;
    }

    internal virtual bool CanSkip()
    {
        return false;
    }

    internal virtual bool Matches(ar variable)
    {
        return false;
    }

    internal virtual bool IsLeaf()
    {
        return false;
    }

    internal virtual bool IsContainer()
    {
        return true;
    }

    internal virtual void AttachToAncestor()
    {
    }

    internal virtual void ActivateState()
    {
    }
}

/// <summary>
/// A node that holds a list of children.
/// </summary>
internal abstract class BaseNode : b
{
    protected List<b> ake = new List<b>();

    protected BaseNode(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    internal void akf(b node)
    {
        ake.Add(node);
        node.jg(this);
    }

    internal int akf()
    {
        return ake.Count;
    }

    public override IEnumerable<b> EnumerateChildren()
    {
        return ake;
    }

    /// <summary>
    /// A null replacement removes the child.
    /// </summary>
    public override bool ReplaceChild(b from, b to)
    {
        int index = ake.IndexOf(from);

        if (index < 0)
        {
            return false;
        }

        if (null == to)
        {
            ake.RemoveAt(index);
        }
        else
        {
            ake[index] = to;
            to.jg(this);
        }

        return true;
    }

    public override b Clone()
    {
        BaseNode copy = (BaseNode)MemberwiseClone();
        copy.jg(null);
        copy.ake = new List<b>();

        foreach (b child in ake)
        {
            copy.akf(child.Clone());
        }

        return copy;
    }
}

/// <summary>
/// A block of statements with a scope of its own.
/// </summary>
internal sealed class fz : BaseNode
{
    private SymbolTable m_scope;

    public fz(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    /// <summary>
    /// The block's scope is made on first use, under the owner's root table.
    /// </summary>
    public SymbolTable avf()
    {
        if (null == m_scope)
        {
            m_scope = new SymbolTable(bfh().GetRootTable(), bfg(), bfh());
        }

        return m_scope;
    }

    public int avf(b node)
    {
        return ake.IndexOf(node);
    }

    public b avf(int index)
    {
        return ake[index];
    }

    /// <summary>
    /// True when nothing but empty blocks is left.
    /// </summary>
    public bool jj()
    {
        foreach (b child in ake)
        {
            fz block = child as fz;

            if (null == block || !block.jj())
            {
                return false;
            }
        }

        return true;
    }

    public override string Format(DisplayContext mode)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append('{');

        for (int i = 0; i < ake.Count; i++)
        {
            if (i > 0)
            {
                sb.Append(';');
            }

            bfh().brv().qx(sb);
            sb.Append(ake[i].Format(DisplayContext.Statement));
        }

        sb.Append('}');
        return sb.ToString();
    }

    public override b Clone()
    {
        fz copy = new fz(null == bfg() ? null : bfg().bqe(), bfh());

        foreach (b child in ake)
        {
            copy.akf(child.Clone());
        }

        return copy;
    }
}

/// <summary>
/// A constant.
/// </summary>
internal sealed class Candidate : b
{
    private object m_value;
    private es m_kind;

    public Candidate(object value, es kind, ParentScope2 context, Owner owner)
        : base(context, owner)
    {
        m_value = value;
        m_kind = kind;
    }

    /// <summary>
    /// True when the value as a condition always holds; a value that is no IConvertible throws
    /// InvalidCastException.
    /// </summary>
    public bool ary()
    {
        return 0 != Convert.ToDouble(m_value, CultureInfo.InvariantCulture);
    }

    public bool arw()
    {
        return !ary();
    }

    public override string Format(DisplayContext mode)
    {
        return Convert.ToString(m_value, CultureInfo.InvariantCulture);
    }

    public override b Clone()
    {
        return new Candidate(m_value, m_kind, null == bfg() ? null : bfg().bqe(), bfh());
    }
}

/// <summary>
/// A loop with initializer, condition, increment and body.
/// </summary>
internal sealed class w : b
{
    private b m_initializer;
    private b m_condition;
    private b m_increment;
    private fz m_body;

    public w(ParentScope2 context, Owner owner, b initializer, b condition, b increment, fz body)
        : base(context, owner)
    {
        m_initializer = initializer;
        m_condition = condition;
        m_increment = increment;
        m_body = body;

        foreach (b child in EnumerateChildren())
        {
            child.jg(this);
        }
    }

    public override IEnumerable<b> EnumerateChildren()
    {
        if (null != m_initializer)
        {
            yield return m_initializer;
        }

        if (null != m_condition)
        {
            yield return m_condition;
        }

        if (null != m_increment)
        {
            yield return m_increment;
        }

        if (null != m_body)
        {
            yield return m_body;
        }
    }

    public override b Clone()
    {
        return new w(null == bfg() ? null : bfg().bqe(), bfh(), null == m_initializer ? null : m_initializer.Clone(), null == m_condition ? null : m_condition.Clone(), null == m_increment ? null : m_increment.Clone(), null == m_body ? null : (fz)m_body.Clone());
    }
}

/// <summary>
/// A list of declarations.
/// </summary>
internal sealed class dr : BaseNode
{
    public dr(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }
}
