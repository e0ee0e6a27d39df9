using System.Collections.Generic;

/// <summary>
/// A node that resolves to its operand.
/// </summary>
internal sealed class hs : b
{
    private b m_operand;

    public hs(ParentScope2 context, Owner owner, b operand)
        : base(context, owner)
    {
        m_operand = operand;

        if (null != operand)
        {
            operand.jg(this);
        }
    }

    /// <summary>
    /// The operand, or this node when there is none.
    /// </summary>
    public b bru()
    {
        return null == m_operand ? this : m_operand;
    }

    public override b Clone()
    {
        return new hs(null == bfg() ? null : bfg().bqe(), bfh(), null == m_operand ? null : m_operand.Clone());
    }
}

/// <summary>
/// A conditional expression.
/// </summary>
internal sealed class et : b
{
    private b m_condition;
    private b m_whenTrue;
    private b m_whenFalse;

    public et(ParentScope2 context, Owner owner, b condition, b whenTrue, b whenFalse)
        : base(context, owner)
    {
        m_condition = condition;
        m_whenTrue = whenTrue;
        m_whenFalse = whenFalse;

        if (null != condition)
        {
            condition.jg(this);
        }

        if (null != whenTrue)
        {
            whenTrue.jg(this);
        }

        if (null != whenFalse)
        {
            whenFalse.jg(this);
        }
    }

    /// <summary>
    /// The branch that a constant condition picks, else this node.
    /// </summary>
    public b aql()
    {
        Candidate condition = m_condition as Candidate;

        if (null == condition)
        {
            return this;
        }

        return condition.ary() ? m_whenTrue : m_whenFalse;
    }

    public override b Clone()
    {
        return new et(null == bfg() ? null : bfg().bqe(), bfh(), null == m_condition ? null : m_condition.Clone(), null == m_whenTrue ? null : m_whenTrue.Clone(), null == m_whenFalse ? null : m_whenFalse.Clone());
    }

}

/// <summary>
/// A statement that is only removed.
/// </summary>
internal sealed class db : b
{
    public db(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override b Clone()
    {
        return new db(null == bfg() ? null : bfg().bqe(), bfh());
    }
}

/// <summary>
/// A value that carries a declaration to be moved out.
/// </summary>
internal sealed class fm : b
{
    private b m_value;
    private b m_declaration;

    public fm(ParentScope2 context, Owner owner, b value, b declaration)
        : base(context, owner)
    {
        m_value = value;
        m_declaration = declaration;

        if (null != value)
        {
            value.jg(this);
        }

        if (null != declaration)
        {
            declaration.jg(this);
        }
    }

    /// <summary>
    /// Returns the value and hands out the declaration.
    /// </summary>
    public b atr(out b extracted)
    {
        extracted = m_declaration;
        return m_value;
    }

    public override b Clone()
    {
        return new fm(null == bfg() ? null : bfg().bqe(), bfh(), null == m_value ? null : m_value.Clone(), null == m_declaration ? null : m_declaration.Clone());
    }
}

internal abstract class fb : b
{
    protected fb(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }
}

internal sealed class aa : fb
{
    public aa(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override b Clone()
    {
        return new aa(null == bfg() ? null : bfg().bqe(), bfh());
    }
}

/// <summary>
/// A list of fb items.
/// </summary>
internal sealed class l : BaseNode
{
    public l(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public void lo(fb item)
    {
        ReplaceChild(item, null);
    }
}

/// <summary>
/// A conditional statement.
/// </summary>
internal sealed class hg : b
{
    private b m_condition;
    private b m_yes;
    private b m_no;

    public hg(ParentScope2 context, Owner owner, b condition, b yes, b no)
        : base(context, owner)
    {
        m_condition = condition;
        m_yes = yes;
        m_no = no;

        if (null != condition)
        {
            condition.jg(this);
        }

        if (null != yes)
        {
            yes.jg(this);
        }

        if (null != no)
        {
            no.jg(this);
        }
    }

    /// <summary>
    /// True when the condition is no constant.
    /// </summary>
    public bool bro()
    {
        return !(m_condition is Candidate);
    }

    public b ayx()
    {
        return m_yes;
    }

    public b ayy()
    {
        return m_no;
    }

    public override b Clone()
    {
        return new hg(null == bfg() ? null : bfg().bqe(), bfh(), null == m_condition ? null : m_condition.Clone(), null == m_yes ? null : m_yes.Clone(), null == m_no ? null : m_no.Clone());
    }
}

internal sealed class j : BaseNode
{
    public j(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }
}

/// <summary>
/// A wrapper around one statement.
/// </summary>
internal sealed class gk : b
{
    private b m_statement;

    public gk(ParentScope2 context, Owner owner, b statement)
        : base(context, owner)
    {
        m_statement = statement;

        if (null != statement)
        {
            statement.jg(this);
        }
    }

    public b awj()
    {
        return m_statement;
    }

    /// <summary>
    /// Detaches the statement from this wrapper.
    /// </summary>
    public void jn()
    {
        if (null != m_statement)
        {
            m_statement.jg(null);
        }
    }

    public override IEnumerable<b> EnumerateChildren()
    {
        if (null != m_statement)
        {
            yield return m_statement;
        }
    }

    public override b Clone()
    {
        return new gk(null == bfg() ? null : bfg().bqe(), bfh(), null == m_statement ? null : m_statement.Clone());
    }
}

/// <summary>
/// A plain statement; only cg, hb and fv are kept when a chain is resolved.
/// </summary>
internal class c : b
{
    public c(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override b Clone()
    {
        return new c(null == bfg() ? null : bfg().bqe(), bfh());
    }
}

internal class cg : c
{
    public cg(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override b Clone()
    {
        return new cg(null == bfg() ? null : bfg().bqe(), bfh());
    }
}

internal class hb : c
{
    public hb(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override b Clone()
    {
        return new hb(null == bfg() ? null : bfg().bqe(), bfh());
    }
}

internal class fv : c
{
    public fv(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override b Clone()
    {
        return new fv(null == bfg() ? null : bfg().bqe(), bfh());
    }
}

/// <summary>
/// A statement that points at a target node.
/// </summary>
internal sealed class hf : b
{
    private b m_target;

    public hf(ParentScope2 context, Owner owner, b target)
        : base(context, owner)
    {
        m_target = target;
    }

    public b ays()
    {
        return m_target;
    }

    public override b Clone()
    {
        return new hf(null == bfg() ? null : bfg().bqe(), bfh(), m_target);
    }
}

/// <summary>
/// A node that an hf can mark.
/// </summary>
internal sealed class bs : b
{
    public bool zw;

    public bs(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override b Clone()
    {
        return new bs(null == bfg() ? null : bfg().bqe(), bfh());
    }
}
