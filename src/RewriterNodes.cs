/*
 * Defines the syntax-tree nodes that a rewriter uses to pick, drop or move parts of the code. Each
 * node that holds children sets itself as the parent of every non-null child in its constructor;
 * TargetingStatement is the exception, since it only references its target. Clone rebuilds a node
 * through its constructor, with a fresh ParentScope2 over the same owner, the shared Owner and
 * cloned children. Because the clone goes through the constructor, the cloned children are
 * re-parented to the copy and not to the original. The resolve methods return the node that should
 * stand in this node's place, or the node itself when nothing can be chosen.
 */
using System.Collections.Generic;

/// <summary>
/// A node that resolves to its operand.
/// </summary>
internal sealed class OperandNode : SyntaxNode
{
    private SyntaxNode m_operand;

    public OperandNode(ParentScope2 context, Owner owner, SyntaxNode operand)
        : base(context, owner)
    {
        m_operand = operand;

        // A null operand is allowed; ResolveOperand then falls back to this node.
        if (null != operand)
        {
            operand.SetParent(this);
        }
    }

    /// <summary>
    /// The operand, or this node when there is none.
    /// </summary>
    public SyntaxNode ResolveOperand()
    {
        // The result is never null: built with operand X this returns X, and built with null it
        // returns this node.
        return null == m_operand ? this : m_operand;
    }

    public override SyntaxNode Clone()
    {
        // The clone gets a new context over the same owner, and the constructor makes the new node
        // the parent of the cloned operand.
        return new OperandNode(null == GetContext() ? null : GetContext().Copy(), GetOwner(), null == m_operand ? null : m_operand.Clone());
    }
}

/// <summary>
/// A conditional expression.
/// </summary>
internal sealed class ConditionalExpression : SyntaxNode
{
    private SyntaxNode m_condition;
    private SyntaxNode m_whenTrue;
    private SyntaxNode m_whenFalse;

    public ConditionalExpression(ParentScope2 context, Owner owner, SyntaxNode condition, SyntaxNode whenTrue, SyntaxNode whenFalse)
        : base(context, owner)
    {
        m_condition = condition;
        m_whenTrue = whenTrue;
        m_whenFalse = whenFalse;

        if (null != condition)
        {
            condition.SetParent(this);
        }

        if (null != whenTrue)
        {
            whenTrue.SetParent(this);
        }

        if (null != whenFalse)
        {
            whenFalse.SetParent(this);
        }
    }

    /// <summary>
    /// The branch that a constant condition picks, else this node.
    /// </summary>
    public SyntaxNode ResolveBranch()
    {
        // Only a Candidate counts as a constant condition, so any other node, and also a null
        // condition, keeps the whole expression.
        Candidate condition = m_condition as Candidate;

        if (null == condition)
        {
            return this;
        }

        // A Candidate that is always true picks m_whenTrue, otherwise m_whenFalse; the picked
        // branch can itself be null if it was built null.
        return condition.IsAlwaysTrue() ? m_whenTrue : m_whenFalse;
    }

    public override SyntaxNode Clone()
    {
        return new ConditionalExpression(null == GetContext() ? null : GetContext().Copy(), GetOwner(), null == m_condition ? null : m_condition.Clone(), null == m_whenTrue ? null : m_whenTrue.Clone(), null == m_whenFalse ? null : m_whenFalse.Clone());
    }

}

/// <summary>
/// A statement that is only removed.
/// </summary>
internal sealed class RemovedStatement : SyntaxNode
{
    public RemovedStatement(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override SyntaxNode Clone()
    {
        return new RemovedStatement(null == GetContext() ? null : GetContext().Copy(), GetOwner());
    }
}

/// <summary>
/// A value that carries a declaration to be moved out.
/// </summary>
internal sealed class ValueWithDeclaration : SyntaxNode
{
    private SyntaxNode m_value;
    private SyntaxNode m_declaration;

    public ValueWithDeclaration(ParentScope2 context, Owner owner, SyntaxNode value, SyntaxNode declaration)
        : base(context, owner)
    {
        m_value = value;
        m_declaration = declaration;

        if (null != value)
        {
            value.SetParent(this);
        }

        if (null != declaration)
        {
            declaration.SetParent(this);
        }
    }

    /// <summary>
    /// Returns the value and hands out the declaration.
    /// </summary>
    public SyntaxNode Extract(out SyntaxNode extracted)
    {
        // Neither field is cleared and both nodes keep this node as their parent, so repeated
        // calls hand out the same pair.
        extracted = m_declaration;
        return m_value;
    }

