/*
 * Builds a tree of syntax nodes that share a context and an owner, which supplies layout settings
 * and the root symbol table. A node's parent link is set only when a container adds it, a
 * replacement puts it in place, or a loop constructor adopts its parts. Walks such as Format,
 * Simplify, Expand and Release reach children through EnumerateChildren, so a subclass joins them
 * by overriding that one method. Clone builds a fresh subtree with new parent links and copied
 * contexts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

/// <summary>
/// Base of every syntax tree node: it knows its context, its owner and its parent.
/// </summary>
internal abstract class SyntaxNode
{
    private ParentScope2 m_context;
    private Owner m_owner;
    private SyntaxNode m_parent;

    /// <summary>
    /// The parent starts out null, and only a containing node sets it.
    /// </summary>
    protected SyntaxNode(ParentScope2 context, Owner owner)
    {
        m_context = context;
        m_owner = owner;
    }

    public ParentScope2 GetContext()
    {
        return m_context;
    }

    public Owner GetOwner()
    {
        return m_owner;
    }

    public SyntaxNode GetParent()
    {
        return m_parent;
    }

    public void SetParent(SyntaxNode parent)
    {
        m_parent = parent;
    }

    /// <summary>
    /// Holds the node in a new block; null and a block pass through as they are.
    /// </summary>
    protected BlockNode WrapInBlock(SyntaxNode node)
    {
        if (null == node || node is BlockNode)
        {
            return node as BlockNode;
        }

        // The new block takes this node's context and owner, not those of the wrapped node.
        BlockNode block = new BlockNode(GetContext(), GetOwner());
        block.AddChild(node);
        return block;
    }

    public abstract SyntaxNode Clone();

    /// <summary>
    /// Children are joined with nothing between them, each in the same mode; a node with no
    /// children gives an empty string unless it overrides this.
    /// </summary>
    public virtual string Format(DisplayContext mode)
    {
        StringBuilder sb = new StringBuilder();

        foreach (SyntaxNode child in EnumerateChildren())
        {
            sb.Append(child.Format(mode));
        }

        return sb.ToString();
    }

    internal string FormatStatement()
    {
        return Format(DisplayContext.Statement);
    }

    public virtual IEnumerable<SyntaxNode> EnumerateChildren()
    {
        yield break;
    }

    public virtual bool ReplaceChild(SyntaxNode from, SyntaxNode to)
    {
        return false;
    }

    /// <summary>
    /// Runs over a copy of the children, since a child's pass may replace it in this node.
    /// </summary>
    internal virtual void Simplify()
    {
        foreach (SyntaxNode child in new List<SyntaxNode>(EnumerateChildren()))
        {
            child.Simplify();
        }
    }

    public virtual void Expand()
    {
        // Expand also walks a snapshot, so a child that replaces itself during the pass does not
        // break the loop.
        foreach (SyntaxNode child in new List<SyntaxNode>(EnumerateChildren()))
        {
            child.Expand();
        }
    }

    /// <summary>
    /// Releases a dropped node: each child is released and loses its parent.
    /// </summary>
    internal void Release()
    {
        // Children stay in this node's list and only lose their parent link; grandchildren are
        // unlinked first, since each child is released before its own link is cleared.
        foreach (SyntaxNode child in EnumerateChildren())
        {
            child.Release();
            child.SetParent(null);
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

    /// <summary>
    /// ChildListRenderer.Format puts a separator after a child outside Compact mode only when this
    /// returns true.
    /// </summary>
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
internal abstract class BaseNode : SyntaxNode
{
    /// <summary>
    /// Clone gives each copy a new list; subclasses read this field directly.
    /// </summary>
    protected List<SyntaxNode> m_children = new List<SyntaxNode>();

    protected BaseNode(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    internal void AddChild(SyntaxNode node)
    {
        // Duplicates are not checked, and the node is not taken out of any earlier parent's list;
        // only its parent link is overwritten.
        m_children.Add(node);
        node.SetParent(this);
    }

    internal int ChildCount()
    {
        return m_children.Count;
    }

    public override IEnumerable<SyntaxNode> EnumerateChildren()
    {
        return m_children;
    }

    /// <summary>
    /// A null replacement removes the child.
    /// </summary>
    public override bool ReplaceChild(SyntaxNode from, SyntaxNode to)
    {
        // IndexOf finds the first match only, so if a node appears twice, only its first place is
        // replaced.
        int index = m_children.IndexOf(from);

        if (index < 0)
        {
            return false;
        }

        if (null == to)
        {
            // The removed child keeps its parent link here.
            m_children.RemoveAt(index);
        }
        else
        {
            m_children[index] = to;
            to.SetParent(this);
        }

        return true;
    }

    public override SyntaxNode Clone()
    {
        // MemberwiseClone copies every field, so the copy starts out sharing the original's child
        // list and parent.
        BaseNode copy = (BaseNode)MemberwiseClone();
        copy.SetParent(null);
        // Without this new list, AddChild below would append the cloned children to the original's
        // list as well.
        copy.m_children = new List<SyntaxNode>();

        foreach (SyntaxNode child in m_children)
        {
            copy.AddChild(child.Clone());
        }

        return copy;
    }
}

/// <summary>
/// A block of statements with a scope of its own.
/// </summary>
internal sealed class BlockNode : BaseNode
{
    private SymbolTable m_scope;

    public BlockNode(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }

    /// <summary>
    /// The block's scope is made on first use, under the owner's root table.
    /// </summary>
    public SymbolTable GetScope()
    {
        if (null == m_scope)
        {
            // The scope hangs under the root table, not under an enclosing block's scope, so name
            // lookups that miss here go straight to the root. A clone gets its own scope on first
            // use.
            m_scope = new SymbolTable(GetOwner().GetRootTable(), GetContext(), GetOwner());
        }

        return m_scope;
    }

    public int IndexOf(SyntaxNode node)
    {
        return m_children.IndexOf(node);
    }

    public SyntaxNode GetChild(int index)
    {
        return m_children[index];
    }

    /// <summary>
    /// True when nothing but empty blocks is left.
    /// </summary>
    public bool IsEmpty()
    {
        // For example, a block holding only an empty block is empty, a block holding a constant is
        // not, and a block with no children is empty.
        foreach (SyntaxNode child in m_children)
        {
            BlockNode block = child as BlockNode;

            if (null == block || !block.IsEmpty())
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

        // For children a and b this gives "{a;b}", with no trailing semicolon, and an empty block
        // gives "{}". In multi-line mode the builder already holds the brace, so each child starts
        // on a new line. Children are always formatted as statements, whatever the given mode.
        for (int i = 0; i < m_children.Count; i++)
        {
            if (i > 0)
            {
                sb.Append(';');
            }

            GetOwner().GetSettings().StartLine(sb);
            sb.Append(m_children[i].Format(DisplayContext.Statement));
        }

        sb.Append('}');
        return sb.ToString();
    }

    public override SyntaxNode Clone()
    {
        // The clone gets a new context from Copy when there is one, and no scope until GetScope is
        // called.
        BlockNode copy = new BlockNode(null == GetContext() ? null : GetContext().Copy(), GetOwner());

        foreach (SyntaxNode child in m_children)
        {
            copy.AddChild(child.Clone());
        }

        return copy;
    }
}

/// <summary>
/// A constant.
/// </summary>
internal sealed class Candidate : SyntaxNode
{
    private object m_value;
    private ConstantKind m_kind;

    public Candidate(object value, ConstantKind kind, ParentScope2 context, Owner owner)
        : base(context, owner)
    {
        m_value = value;
        m_kind = kind;
    }

    /// <summary>
    /// True when the value as a condition always holds; a value that is no IConvertible throws
    /// InvalidCastException.
    /// </summary>
    public bool IsAlwaysTrue()
    {
        // For example, 0, false or null gives false; 2, true or NaN gives true; a string is parsed
        // as a number, and text that is not a number throws FormatException.
        return 0 != Convert.ToDouble(m_value, CultureInfo.InvariantCulture);
    }

    public bool IsAlwaysFalse()
    {
        return !IsAlwaysTrue();
    }

    public override string Format(DisplayContext mode)
    {
        // The output does not depend on the machine's culture, so 1.5 always formats as "1.5"; a
        // null value gives an empty string.
        return Convert.ToString(m_value, CultureInfo.InvariantCulture);
    }

    public override SyntaxNode Clone()
    {
        // The new constant shares the same value object; it is not duplicated.
        return new Candidate(m_value, m_kind, null == GetContext() ? null : GetContext().Copy(), GetOwner());
    }
}

/// <summary>
/// A loop with initializer, condition, increment and body.
/// </summary>
internal sealed class LoopNode : SyntaxNode
{
    private SyntaxNode m_initializer;
    private SyntaxNode m_condition;
    private SyntaxNode m_increment;
    private BlockNode m_body;

    public LoopNode(ParentScope2 context, Owner owner, SyntaxNode initializer, SyntaxNode condition, SyntaxNode increment, BlockNode body)
        : base(context, owner)
    {
        m_initializer = initializer;
        m_condition = condition;
        m_increment = increment;
        m_body = body;

        // EnumerateChildren skips null parts, so only the parts that are present get this loop as
        // their parent.
        foreach (SyntaxNode child in EnumerateChildren())
        {
            child.SetParent(this);
        }
    }

    /// <summary>
    /// The parts come in this fixed order, and default Format joins them with nothing between.
    /// Since LoopNode does not override ReplaceChild, the base version returns false for all of its
    /// parts.
    /// </summary>
    public override IEnumerable<SyntaxNode> EnumerateChildren()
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

    public override SyntaxNode Clone()
    {
        // The cast holds because BlockNode.Clone always returns a BlockNode.
        return new LoopNode(null == GetContext() ? null : GetContext().Copy(), GetOwner(), null == m_initializer ? null : m_initializer.Clone(), null == m_condition ? null : m_condition.Clone(), null == m_increment ? null : m_increment.Clone(), null == m_body ? null : (BlockNode)m_body.Clone());
    }
}

/// <summary>
/// A list of declarations.
/// </summary>
internal sealed class DeclarationList : BaseNode
{
    /// <summary>
    /// Adds nothing to BaseNode, so it formats as its children joined with nothing between and
    /// clones through MemberwiseClone.
    /// </summary>
    public DeclarationList(ParentScope2 context, Owner owner)
        : base(context, owner)
    {
    }
}
