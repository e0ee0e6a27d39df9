using System.Collections.Generic;
using System.Net;

/// <summary>
/// A span of a TextDocument's text; a node registers itself in the document's Nodes.
/// </summary>
public abstract class Node
{
    private TextDocument m_document;
    private string m_value;
    private int m_line;
    internal NodeKind Kind;
    public int Position;
    public int Length;
    public int Column;

    internal Node(TextDocument document, NodeKind kind)
    {
        m_document = document;
        Kind = kind;
        document.Nodes.Add(this);
    }

    public int GetLine()
    {
        return m_line;
    }

    public void SetLine(int value)
    {
        m_line = value;
    }

    /// <summary>
    /// The value set last, else the node's span of the loaded text.
    /// </summary>
    public string GetValue()
    {
        if (null != m_value)
        {
            return m_value;
        }
        return m_document.Text.Substring(Position, Length);
    }

    protected void SetValue(string value)
    {
        m_value = value;
    }
}

/// <summary>
/// A tagged span of the text.
/// </summary>
public sealed class TextNode : Node
{
    internal TextNode(TextDocument document) : base(document, NodeKind.Text) {}

    public string ValueEncoded()
    {
        return WebUtility.HtmlEncode(GetValue());
    }
}

/// <summary>
/// The nodes of a TextDocument, in order.
/// </summary>
public sealed class NodeList
{
    private List<Node> m_nodes = new List<Node>();

    internal NodeList(TextDocument document)
    {
    }

    internal void Clear()
    {
        m_nodes.Clear();
    }

    internal void Add(Node node)
    {
        m_nodes.Add(node);
    }

    public NodeEnumerator GetEnumerator()
    {
        return new NodeEnumerator(m_nodes);
    }

    public sealed class NodeEnumerator
    {
        private List<Node> m_nodes;
        private int m_index = -1;

        internal NodeEnumerator(List<Node> nodes)
        {
            m_nodes = nodes;
        }

        public bool MoveNext()
        {
            return ++m_index < m_nodes.Count;
        }

        public Node Current
        {
            get
            {
                return m_nodes[m_index];
            }
        }
    }
}

internal enum NodeKind
{
    Numbered,
    Text
}

internal enum ParseState
{
    TextBlockEnd,
    ResourceEnd
}
