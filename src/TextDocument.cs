using System;
using System.IO;
using System.Text;

public sealed partial class TextDocument {
    /// <summary>
    /// Holds the character just consumed, which inc() reads to spot line feeds.
    /// </summary>
    private int currentChar;
    internal NodeList Segments;
    private Node currentNode;
    internal NodeList Nodes;
    private int position;
    private int line;
    private int column;
    private ParseState state;
    private Encoding defEncoding;
    internal string Text;
    internal NodeList Markers;
    public string CloseTag = StringResources.oy(-1466197282);
    public string OpenTag = StringResources.oy(-1466197291);
    public string Marker = StringResources.oy(-1466191081);
    public string NumberPrefix = StringResources.oy(-1466197300);
    private string strFormat = StringResources.oy(-1466197258);

    #region Constructors

    public TextDocument() {
        Segments = new NodeList(this);
        Markers = new NodeList(this);
        Nodes = new NodeList(this);

    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Numbered nodes become the prefix plus a running index that starts at 0 and counts only
    /// numbered nodes, so the first, second and third numbered nodes get 0, 1 and 2 whatever text
    /// nodes lie between them.
    /// </summary>
    public string Render() {
        string _ret = string.Empty;
        int i = 0;
        Node node;

        NodeList.NodeEnumerator e = Nodes.GetEnumerator();
        try {
            while (e.MoveNext()) {
                node = e.Current;
                switch (node.Kind) {
                    case NodeKind.Numbered:
                        // The index goes through strFormat, so changing that format changes every
                        // placeholder written.
                        _ret += NumberPrefix + string.Format(strFormat, i) + StringResources.oy(-1466181711);
                        i++;
                        break;
                    case NodeKind.Text:
                        _ret += ((TextNode)node).ValueEncoded() + StringResources.oy(-1466181711);
                        break;
                }
            }
        } finally {
            // The enumerator is disposed only if it implements IDisposable; the check keeps the
            // finally block valid either way.
            IDisposable disposable = (object)e as IDisposable;
            if (disposable != null) {
                disposable.Dispose();
            }
        }
        return _ret;
    }

    public NodeList GetSegments() {
        return Segments;
    }

    public NodeList GetNodes() {
        return Nodes;
    }

    public Encoding GetEncoding() {
        return defEncoding;
    }

    public NodeList GetMarkers() {
        return Markers;
    }

    public TextNode GetTextNode() {
        return (TextNode)CreateNode(NodeKind.Text);
    }

    public NumberedNode GetNumberedNode() {
        return (NumberedNode)CreateNode(NodeKind.Numbered);
    }


    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a Stream</param>
    public void Load(Stream value) {
        Load(new StreamReader(value));
    }



    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a Stream</param>
    /// <param name="detectEncodingFromByteOrderMarks">if true, detectEncodingFromByteOrderMarks</param>
    public void Load(Stream value, bool detectEncodingFromByteOrderMarks) {
        Load(new StreamReader(value, detectEncodingFromByteOrderMarks));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a Stream</param>
    /// <param name="encoding">an Encoding</param>
    public void Load(Stream value, Encoding encoding) {
        Load(new StreamReader(value, encoding));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a Stream</param>
    /// <param name="encoding">an Encoding</param>
    /// <param name="detectEncodingFromByteOrderMarks">if true, detectEncodingFromByteOrderMarks</param>
    public void Load(Stream value, Encoding encoding, bool detectEncodingFromByteOrderMarks) {
        Load(new StreamReader(value, encoding, detectEncodingFromByteOrderMarks));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a Stream</param>
    /// <param name="encoding">an Encoding</param>
    /// <param name="detectEncodingFromByteOrderMarks">if true, detectEncodingFromByteOrderMarks</param>
    /// <param name="bufferSize">bufferSize</param>
    public void Load(Stream value, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize) {
        Load(new StreamReader(value, encoding, detectEncodingFromByteOrderMarks, bufferSize));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a file path</param>
    public void Load(string value) {
        Load(new StreamReader(value));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a file path</param>
    /// <param name="detectEncodingFromByteOrderMarks">if true, detectEncodingFromByteOrderMarks</param>
    public void Load(string value, bool detectEncodingFromByteOrderMarks) {
        Load(new StreamReader(value, detectEncodingFromByteOrderMarks));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a file path</param>
    /// <param name="encoding">an Encoding</param>
    public void Load(string value, Encoding encoding) {
        Load(new StreamReader(value, encoding));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a file path</param>
    /// <param name="encoding">an Encoding</param>
    /// <param name="detectEncodingFromByteOrderMarks">if true, detectEncodingFromByteOrderMarks</param>
    public void Load(string value, Encoding encoding, bool detectEncodingFromByteOrderMarks) {
        Load(new StreamReader(value, encoding, detectEncodingFromByteOrderMarks));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a file path</param>
    /// <param name="encoding">an Encoding</param>
    /// <param name="detectEncodingFromByteOrderMarks">if true, detectEncodingFromByteOrderMarks</param>
    /// <param name="bufferSize">bufferSize</param>
    public void Load(string value, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize) {
        Load(new StreamReader(value, encoding, detectEncodingFromByteOrderMarks, bufferSize));
    }

    /// <summary>
    /// Loads a parsed view of the resource file
    /// </summary>
    /// <param name="value">a TextReader</param>
    public void Load(TextReader value) {
        // Segments, markers and nodes are reset before reading, so a second load replaces the first.
        Segments.Clear();
        Markers.Clear();
        Nodes.Clear();
        // Only a StreamReader reports an encoding; for other readers, such as the StringReader
        // used by LoadText, the encoding from the last load stays as it was.
        StreamReader _streamReader = value as StreamReader;
        if (_streamReader != null) {
            defEncoding = _streamReader.CurrentEncoding;
        }
        Text = value.ReadToEnd();
        // The reader is closed here, so a stream passed to a Stream overload is closed after
        // loading as well.
        value.Close();
        ParseInput();
    }

    /// <summary>
    /// Loads a parsed view of the given text
    /// </summary>
    /// <param name="value">a String</param>
    public void LoadText(string value) {
        Load(new StringReader(value));
    }

    /// <summary>
    /// Writes the document to the given stream
    /// </summary>
    /// <param name="value">a Stream</param>
    public void Save(Stream value) {
        // Writes with the encoding found at load time, or Encoding.Default if none was found.
        StreamWriter writer = new StreamWriter(value, GetEncodingOrDefault());
        FlushWriter(writer);
    }

    /// <summary>
    /// Writes the document to the given stream
    /// </summary>
    /// <param name="value">a Stream</param>
    /// <param name="encoding">an Encoding</param>
    public void Save(Stream value, Encoding encoding) {
        StreamWriter writer = new StreamWriter(value, encoding);
        FlushWriter(writer);
    }

    /// <summary>
    /// Writes the document to the given file
    /// </summary>
    /// <param name="value">a String</param>
    public void SaveFile(string value) {
        using (StreamWriter writer = new StreamWriter(value, false, GetEncodingOrDefault())) {
            FlushWriter(writer);
        }
    }

    /// <summary>
    /// Writes the document to the given file
    /// </summary>
    /// <param name="value">a String</param>
    /// <param name="encoding">an Encoding</param>
    public void SaveFile(string value, Encoding encoding) {
        using (StreamWriter writer = new StreamWriter(value, false, encoding)) {
            FlushWriter(writer);
        }
    }

    /// <summary>
    /// Writes the document to the writer and flushes it
    /// </summary>
    /// <param name="value">a StreamWriter</param>
    public void FlushWriter(StreamWriter value) {
        // The writer is flushed, but neither disposed nor closed.
        Flush(value);
    }

    /// <summary>
    /// Writes each node's value in order, then flushes the writer
    /// </summary>
    /// <param name="value">a TextWriter</param>
    public void Flush(TextWriter value) {
        foreach (Node node in Nodes) {
            value.Write(node.GetValue());
        }
        value.Flush();
    }
    #endregion

    #region Factory


    /// <summary>
    /// Creates a new Node
    /// </summary>
    /// <param name="kind">a NodeKind</param>
    /// <returns>a Node</returns>
    internal Node CreateNode(NodeKind kind) {
        switch (kind) {
            case NodeKind.Numbered:
                return new NumberedNode(this);
            case NodeKind.Text:
                return new TextNode(this);
            default:
                // Only the Numbered and Text kinds can be created; any other kind throws.
                throw new NotSupportedException();
        }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Finds the encoding of the input file
    /// </summary>
    /// <returns>an Encoding</returns>
    internal Encoding GetEncodingOrDefault() {
        if (defEncoding != null) {
            return defEncoding;
        }
        return Encoding.Default;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Increments the Character counter of the parsing
    /// </summary>
    private void inc() {
        position++;
        // Reading a line feed (10) moves to the start of the next line, so its first character is
        // column 1 as on the first line; a carriage return alone does not start a new line.
        if (currentChar == 10) {
            column = 0;
            line++;
            return;
        }
        column++;
    }
    #endregion

    #region parse

    /// <summary>
    /// Scans the input text and splits it at the open and close tags
    /// </summary>
    private void ParseInput() {
        // starting point
        state = ParseState.TextBlockEnd;
        position = 0;
        line = 0;
        column = 0;

        // indicate the initial start point
        currentNode = CreateNode(NodeKind.Numbered);
        while ((position < Text.Length)) {
            currentChar = Text[position];
            // inc() has already moved position past currentChar, so the character just read is at
            // position - 1.
            inc();
            switch (state) {
                case ParseState.TextBlockEnd:
                    // The tag is checked at position - 1; the strict less-than means a tag that
                    // ends exactly at the end of the text is not recognised.
                    if (((position + OpenTag.Length) < Text.Length) && (Text.Substring(position - 1, OpenTag.Length) == OpenTag)) {
                        state = ParseState.ResourceEnd;
                        // The numbered node ends just before the open tag; a text node then starts
                        // at the tag, so the open tag falls inside the text node.
                        currentNode.Length = (position - 1) - currentNode.Position;
                        // found the start of a tagged section
                        currentNode = CreateNode(NodeKind.Text);
                        doAssign();
                    }
                    break;

                case ParseState.ResourceEnd:
                    if (((position + CloseTag.Length) < Text.Length) && (Text.Substring(position - 1, CloseTag.Length) == CloseTag)) {
                        state = ParseState.TextBlockEnd;
                        // The text node's length covers the close tag, which starts at position - 1.
                        // With the node at 10, the tag "]]" found when position is 20, and length
                        // 2, the length is 19 + 2 - 10 = 11.
                        currentNode.Length = (position - 1 + CloseTag.Length) - currentNode.Position;
                        // Skips past the close tag without checking its characters for line feeds,
                        // so a line feed inside the tag is not counted.
                        position += CloseTag.Length;
                        column += CloseTag.Length;
                        currentNode = CreateNode(NodeKind.Numbered);
                        doAssign();
                        // The character after the close tag is read again, so an open tag or line feed
                        // there counts.
                        position--;
                        column--;
                    }
                    break;
            }
        }
        // Closes whichever node is still open at the end of the text, including a text node whose
        // close tag never appeared.
        currentNode.Length = position - currentNode.Position;
    }

    /// <summary>
    /// Starts currentNode at the character just read, with length 0 until its end is found.
    /// </summary>
    private void doAssign() {
        currentNode.SetLine(line);
        currentNode.Column = column;
        currentNode.Position = position - 1;
        currentNode.Length = 0;
    }
    #endregion
}
