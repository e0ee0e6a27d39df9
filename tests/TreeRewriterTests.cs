/*
 * Tests static TreeRewriter methods that rewrite a syntax tree in place. They replace wrapper and
 * conditional nodes with what they resolve to, remove statements, move declarations out of values
 * and drop items from lists. Each test builds children under a container with AddChild, calls one
 * method, and then compares the parent's children or the returned node. All nodes share one Owner.
 */
using System.Collections.Generic;
using Xunit;

public class TreeRewriterTests
{
    private readonly Owner owner = new Owner(new Settings(0, false, false, false));

    /// <summary>
    /// Children are appended in argument order, and the sequence assertions below depend on that
    /// order.
    /// </summary>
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
    public void ResolvesOperandNodesAndConditionalExpressionsInPlace()
    {
        LeafNode operand = Leaf();
        OperandNode resolved = new OperandNode(null, owner, operand);
        OperandNode unresolved = new OperandNode(null, owner, null);
        LeafNode yes = Leaf();
        // The Candidate with value 1 is a constant condition, so this expression can resolve to
        // one branch; the one built on a Leaf condition cannot.
        ConditionalExpression constant = new ConditionalExpression(null, owner, new Candidate(1, ConstantKind.Number, null, owner), yes, Leaf());
        ConditionalExpression variable = new ConditionalExpression(null, owner, Leaf(), Leaf(), Leaf());
        BlockNode block = Block(resolved, unresolved, constant, variable);

        // Each resolve call replaces the node inside its parent rather than returning a new tree,
        // so the assertions read the block afterwards.
        TreeRewriter.ResolveOperandNode(resolved);
        TreeRewriter.ResolveOperandNode(unresolved);
        TreeRewriter.ResolveConditionalExpression(constant);
        TreeRewriter.ResolveConditionalExpression(variable);

        // Replacements keep their slots: operand takes index 0 and yes takes index 2. The
        // OperandNode with a null operand and the conditional with a variable condition stay as
        // they were.
        Assert.Equal(new SyntaxNode[] { operand, unresolved, yes, variable }, new List<SyntaxNode>(block.EnumerateChildren()));
        // The node moved in is re-parented to the block.
        Assert.Same(block, operand.GetParent());
    }

    [Fact]
    public void RemovesRemovedStatements()
    {
        LeafNode kept = Leaf();
        BlockNode block = Block(new RemovedStatement(null, owner), kept);
        // The RemovedStatement is taken out of its parent, and the following child moves up to
        // index 0.
        TreeRewriter.RemoveStatement((RemovedStatement)block.GetChild(0));
        Assert.Equal(new SyntaxNode[] { kept }, new List<SyntaxNode>(block.EnumerateChildren()));
    }

    [Fact]
    public void ProcessNodeExtractsDeclarationsAndDropsItems()
    {
        LeafNode value = Leaf();
        LeafNode declaration = Leaf();
        DeclarationList declarations = new DeclarationList(null, owner);
        ValueWithDeclaration extracting = new ValueWithDeclaration(null, owner, value, declaration);
        declarations.AddChild(extracting);
        ConditionalStatement branch = new ConditionalStatement(null, owner, Leaf(), declarations, null);
        BlockNode block = Block(branch);

        // The value takes the place of the ValueWithDeclaration inside the list. The declaration
        // is lifted out beside the enclosing statement, and the two are wrapped in a
        // ChildListRenderer that takes branch's slot in the block.
        TreeRewriter.ProcessNode(extracting);
        Assert.Same(value, new List<SyntaxNode>(declarations.EnumerateChildren())[0]);
        ChildListRenderer group = Assert.IsType<ChildListRenderer>(block.GetChild(0));
        Assert.Equal(new SyntaxNode[] { declaration, branch }, new List<SyntaxNode>(group.EnumerateChildren()));

        // Straight in a block, the declaration is grouped with the value that replaced the ValueWithDeclaration.
        LeafNode replaced = Leaf();
        LeafNode direct = Leaf();
        BlockNode plain = Block(new ValueWithDeclaration(null, owner, replaced, direct));
        TreeRewriter.ProcessNode(plain.GetChild(0));
        // The declaration still comes before the value, the same order as declaration before
        // branch above.
        Assert.Equal(new SyntaxNode[] { direct, replaced }, new List<SyntaxNode>(Assert.IsType<ChildListRenderer>(plain.GetChild(0)).EnumerateChildren()));

        ItemList list = new ItemList(null, owner);
        DroppedItem item = new DroppedItem(null, owner);
        list.AddChild(item);
        // A DroppedItem is removed outright, leaving the list with zero children.
        TreeRewriter.ProcessNode(item);
        Assert.Equal(0, list.ChildCount());
    }

    [Fact]
    public void ResolveKeepsOnlyWhatMatters()
    {
        // Each kept statement is returned itself through two layers of StatementWrapper, and it
        // comes back detached, with a null parent.
        foreach (PlainStatement kept in new PlainStatement[] { new cg(null, owner), new hb(null, owner), new fv(null, owner) })
        {
            Assert.Same(kept, TreeRewriter.ResolveNode(new StatementWrapper(null, owner, new StatementWrapper(null, owner, kept))));
            Assert.Null(kept.GetParent());
        }
        // A wrapper around a plain PlainStatement resolves to null, as does a leaf that is no
        // statement at all.
        Assert.Null(TreeRewriter.ResolveNode(new StatementWrapper(null, owner, new PlainStatement(null, owner))));
        Assert.Null(TreeRewriter.ResolveNode(Leaf()));

        cg inBranch = new cg(null, owner);
        SyntaxNode group = TreeRewriter.ResolveNode(new ConditionalStatement(null, owner, new Candidate(0, ConstantKind.Number, null, owner), new StatementWrapper(null, owner, inBranch), new PlainStatement(null, owner)));
        // The result holds only inBranch, unwrapped from its StatementWrapper; the PlainStatement
        // branch adds nothing. In the next case no branch yields anything, so the whole statement
        // resolves to null.
        Assert.Equal(new SyntaxNode[] { inBranch }, new List<SyntaxNode>(Assert.IsType<ChildListRenderer>(group).EnumerateChildren()));
        Assert.Null(TreeRewriter.ResolveNode(new ConditionalStatement(null, owner, new Candidate(1, ConstantKind.Number, null, owner), new PlainStatement(null, owner), null)));
        ConditionalStatement variable = new ConditionalStatement(null, owner, Leaf(), new PlainStatement(null, owner), null);
        // A condition that is not constant leaves the statement returned unchanged.
        Assert.Same(variable, TreeRewriter.ResolveNode(variable));

        MarkableNode target = new MarkableNode(null, owner);
        TargetingStatement mark = new TargetingStatement(null, owner, target);
        // A TargetingStatement is returned as it is, and resolving it sets Marked on its target.
        Assert.Same(mark, TreeRewriter.ResolveNode(mark));
        Assert.True(target.Marked);

        cg first = new cg(null, owner);
        // ResolveFirstChild unwraps one wrapper; a wrapper with no child gives null.
        Assert.Same(first, TreeRewriter.ResolveFirstChild(new StatementWrapper(null, owner, first)));
        Assert.Null(TreeRewriter.ResolveFirstChild(new StatementWrapper(null, owner, null)));
    }
}
