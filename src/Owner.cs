using System.Collections.Generic;
using System.Text;

/// <summary>
/// The context a node is made in.
/// </summary>
internal sealed class ParentScope2
{
    private Owner m_owner;

    public ParentScope2(Owner owner)
    {
        m_owner = owner;
    }

    public ParentScope2 Copy()
    {
        return new ParentScope2(m_owner);
    }

    public SymbolScope GetRootTable()
    {
        return m_owner.GetRootTable();
    }
}

/// <summary>
/// Owns a tree: its settings, its global scope and the stack of scopes being resolved.
/// </summary>
internal sealed class Owner
{
    private Settings m_settings;
    private SymbolScope m_rootTable;
    private Stack<SymbolNode> m_resolveStack = new Stack<SymbolNode>();
    private bool m_state;

    public Owner(Settings settings)
    {
        m_settings = settings;
        m_rootTable = new SymbolScope(this);
    }

    public Settings GetSettings()
    {
        return m_settings;
    }

    internal Stack<SymbolNode> ResolveStack()
    {
        return m_resolveStack;
    }

    public SymbolScope GetRootTable()
    {
        return m_rootTable;
    }

    internal void SetState(bool value)
    {
        m_state = value;
    }

    internal bool GetState()
    {
        return m_state;
    }
}

/// <summary>
/// Which rewrites are allowed, and how output is laid out.
/// </summary>
internal sealed class Settings
{
    private RewriteFlags m_allowed;
    private bool m_removeCode;
    private bool m_rewriteCode;
    private bool m_multiLine;

    public Settings(RewriteFlags allowed, bool removeCode, bool rewriteCode, bool multiLine)
    {
        m_allowed = allowed;
        m_removeCode = removeCode;
        m_rewriteCode = rewriteCode;
        m_multiLine = multiLine;
    }

    /// <summary>
    /// True when every given flag is allowed.
    /// </summary>
    public bool IsAllowed(RewriteFlags flags)
    {
        return flags == (m_allowed & flags);
    }

    public bool GetRemoveCode()
    {
        return m_removeCode;
    }

    public bool GetRewriteCode()
    {
        return m_rewriteCode;
    }

    /// <summary>
    /// Starts a new line when output is multi-line and something is written already.
    /// </summary>
    public void StartLine(StringBuilder sb)
    {
        if (m_multiLine && sb.Length > 0)
        {
            sb.AppendLine();
        }
    }
}

internal enum DisplayContext
{
    Statement,
    Block,
    Compact,
    Text
}

[System.Flags]
internal enum RewriteFlags
{
    RemoveEmptyFinally = 1,
    DropEmptyLoopBody = 2,
    RewriteConstantLoops = 4,
    MergeLoopInitializer = 8
}

internal enum ConstantKind
{
    Number
}

internal enum ar
{
}

public enum cq
{
}

public enum cp
{
}