    public override SyntaxNode Clone()
    {
        return new ValueWithDeclaration(null == GetContext() ? null : GetContext().Copy(), GetOwner(), null == m_value ? null : m_value.Clone(), null == m_declaration ? null : m_declaration.Clone());
    }
}

/// <summary>
/// Base class for nodes that ItemList.RemoveItem accepts; it adds nothing to SyntaxNode.
/// </summary>
internal abstract class ItemNode : SyntaxNode
{
    protected ItemNode(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }
}

internal sealed class DroppedItem : ItemNode
{
    public DroppedItem(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override SyntaxNode Clone()
    {
        return new DroppedItem(null == GetContext() ? null : GetContext().Copy(), GetOwner());
    }
}

/// <summary>
/// A list of ItemNode items.
/// </summary>
internal sealed class ItemList : BaseNode
{
    public ItemList(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public void RemoveItem(ItemNode item)
    {
        // The item is replaced by null through the base ReplaceChild, so removing it leaves no
        // replacement node in its place.
        ReplaceChild(item, null);
    }
}

/// <summary>
/// A conditional statement.
/// </summary>
internal sealed class ConditionalStatement : SyntaxNode
{
    private SyntaxNode m_condition;
    private SyntaxNode m_yes;
    private SyntaxNode m_no;

    public ConditionalStatement(ParentScope2 context, Owner owner, SyntaxNode condition, SyntaxNode yes, SyntaxNode no)
        : base(context, owner)
    {
        m_condition = condition;
        m_yes = yes;
        m_no = no;

        if (null != condition)
        {
            condition.SetParent(this);
        }

        if (null != yes)
        {
            yes.SetParent(this);
        }

        if (null != no)
        {
            no.SetParent(this);
        }
    }

    /// <summary>
    /// True when the condition is no constant.
    /// </summary>
    public bool HasNonConstantCondition()
    {
        // A null condition is not a Candidate either, so it also counts as non-constant and this
        // returns true.
        return !(m_condition is Candidate);
    }

    public SyntaxNode GetYes()
    {
        return m_yes;
    }

    public SyntaxNode GetNo()
    {
        return m_no;
    }

    public override SyntaxNode Clone()
    {
        return new ConditionalStatement(null == GetContext() ? null : GetContext().Copy(), GetOwner(), null == m_condition ? null : m_condition.Clone(), null == m_yes ? null : m_yes.Clone(), null == m_no ? null : m_no.Clone());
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
internal sealed class StatementWrapper : SyntaxNode
{
    private SyntaxNode m_statement;

    public StatementWrapper(ParentScope2 context, Owner owner, SyntaxNode statement)
        : base(context, owner)
    {
        m_statement = statement;

        if (null != statement)
        {
            statement.SetParent(this);
        }
    }

    public SyntaxNode GetStatement()
    {
        return m_statement;
    }

    /// <summary>
    /// Detaches the statement from this wrapper.
    /// </summary>
    public void DetachStatement()
    {
        if (null != m_statement)
        {
            m_statement.SetParent(null);
        }
    }

    /// <summary>
    /// Yields nothing when the wrapper was built without a statement, so callers get an empty
    /// sequence and never a null child.
    /// </summary>
    public override IEnumerable<SyntaxNode> EnumerateChildren()
    {
        if (null != m_statement)
        {
            yield return m_statement;
        }
    }

    public override SyntaxNode Clone()
    {
        return new StatementWrapper(null == GetContext() ? null : GetContext().Copy(), GetOwner(), null == m_statement ? null : m_statement.Clone());
    }
}

/// <summary>
/// A plain statement; only cg, hb and fv are kept when a chain is resolved.
/// </summary>
internal class PlainStatement : SyntaxNode
{
    public PlainStatement(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override SyntaxNode Clone()
    {
        return new PlainStatement(null == GetContext() ? null : GetContext().Copy(), GetOwner());
    }
}

/// <summary>
/// Like hb and fv, this overrides Clone so that the copy keeps its own type instead of becoming a
/// plain PlainStatement.
/// </summary>
internal class cg : PlainStatement
{
    public cg(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override SyntaxNode Clone()
    {
        return new cg(null == GetContext() ? null : GetContext().Copy(), GetOwner());
    }
}

internal class hb : PlainStatement
{
    public hb(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override SyntaxNode Clone()
    {
        return new hb(null == GetContext() ? null : GetContext().Copy(), GetOwner());
    }
}

internal class fv : PlainStatement
{
    public fv(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    public override SyntaxNode Clone()
    {
        return new fv(null == GetContext() ? null : GetContext().Copy(), GetOwner());
    }
}

/// <summary>
/// A statement that points at a target node.
/// </summary>
internal sealed class TargetingStatement : SyntaxNode
{
    private SyntaxNode m_target;

    public TargetingStatement(ParentScope2 context, Owner owner, SyntaxNode target)
        : base(context, owner)
    {
        // The target is neither re-parented here nor cloned by Clone, so the original and its copy
        // point at the same target node.
        m_target = target;
    }

    public SyntaxNode GetTarget()
    {
        return m_target;
    }

    public override SyntaxNode Clone()
    {
        return new TargetingStatement(null == GetContext() ? null : GetContext().Copy(), GetOwner(), m_target);
    }
}

/// <summary>
/// A node that a TargetingStatement can mark.
/// </summary>
internal sealed class MarkableNode : SyntaxNode
{
    public bool Marked;

    public MarkableNode(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    /// <summary>
    /// Only the context and the owner are passed on, so a copy starts with Marked false.
    /// </summary>
    public override SyntaxNode Clone()
    {
        return new MarkableNode(null == GetContext() ? null : GetContext().Copy(), GetOwner());
    }
}
