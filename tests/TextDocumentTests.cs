/*
 * Tests a document that splits loaded text into plain spans and tagged spans delimited by "{{" and
 * "}}". The tests check each span's offsets, line and column, the rendered output, and the saved
 * text after an edit. Load sets both tags and then calls LoadText, and Nodes copies GetNodes into
 * a list so spans can be indexed.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;

public class TextDocumentTests
{
    private static TextDocument Load(string text)
    {
        TextDocument document = new TextDocument();
        document.OpenTag = "{{";
        document.CloseTag = "}}";
        document.LoadText(text);
        return document;
    }

    private static List<Node> Nodes(TextDocument document)
    {
        List<Node> nodes = new List<Node>();
        foreach (Node node in document.GetNodes())
        {
            nodes.Add(node);
        }
        return nodes;
    }

    [Fact]
    public void ParsesTaggedSpansThatTileTheText()
    {
        List<Node> nodes = Nodes(Load("a{{<}}b\ncd{{y}}ef"));

        // kind, position, length, line, column of each node, in order
        int[,] expected = { { 0, 0, 1, 0, 0 }, { 1, 1, 5, 0, 2 }, { 0, 6, 4, 0, 7 }, { 1, 10, 5, 1, 3 }, { 0, 15, 2, 1, 8 } };
        Assert.Equal(5, nodes.Count);
        for (int i = 0; i < nodes.Count; i++)
        {
            // Kind 0 marks a plain text span, which is a NumberedNode; kind 1 marks a tagged span,
            // which is not.
            Assert.Equal(expected[i, 0] == 0, nodes[i] is NumberedNode);
            Assert.Equal(expected[i, 1], nodes[i].Position);
            Assert.Equal(expected[i, 2], nodes[i].Length);
            Assert.Equal(expected[i, 3], nodes[i].GetLine());
            Assert.Equal(expected[i, 4], nodes[i].Column);
        }
        // A tagged span's value includes both delimiters.
        Assert.Equal("{{<}}", nodes[1].GetValue());

        // A tag right after a close tag is found too, and a second load replaces the first.
        TextDocument document = Load("a{{x<y}}cd");
        document.LoadText("a{{x}}{{y}}\nbc");
        nodes = Nodes(document);
        // Five nodes here means an empty text span sits at index 2 between the two adjacent tags,
        // so text stays at even indexes and tags at odd ones; nothing from the first load
        // survives.
        Assert.Equal(5, nodes.Count);
        Assert.Equal("{{y}}", nodes[3].GetValue());
    }

    [Fact]
    public void RendersNumberedNodesAsIndexesAndTextNodesEncoded()
    {
        // The expected rendering is built from resource strings, not literals: each text span
        // becomes prefix plus format filled with its zero-based index, then separator; each tagged
        // span is HTML-encoded between separators.
        string separator = StringResources.oy(-1466181711);
        string prefix = StringResources.oy(-1466197300);
        string format = StringResources.oy(-1466197258);
        // For example "{{<}}" renders as "{{&lt;}}" while "{{y}}" is unchanged, and the three text
        // spans get indexes 0, 1 and 2.
        string expected = prefix + string.Format(format, 0) + separator + "{{&lt;}}" + separator
            + prefix + string.Format(format, 1) + separator + "{{y}}" + separator
            + prefix + string.Format(format, 2) + separator;

        Assert.Equal(expected, Load("a{{<}}b\ncd{{y}}ef").Render());
    }

    [Fact]
    public void SavesTheLoadedTextWithEdits()
    {
        // Without a byte order mark, the decoded bytes compare equal to the plain string.
        Encoding encoding = new UTF8Encoding(false);
        TextDocument document = Load("a{{<}}b\ncd{{y}}ef");
        MemoryStream saved = new MemoryStream();
        document.Save(saved, encoding);
        Assert.Equal("a{{<}}b\ncd{{y}}ef", encoding.GetString(saved.ToArray()));

        ((NumberedNode)Nodes(document)[2]).Text("B");
        // Node 2 is the span "b\ncd", and Text replaced all of it, newline included, so the saved
        // text becomes one line.
        saved = new MemoryStream();
        document.Save(saved, encoding);
        Assert.Equal("a{{<}}B{{y}}ef", encoding.GetString(saved.ToArray()));

        // GetTempFileName creates the file, so every save below writes over an existing file, with
        // and without an explicit encoding.
        string path = Path.GetTempFileName();
        // Each save closes its file, so saving to it again works.
        document.SaveFile(path);
        document.SaveFile(path, encoding);
        document.SaveFile(path);
        Assert.Equal("a{{<}}B{{y}}ef", File.ReadAllText(path));
        File.Delete(path);
    }
}
