using System;

internal static class TreeRewriter
{
    /// <summary>
    /// Replaces the node in its parent only when ResolveOperand returns a different object.
    /// </summary>
    public static void ResolveOperandNode(OperandNode node)
    {
        SyntaxNode resolved = node.ResolveOperand();
        if (resolved != node)
        {
            node.GetParent().ReplaceChild(node, resolved);
        }
    }
    public static void ResolveConditionalExpression(ConditionalExpression node)
    {
        SyntaxNode resolved = node.ResolveBranch();
        if (resolved != node)
        {
            node.GetParent().ReplaceChild(node, resolved);
        }
    }
    /// <summary>
    /// Calls this node's own method first, then hands the parent a null replacement.
    /// </summary>
    public static void RemoveStatement(RemovedStatement node)
    {
        node.Release();
        node.GetParent().ReplaceChild(node, null);
    }
    public static void ProcessNode(SyntaxNode node)
    {
        if (node is ValueWithDeclaration)
        {
            ValueWithDeclaration valueNode = (ValueWithDeclaration)node;
            SyntaxNode extracted;
            // Extract can return both a replacement and an extracted node; the replacement is swapped
            // in before the extracted node is grouped with it, as the node now in the tree.
            SyntaxNode replacement = valueNode.Extract(out extracted);
            if (replacement != valueNode)
            {
                valueNode.GetParent().ReplaceChild(valueNode, replacement);
            }
            if (extracted != null)
            {
                InsertGroup(null == replacement ? valueNode : replacement, extracted);
            }
        }
        else if (node is DroppedItem)
        {
            DroppedItem item = (DroppedItem)node;
            ItemList parent = (ItemList)item.GetParent();
            parent.RemoveItem(item);
        }
    }
    /// <summary>
    /// Climbs past ConditionalStatement, j and DeclarationList ancestors, then puts a new ChildListRenderer holding item followed by the climbed
    /// node into that node's place. With no other ancestor, nothing is inserted.
    /// </summary>
    private static void InsertGroup(SyntaxNode node, SyntaxNode item)
    {
        SyntaxNode parent = node.GetParent();
        while (parent != null)
        {
            if (parent is ConditionalStatement || parent is j || parent is DeclarationList)
            {
                node = parent;
                parent = parent.GetParent();
            }
            else
            {
                // The group takes its two constructor values from item.
                ChildListRenderer group = new ChildListRenderer(item.GetContext(), item.GetOwner());
                group.AddChild(item);
                group.AddChild(node);
                parent.ReplaceChild(node, group);
                break;
            }
        }
    }
    public static SyntaxNode ResolveNode(SyntaxNode node)
    {
        return Resolve(ref node);
    }
    public static SyntaxNode ResolveFirstChild(StatementWrapper node)
    {
        SyntaxNode first = null;
        // Takes only the first child; with no children, Resolve receives null and returns null.
        foreach (SyntaxNode child in node.EnumerateChildren())
        {
            first = child;
            break;
        }
        return Resolve(ref first);
    }
    /// <summary>
    /// Walks a chain of StatementWrapper nodes. It returns a node to keep, or null after calling the node's own
    /// method in the branches that do so.
    /// </summary>
    private static SyntaxNode Resolve(ref SyntaxNode node)
    {
        SyntaxNode result = null;
        while (node != null)
        {
            if (node is StatementWrapper)
            {
                StatementWrapper wrapper = (StatementWrapper)node;
                wrapper.DetachStatement();
                node = wrapper.GetStatement();
            }
            else if (node is PlainStatement)
            {
                Type t = node.GetType();
                // Exact type match, so subclasses of cg, hb and fv do not count.
                if (t == typeof(cg) || t == typeof(hb) || t == typeof(fv))
                {
                    result = node;
                    break;
                }
                node.Release();
                break;
            }
            else if (node is ConditionalStatement)
            {
                ConditionalStatement conditional = (ConditionalStatement)node;
                if (conditional.HasNonConstantCondition())
                {
                    result = conditional;
                    break;
                }
                // Both branches are resolved separately; a ChildListRenderer is returned only if at least one of
                // them yields a node.
                SyntaxNode branch = conditional.GetYes();
                SyntaxNode first = Resolve(ref branch);
                branch = conditional.GetNo();
                SyntaxNode second = Resolve(ref branch);
                ChildListRenderer group = new ChildListRenderer(conditional.GetContext(), conditional.GetOwner());
                if (first != null)
                {
                    group.AddChild(first);
                }
                if (second != null)
                {
                    group.AddChild(second);
                }
                if (group.ChildCount() > 0)
                {
                    result = group;
                    break;
                }
                break;
            }
            else if (node is TargetingStatement)
            {
                TargetingStatement targeting = (TargetingStatement)node;
                if (targeting.GetTarget() is MarkableNode)
                {
                    MarkableNode target = (MarkableNode)targeting.GetTarget();
                    // The flag is set on the MarkableNode target as a side effect, and the TargetingStatement node itself is
                    // kept.
                    target.Marked = true;
                }
                result = node;
                break;
            }
            else
            {
                node.Release();
                break;
            }
        }
        return result;
    }
}
