using System;

internal static class TreeRewriter
{
    /// <summary>
    /// Replaces the node in its parent only when bru returns a different object.
    /// </summary>
    public static void ResolveHsNode(hs node)
    {
        SyntaxNode resolved = node.bru();
        if ((object)resolved != (object)node)
        {
            node.GetParent().ReplaceChild((SyntaxNode)node, resolved);
        }
    }
    public static void ResolveEtNode(et node)
    {
        SyntaxNode resolved = node.aql();
        if ((object)resolved != (object)node)
        {
            node.GetParent().ReplaceChild((SyntaxNode)node, resolved);
        }
    }
    /// <summary>
    /// Calls this node's own method first, then hands the parent a null replacement.
    /// </summary>
    public static void RemoveDbNode(db node)
    {
        node.Release();
        node.GetParent().ReplaceChild((SyntaxNode)node, (SyntaxNode)null);
    }
    public static void ProcessNode(SyntaxNode node)
    {
        if (node is fm)
        {
            fm fmNode = (fm)node;
            SyntaxNode extracted;
            // atr can return both a replacement and an extracted node; the replacement is swapped
            // in before the extracted node is grouped with it, as the node now in the tree.
            SyntaxNode replacement = fmNode.atr(out extracted);
            if ((object)replacement != (object)fmNode)
            {
                fmNode.GetParent().ReplaceChild((SyntaxNode)fmNode, replacement);
            }
            if (extracted != null)
            {
                InsertGroup(null == replacement ? (SyntaxNode)fmNode : replacement, extracted);
            }
        }
        else if (node is aa)
        {
            aa aaNode = (aa)node;
            l parent = (l)aaNode.GetParent();
            parent.lo((fb)aaNode);
        }
    }
    /// <summary>
    /// Climbs past hg, j and DeclarationList ancestors, then puts a new ChildListRenderer holding item followed by the climbed
    /// node into that node's place. With no other ancestor, nothing is inserted.
    /// </summary>
    private static void InsertGroup(SyntaxNode node, SyntaxNode item)
    {
        SyntaxNode parent = node.GetParent();
        while (parent != null)
        {
            if (parent is hg || parent is j || parent is DeclarationList)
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
                parent.ReplaceChild(node, (SyntaxNode)group);
                break;
            }
        }
    }
    public static SyntaxNode ResolveNode(SyntaxNode node)
    {
        SyntaxNode current = node;
        return Resolve(ref current);
    }
    public static SyntaxNode ResolveFirstChild(gk node)
    {
        SyntaxNode first = null;
        // Takes only the first child; with no children, Resolve receives null and returns null.
        foreach (SyntaxNode child in ((SyntaxNode)node).EnumerateChildren())
        {
            first = child;
            break;
        }
        return Resolve(ref first);
    }
    /// <summary>
    /// Walks a chain of gk nodes. It returns a node to keep, or null after calling the node's own
    /// method in the branches that do so.
    /// </summary>
    private static SyntaxNode Resolve(ref SyntaxNode node)
    {
        SyntaxNode result = null;
        while (node != null)
        {
            if (node is gk)
            {
                gk gkNode = (gk)node;
                gkNode.jn();
                node = gkNode.awj();
            }
            else if (node is c)
            {
                Type t = node.GetType();
                // Exact type match, so subclasses of cg, hb and fv do not count.
                if (t == typeof(cg) || t == typeof(hb) || t == typeof(fv))
                {
                    c cNode = (c)node;
                    result = cNode;
                    break;
                }
                node.Release();
                break;
            }
            else if (node is hg)
            {
                hg hgNode = (hg)node;
                if (hgNode.bro())
                {
                    result = hgNode;
                    break;
                }
                // Both branches are resolved separately; a ChildListRenderer is returned only if at least one of
                // them yields a node.
                SyntaxNode branch = hgNode.ayx();
                SyntaxNode first = Resolve(ref branch);
                branch = hgNode.ayy();
                SyntaxNode second = Resolve(ref branch);
                ChildListRenderer group = new ChildListRenderer(hgNode.GetContext(), hgNode.GetOwner());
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
            else if (node is hf)
            {
                hf hfNode = (hf)node;
                if (hfNode.ays() is bs)
                {
                    bs target = (bs)hfNode.ays();
                    // The flag is set on the bs target as a side effect, and the hf node itself is
                    // kept.
                    target.zw = true;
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
