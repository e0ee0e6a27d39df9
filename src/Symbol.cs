using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// A named entry of a scope.
/// </summary>
internal abstract class Symbol
{
    private string m_name;

    protected Symbol(string name)
    {
        m_name = name;
    }

    public string GetName()
    {
        return m_name;
    }

    public override string ToString()
    {
        return m_name;
    }
}

internal class FieldSymbol : Symbol
{
    private object m_value;
    private FieldAttributes m_attributes;

    public FieldSymbol(string name, object value, FieldAttributes attributes)
        : base(name)
    {
        m_value = value;
        m_attributes = attributes;
    }

    public FieldAttributes GetAttributes()
    {
        return m_attributes;
    }
}

/// <summary>
/// An inner scope's stand-in for a field of an outer scope, named like it.
/// </summary>
internal sealed class FieldSymbol2 : Symbol
{
    private Symbol m_outer;
    private FieldAttributes m_attributes;

    public FieldSymbol2(Symbol outer)
        : base(outer.GetName())
    {
        m_outer = outer;
    }

    public FieldSymbol2(string name, FieldAttributes attributes)
        : base(name)
    {
        m_attributes = attributes;
    }
}

/// <summary>
/// A symbol that stands for a target symbol.
/// </summary>
internal class TypeSymbol : Symbol
{
    private Symbol m_target;
    private bool m_frozen;
    private bool m_fixed;

    public TypeSymbol(Symbol target)
        : base(target.GetName())
    {
        m_target = target;
    }

    public void SetTarget(Symbol target)
    {
        m_target = target;
    }

    public void SetFrozen(bool value)
    {
        m_frozen = value;
    }

    public void SetFixed(bool value)
    {
        m_fixed = value;
    }
}

internal enum TableKind
{
    Primary,
    Secondary
}

/// <summary>
/// A fixed table of names, each with one field symbol.
/// </summary>
internal sealed class NameTable
{
    private TableKind m_kind;
    private Dictionary<string, Symbol> m_symbols = new Dictionary<string, Symbol>();

    public NameTable(TableKind kind, string[] values, string[] order)
    {
        m_kind = kind;

        foreach (string name in values)
        {
            m_symbols[name] = new FieldSymbol(name, null, FieldAttributes.PrivateScope);
        }

        foreach (string name in order)
        {
            m_symbols[name] = new FieldSymbol(name, null, FieldAttributes.PrivateScope);
        }
    }

    /// <summary>
    /// The same symbol each time for a name of the table, else null.
    /// </summary>
    public Symbol getValue(string name)
    {
        Symbol symbol;
        m_symbols.TryGetValue(name, out symbol);
        return symbol;
    }
}

/// <summary>
/// A scope: its own symbols, its parent and its child scopes.
/// </summary>
internal abstract class SymbolNode
{
    private SymbolNode m_parent;
    private Owner m_owner;
    private List<SymbolNode> m_children = new List<SymbolNode>();
    private Dictionary<string, Symbol> m_symbols = new Dictionary<string, Symbol>();

    protected SymbolNode(SymbolNode parent, Owner owner)
    {
        m_parent = parent;
        m_owner = owner;

        if (null != parent)
        {
            parent.m_children.Add(this);
        }
    }

    public SymbolNode GetParent()
    {
        return m_parent;
    }

    internal Owner GetOwner()
    {
        return m_owner;
    }

    internal List<SymbolNode> GetChildren()
    {
        return m_children;
    }

    /// <summary>
    /// This scope's own symbol of that name, else null.
    /// </summary>
    public virtual Symbol this[string name]
    {
        get
        {
            Symbol symbol;
            m_symbols.TryGetValue(name, out symbol);
            return symbol;
        }
    }

    public Symbol AddSymbol(Symbol symbol)
    {
        m_symbols[symbol.GetName()] = symbol;
        return symbol;
    }

    /// <summary>
    /// This scope's own symbol, else the one its parent resolves.
    /// </summary>
    public virtual Symbol ResolveByName(string name)
    {
        Symbol symbol = this[name];

        if (null == symbol && null != m_parent)
        {
            symbol = m_parent.ResolveByName(name);
        }

        return symbol;
    }

    public abstract Symbol CreateSymbol(string name, object value, FieldAttributes attributes);

    public virtual TypeSymbol FindTypeSymbol(string name)
    {
        return null;
    }

    internal virtual List<Candidate> ResolveCandidates(Candidate item, SymbolNode scope)
    {
        return null;
    }

    /// <summary>
    /// Starts a resolve pass.
    /// </summary>
    internal void DoResolveList()
    {
        Reset();
    }

    /// <summary>
    /// Forgets this scope's symbols.
    /// </summary>
    protected virtual void Reset()
    {
        m_symbols.Clear();
    }

    internal virtual void Visit()
    {
        DoResolveList();

        foreach (SymbolNode child in m_children)
        {
            child.Visit();
        }
    }

    internal virtual void Prepare()
    {
        foreach (SymbolNode child in m_children)
        {
            child.Prepare();
        }
    }

    internal virtual void Finish()
    {
        foreach (SymbolNode child in m_children)
        {
            child.Finish();
        }
    }
}

/// <summary>
/// A scope made in a context, such as a block's.
/// </summary>
internal class SymbolTable : SymbolNode
{
    private ParentScope2 m_context;

    public SymbolTable(SymbolNode parent, ParentScope2 context, Owner owner)
        : base(parent, owner)
    {
        m_context = context;
    }

    public ParentScope2 GetParentScope()
    {
        return m_context;
    }

    public virtual Symbol Register(Symbol symbol)
    {
        return AddSymbol(symbol);
    }

    public virtual Symbol CreateWrapper(Symbol symbol)
    {
        return symbol;
    }

    public override Symbol CreateSymbol(string name, object value, FieldAttributes attributes)
    {
        return new FieldSymbol(name, value, attributes);
    }
}

/// <summary>
/// A scope that records the nodes registered with it.
/// </summary>
internal sealed class Resolver : SymbolTable
{
    private List<SyntaxNode> m_nodes = new List<SyntaxNode>();

    public Resolver(SymbolNode parent, ParentScope2 context, Owner owner)
        : base(parent, context, owner)
    {
    }

    internal void Register(SyntaxNode node)
    {
        m_nodes.Add(node);
    }

    internal List<SyntaxNode> GetNodes()
    {
        return m_nodes;
    }
}
