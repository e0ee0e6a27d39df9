using System.Collections.Generic;
using Xunit;

public class TreeRewriterTests
{
    private readonly Owner owner = new Owner(new Settings(0, false, false, false));

    private fz Block(params b[] children)
    {
        fz block = new fz(null, owner);
        foreach (b child in children)
        {
            block.akf(child);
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
        et constant = new et(null, owner, new Candidate(1, es.Number, null, owner), yes, Leaf());
        et variable = new et(null, owner, Leaf(), Leaf(), Leaf());
        fz block = Block(resolved, unresolved, constant, variable);

        TreeRewriter.ResolveHsNode(resolved);
        TreeRewriter.ResolveHsNode(unresolved);
        TreeRewriter.ResolveEtNode(constant);
        TreeRewriter.ResolveEtNode(variable);

        Assert.Equal(new b[] { operand, unresolved, yes, variable }, new List<b>(block.EnumerateChildren()));
        Assert.Same(block, operand.jg());
    }

    [Fact]
    public void RemovesDbNodes()
    {
        LeafNode kept = Leaf();
        fz block = Block(new db(null, owner), kept);
        TreeRewriter.RemoveDbNode((db)block.avf(0));
        Assert.Equal(new b[] { kept }, new List<b>(block.EnumerateChildren()));
    }

    [Fact]
    public void ProcessNodeExtractsDeclarationsAndDropsAaItems()
    {
        LeafNode value = Leaf();
        LeafNode declaration = Leaf();
        dr declarations = new dr(null, owner);
        fm extracting = new fm(null, owner, value, declaration);
        declarations.akf(extracting);
        hg branch = new hg(null, owner, Leaf(), declarations, null);
        fz block = Block(branch);

        TreeRewriter.ProcessNode(extracting);
        Assert.Same(value, new List<b>(declarations.EnumerateChildren())[0]);
        ChildListRenderer group = Assert.IsType<ChildListRenderer>(block.avf(0));
        Assert.Equal(new b[] { declaration, branch }, new List<b>(group.EnumerateChildren()));

        // Straight in a block, the declaration is grouped with the value that replaced fm.
        LeafNode replaced = Leaf();
        LeafNode direct = Leaf();
        fz plain = Block(new fm(null, owner, replaced, direct));
        TreeRewriter.ProcessNode(plain.avf(0));
        Assert.Equal(new b[] { direct, replaced }, new List<b>(Assert.IsType<ChildListRenderer>(plain.avf(0)).EnumerateChildren()));

        l list = new l(null, owner);
        aa item = new aa(null, owner);
        list.akf(item);
        TreeRewriter.ProcessNode(item);
        Assert.Equal(0, list.akf());
    }

    [Fact]
    public void ResolveKeepsOnlyWhatMatters()
    {
        foreach (c kept in new c[] { new cg(null, owner), new hb(null, owner), new fv(null, owner) })
        {
            Assert.Same(kept, TreeRewriter.ResolveNode(new gk(null, owner, new gk(null, owner, kept))));
            Assert.Null(kept.jg());
        }
        Assert.Null(TreeRewriter.ResolveNode(new gk(null, owner, new c(null, owner))));
        Assert.Null(TreeRewriter.ResolveNode(Leaf()));

        cg inBranch = new cg(null, owner);
        b group = TreeRewriter.ResolveNode(new hg(null, owner, new Candidate(0, es.Number, null, owner), new gk(null, owner, inBranch), new c(null, owner)));
        Assert.Equal(new b[] { inBranch }, new List<b>(Assert.IsType<ChildListRenderer>(group).EnumerateChildren()));
        Assert.Null(TreeRewriter.ResolveNode(new hg(null, owner, new Candidate(1, es.Number, null, owner), new c(null, owner), null)));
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
