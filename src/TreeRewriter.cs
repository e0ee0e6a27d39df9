using System;

internal static class TreeRewriter
{
    /// <summary>
    /// Replaces the node in its parent only when bru returns a different object.
    /// </summary>
    public static void ResolveHsNode(hs node)
    {
        b resolved = node.bru();
        if ((object)resolved != (object)node)
        {
            node.jg().ReplaceChild((b)node, resolved);
        }
    }
    public static void ResolveEtNode(et node)
    {
        b resolved = node.aql();
        if ((object)resolved != (object)node)
        {
            node.jg().ReplaceChild((b)node, resolved);
        }
    }
    /// <summary>
    /// Calls this node's own method first, then hands the parent a null replacement.
    /// </summary>
    public static void RemoveDbNode(db node)
    {
        node.__n1091f1f76c39ca4dd7475809();
        node.jg().ReplaceChild((b)node, (b)null);
    }
    public static void ProcessNode(b node)
    {
        if (node is fm)
        {
            fm fmNode = (fm)node;
            b extracted;
            // atr can return both a replacement and an extracted node; the replacement is swapped
            // in before the extracted node is grouped with it, as the node now in the tree.
            b replacement = fmNode.atr(out extracted);
            if ((object)replacement != (object)fmNode)
            {
                fmNode.jg().ReplaceChild((b)fmNode, replacement);
            }
            if (extracted != null)
            {
                InsertGroup(null == replacement ? (b)fmNode : replacement, extracted);
            }
        }
        else if (node is aa)
        {
            aa aaNode = (aa)node;
            l parent = (l)aaNode.jg();
            parent.lo((fb)aaNode);
        }
    }
    /// <summary>
    /// Climbs past hg, j and dr ancestors, then puts a new ChildListRenderer holding item followed by the climbed
    /// node into that node's place. With no other ancestor, nothing is inserted.
    /// </summary>
    private static void InsertGroup(b node, b item)
    {
        b parent = node.jg();
        while (parent != null)
        {
            if (parent is hg || parent is j || parent is dr)
            {
                node = parent;
                parent = parent.jg();
            }
            else
            {
                // The group takes its two constructor values from item.
                ChildListRenderer group = new ChildListRenderer(item.bfg(), item.bfh());
                group.akf(item);
                group.akf(node);
                parent.ReplaceChild(node, (b)group);
                break;
            }
        }
    }
    public static b ResolveNode(b node)
    {
        b current = node;
        return Resolve(ref current);
    }
    public static b ResolveFirstChild(gk node)
    {
        b first = null;
        // Takes only the first child; with no children, Resolve receives null and returns null.
        foreach (b child in ((b)node).EnumerateChildren())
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
    private static b Resolve(ref b node)
    {
        b result = null;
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
                node.__n1091f1f76c39ca4dd7475809();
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
                b branch = hgNode.ayx();
                b first = Resolve(ref branch);
                branch = hgNode.ayy();
                b second = Resolve(ref branch);
                ChildListRenderer group = new ChildListRenderer(hgNode.bfg(), hgNode.bfh());
                if (first != null)
                {
                    group.akf(first);
                }
                if (second != null)
                {
                    group.akf(second);
                }
                if (group.akf() > 0)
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
                node.__n1091f1f76c39ca4dd7475809();
                break;
            }
        }
        return result;
    }
}
