/*
 * Builds small syntax trees under an owner with chosen rewrite flags and settings. It checks how
 * the try-style node and child lists are formatted, which empty blocks Simplify removes, how
 * Expand rewrites loops with constant conditions, and that a label node turns on the owner's state
 * flag. The expected texts are assembled from the same resource strings that the nodes write.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class SyntaxTreeTests
{
    private static readonly string Leaf = StringResources.oy(-1466196612);

    private static Owner NewOwner(int allowed, bool removeCode, bool rewriteCode, bool multiLine)
    {
        return new Owner(new Settings((RewriteFlags)allowed, removeCode, rewriteCode, multiLine));
    }

    private static BlockNode Block(Owner owner, params SyntaxNode[] children)
    {
        // Blocks get a null context, and their children are added in the order given.
        BlockNode block = new BlockNode(null, owner);
        foreach (SyntaxNode child in children)
        {
            block.AddChild(child);
        }
        return block;
    }

    [Fact]
    public void NamedTernaryNodeFormatsTryCatchFinally()
    {
        Owner owner = NewOwner(0, false, false, false);
        string block = "{" + Leaf + "}";

        NamedTernaryNode full = new NamedTernaryNode(null, owner, new LeafNode(null, owner), "e", new LeafNode(null, owner), new LeafNode(null, owner));
        // Each of the three parts is a LeafNode, yet each is written inside braces, with the catch
        // name "e" closed by ')'.
        Assert.Equal(StringResources.oy(-1466198535) + block + StringResources.oy(-1466210669) + "e)" + block + StringResources.oy(-1466198926) + block, full.Format(DisplayContext.Statement));

        NamedTernaryNode bare = new NamedTernaryNode(null, owner, new LeafNode(null, owner), null, Block(owner), null);
        // With a null name, the catch text is followed directly by ')'.
        Assert.Equal(block + StringResources.oy(-1466210669) + ")" + StringResources.oy(-1466196542), bare.Format(DisplayContext.Block));
    }

    [Theory]
    [InlineData((int)RewriteFlags.RemoveEmptyFinally, true, true)]
    [InlineData(0, true, false)]
    [InlineData((int)RewriteFlags.RemoveEmptyFinally, false, false)]
    public void NamedTernaryNodeSimplifyDropsEmptyBlocks(int allowed, bool withCatch, bool finallyDropped)
    {
        Owner owner = NewOwner(allowed, false, false, false);
        NamedTernaryNode node = new NamedTernaryNode(null, owner, Block(owner), "e", withCatch ? new LeafNode(null, owner) : null, Block(owner));
        // The empty first block goes in every case. The empty finally block goes only when
        // RemoveEmptyFinally is allowed and a catch part exists; flags 0 with a catch keep it.
        node.Simplify();

        Assert.Null(node.GetFirstChild());
        Assert.Equal(finallyDropped, null == node.GetThirdChild());
        Assert.StartsWith(StringResources.oy(-1466196542), node.Format(DisplayContext.Block));
    }

    [Theory]
    [InlineData((int)RewriteFlags.DropEmptyLoopBody, true, true)]
    [InlineData(0, true, false)]
    [InlineData((int)RewriteFlags.DropEmptyLoopBody, false, false)]
    public void ParenthesizedPairSimplifyDropsEmptyBody(int allowed, bool removeCode, bool nestedDropped)
    {
        Owner owner = NewOwner(allowed, removeCode, false, false);
        ParenthesizedPair nested = new ParenthesizedPair(null, owner, new LeafNode(null, owner), Block(owner, Block(owner)));
        ParenthesizedPair empty = new ParenthesizedPair(null, owner, new LeafNode(null, owner), Block(owner));
        // A body that is an empty block is dropped in every case, but a body holding only an empty
        // block is dropped only when DropEmptyLoopBody is allowed and removeCode is on.
        nested.Simplify();
        empty.Simplify();

        Assert.Equal(nestedDropped, null == nested.GetRight());
        Assert.Null(empty.GetRight());
    }

    private static List<SyntaxNode> Expand(RewriteFlags allowed, bool rewriteCode, object condition, bool afterDeclaration)
    {
        // RewriteConstantLoops is always allowed here; the loop's condition is a Candidate,
        // optionally preceded in the block by a declaration list.
        Owner owner = NewOwner((int)(RewriteFlags.RewriteConstantLoops | allowed), false, rewriteCode, false);
        ParenthesizedPair loop = new ParenthesizedPair(null, owner, new Candidate(condition, ConstantKind.Number, null, owner), new LeafNode(null, owner));
        BlockNode parent = afterDeclaration ? Block(owner, new DeclarationList(null, owner), loop) : Block(owner, loop);
        parent.Expand();
        return new List<SyntaxNode>(parent.EnumerateChildren());
    }

    private static SyntaxNode FirstChild(SyntaxNode node)
    {
        return new List<SyntaxNode>(node.EnumerateChildren())[0];
    }

    [Fact]
    public void ParenthesizedPairExpandRewritesConstantLoops()
    {
        // With MergeLoopInitializer, rewriting on and the condition 1, the declaration moves into
        // the loop, leaving one child whose first child is the DeclarationList.
        List<SyntaxNode> merged = Expand(RewriteFlags.MergeLoopInitializer, true, 1, true);
        Assert.Single(merged);
        Assert.IsType<DeclarationList>(FirstChild(Assert.IsType<LoopNode>(merged[0])));

        // Without the merge flag, the declaration stays in front and the loop starts with a block.
        List<SyntaxNode> kept = Expand(0, true, 1, true);
        Assert.IsType<DeclarationList>(kept[0]);
        Assert.IsType<BlockNode>(FirstChild(Assert.IsType<LoopNode>(kept[1])));

        Assert.IsType<BlockNode>(FirstChild(Assert.IsType<LoopNode>(Expand(RewriteFlags.MergeLoopInitializer, true, 1, false)[0])));

        // A false condition is not rewritten and is written as "0".
        ParenthesizedPair never = Assert.IsType<ParenthesizedPair>(Expand(0, true, false, false)[0]);
        Assert.Equal("0", never.GetLeft().Format(DisplayContext.Statement));

        // With rewriting off, even the condition 1 stays a ParenthesizedPair.
        ParenthesizedPair off = Assert.IsType<ParenthesizedPair>(Expand(0, false, 1, false)[0]);
        Assert.Equal("1", off.GetLeft().Format(DisplayContext.Statement));

        // A condition that is no number is left as it is.
        Assert.IsType<ParenthesizedPair>(Expand(0, true, new object(), false)[0]);
    }

    [Fact]
    public void ChildListRendererSeparatesByMode()
    {
        string separator = StringResources.oy(-1466192787);
        string compact = StringResources.oy(-1466192883);
        foreach (bool multiLine in new[] { false, true })
        {
            Owner owner = NewOwner(0, false, false, multiLine);
            ChildListRenderer list = new ChildListRenderer(null, owner);
            // This Candidate holds the separator text itself, so it renders as that text.
            list.AddChild(new Candidate(separator, ConstantKind.Number, null, owner));
            list.AddChild(new LeafNode(null, owner));
            list.AddChild(new LabelNode(null, owner));
            list.AddChild(new StateSnapshot(null, owner));
            list.AddChild(new LeafNode(null, owner));

            string line = multiLine ? Environment.NewLine : string.Empty;
            string expected = separator + line + Leaf + separator + line + StringResources.oy(-1466203017) + line + StringResources.oy(-1466198742) + line + Leaf;
            // In Text mode a separator follows the first leaf but not the label or the snapshot.
            // Line breaks come between children only when output is multi-line, never before the
            // first child, since StartLine skips an empty builder.
            Assert.Equal(expected, list.Format(DisplayContext.Text));

            // Compact separates after every child; Statement joins them directly.
            Assert.Equal(string.Join(compact + line, separator, Leaf, StringResources.oy(-1466203017), StringResources.oy(-1466198742), Leaf), list.Format(DisplayContext.Compact));
            Assert.Equal(string.Join(line, separator, Leaf, StringResources.oy(-1466203017), StringResources.oy(-1466198742), Leaf), list.Format(DisplayContext.Statement));
        }
    }

    [Fact]
    public void LabelNodeActivatesTheOwnersState()
    {
        Owner owner = NewOwner(0, false, false, false);
        // ActivateState turns on the owner's state flag.
        new LabelNode(null, owner).ActivateState();
        Assert.True(owner.GetState());
    }
}
