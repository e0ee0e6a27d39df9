using System.Collections.Generic;
using Xunit;

public class TreeRewriterTests
{
    private readonly Owner owner = new Owner(new Settings(0, false, false, false));

    private BlockNode Block(params SyntaxNode[] children)
    {
        BlockNode block = new BlockNode(null, owner);
        foreach (SyntaxNode child in children)
        {
            block.AddChild(child);
        }
        return block;
    }

    private LeafNode Leaf()
    {
        return new LeafNode(null, owner);
    }

    [Fact]
    public void ResolvesHsAndEtNodesInPlace()
    {
        LeafNode operand = Leaf();
        hs resolved = new hs(null, owner, operand);
        hs unresolved = new hs(null, owner, null);
        LeafNode yes = Leaf();
        et constant = new et(null, owner, new Candidate(1, ConstantKind.Number, null, owner), yes, Leaf());
        et variable = new et(null, owner, Leaf(), Leaf(), Leaf());
        BlockNode block = Block(resolved, unresolved, constant, variable);

        TreeRewriter.ResolveHsNode(resolved);
        TreeRewriter.ResolveHsNode(unresolved);
        TreeRewriter.ResolveEtNode(constant);
        TreeRewriter.ResolveEtNode(variable);

        Assert.Equal(new SyntaxNode[] { operand, unresolved, yes, variable }, new List<SyntaxNode>(block.EnumerateChildren()));
        Assert.Same(block, operand.GetParent());
    }

    [Fact]
    public void RemovesDbNodes()
    {
        LeafNode kept = Leaf();
        BlockNode block = Block(new db(null, owner), kept);
        TreeRewriter.RemoveDbNode((db)block.GetChild(0));
        Assert.Equal(new SyntaxNode[] { kept }, new List<SyntaxNode>(block.EnumerateChildren()));
    }

    [Fact]
    public void ProcessNodeExtractsDeclarationsAndDropsAaItems()
    {
        LeafNode value = Leaf();
        LeafNode declaration = Leaf();
        DeclarationList declarations = new DeclarationList(null, owner);
        fm extracting = new fm(null, owner, value, declaration);
        declarations.AddChild(extracting);
        hg branch = new hg(null, owner, Leaf(), declarations, null);
        BlockNode block = Block(branch);

        TreeRewriter.ProcessNode(extracting);
        Assert.Same(value, new List<SyntaxNode>(declarations.EnumerateChildren())[0]);
        ChildListRenderer group = Assert.IsType<ChildListRenderer>(block.GetChild(0));
        Assert.Equal(new SyntaxNode[] { declaration, branch }, new List<SyntaxNode>(group.EnumerateChildren()));

        // Straight in a block, the declaration is grouped with the value that replaced fm.
        LeafNode replaced = Leaf();
        LeafNode direct = Leaf();
        BlockNode plain = Block(new fm(null, owner, replaced, direct));
        TreeRewriter.ProcessNode(plain.GetChild(0));
        Assert.Equal(new SyntaxNode[] { direct, replaced }, new List<SyntaxNode>(Assert.IsType<ChildListRenderer>(plain.GetChild(0)).EnumerateChildren()));

        l list = new l(null, owner);
        aa item = new aa(null, owner);
        list.AddChild(item);
        TreeRewriter.ProcessNode(item);
        Assert.Equal(0, list.ChildCount());
    }

    [Fact]
    public void ResolveKeepsOnlyWhatMatters()
    {
        foreach (c kept in new c[] { new cg(null, owner), new hb(null, owner), new fv(null, owner) })
        {
            Assert.Same(kept, TreeRewriter.ResolveNode(new gk(null, owner, new gk(null, owner, kept))));
            Assert.Null(kept.GetParent());
        }
        Assert.Null(TreeRewriter.ResolveNode(new gk(null, owner, new c(null, owner))));
        Assert.Null(TreeRewriter.ResolveNode(Leaf()));

        cg inBranch = new cg(null, owner);
        SyntaxNode group = TreeRewriter.ResolveNode(new hg(null, owner, new Candidate(0, ConstantKind.Number, null, owner), new gk(null, owner, inBranch), new c(null, owner)));
        Assert.Equal(new SyntaxNode[] { inBranch }, new List<SyntaxNode>(Assert.IsType<ChildListRenderer>(group).EnumerateChildren()));
        Assert.Null(TreeRewriter.ResolveNode(new hg(null, owner, new Candidate(1, ConstantKind.Number, null, owner), new c(null, owner), null)));
        hg variable = new hg(null, owner, Leaf(), new c(null, owner), null);
        Assert.Same(variable, TreeRewriter.ResolveNode(variable));

        bs target = new bs(null, owner);
        hf mark = new hf(null, owner, target);
        Assert.Same(mark, TreeRewriter.ResolveNode(mark));
        Assert.True(target.zw);

        cg first = new cg(null, owner);
        Assert.Same(first, TreeRewriter.ResolveFirstChild(new gk(null, owner, first)));
        Assert.Null(TreeRewriter.ResolveFirstChild(new gk(null, owner, null)));
    }
}
