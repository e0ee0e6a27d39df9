using System;

/// <summary>
/// An item of a scope, with a value and the way that value is shown.
/// </summary>
public abstract class Item
{
    private ItemKind m_kind;
    private ParentScope m_scope;
    private int m_op;
    private String m_value;

    internal Item(ItemKind kind, ParentScope scope, int op)
    {
        m_kind = kind;
        m_scope = scope;
        m_op = op;
    }

    public virtual String Value
    {
        get
        {
            return m_value;
        }
        set
        {
            m_value = value;
        }
    }

    public virtual String DisplayValue
    {
        get
        {
            return Value;
        }
    }
}

/// <summary>
/// The scope that items belong to.
/// </summary>
public sealed class ParentScope
{
}

internal enum ItemKind
{
    Comment
}
