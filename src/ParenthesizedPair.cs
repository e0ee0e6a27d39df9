/*
 * Models a node with a condition on the left and a block body on the right, formatted as a prefix,
 * the condition, a closing parenthesis and then the body. Simplify can remove the body, and the
 * delegating queries treat a missing body as skippable. When the owner's settings allow
 * constant-loop rewriting, Expand replaces the whole node with a LoopNode if the condition always
 * holds, possibly taking a preceding declaration list as its initializer, or replaces the
 * condition with zero if it never holds.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed class ParenthesizedPair : SyntaxNode
{
    private SyntaxNode m_left;
    private BlockNode m_right;

    public ParenthesizedPair(ParentScope2 context, Owner owner, SyntaxNode left, SyntaxNode right)
        : base(context, owner)
    {
        // The body goes through WrapInBlock before it is stored, so any node passed in ends up held as a
        // BlockNode.
        SetLeft(left);
        SetRight(WrapInBlock(right));

        if (GetLeft() != null)
        {
            GetLeft().SetParent(this);
        }

        if (GetRight() != null)
        {
            GetRight().SetParent(this);
        }
    }

    public SyntaxNode GetLeft()
    {
        return m_left;
    }

    private void SetLeft(SyntaxNode value)
    {
        m_left = value;
    }

    public BlockNode GetRight()
    {
        return m_right;
    }

    private void SetRight(BlockNode value)
    {
        m_right = value;
    }

    public override SyntaxNode Clone()
    {
        return new ParenthesizedPair(null == GetContext() ? null : GetContext().Copy(), GetOwner(), null == GetLeft() ? null : GetLeft().Clone(), null == GetRight() ? null : GetRight().Clone());
    }

    internal override void Simplify()
    {
        // Before the children simplify, a body that reports IsEmpty is removed only when code
        // removal and the DropEmptyLoopBody flag are both on; after base.Simplify a body left with
        // no children is removed regardless of settings.
        if (GetOwner().GetSettings().GetRemoveCode() && GetOwner().GetSettings().IsAllowed(RewriteFlags.DropEmptyLoopBody) && null != GetRight() && GetRight().IsEmpty())
        {
            SetRight(null);
        }

        base.Simplify();

        if (null != GetRight() && 0 == GetRight().ChildCount())
        {
            SetRight(null);
        }
    }

    public override IEnumerable<SyntaxNode> EnumerateChildren()
    {
        if (null != GetLeft())
        {
            yield return GetLeft();
        }

        if (null != GetRight())
        {
            yield return GetRight();
        }
    }

    public override bool ReplaceChild(SyntaxNode from, SyntaxNode to)
    {
        // The left slot stores the node unwrapped, while the right slot is wrapped through WrapInBlock,
        // matching the constructor.
        if (GetLeft() == from)
        {
            // A null replacement on the left simply empties the slot, and no parent is set.
            SetLeft(to);

            if (to != null)
            {
                to.SetParent(this);
            }

            return true;
        }

        if (GetRight() == from)
        {
            SetRight(WrapInBlock(to));

            if (GetRight() != null)
            {
                GetRight().SetParent(this);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// With no body, IsNoLeftConcat and CanSkip both return true, while Matches returns false.
    /// </summary>
    internal override bool IsNoLeftConcat()
    {
        return null == GetRight() || GetRight().IsNoLeftConcat();
    }

    internal override bool CanSkip()
    {
        return null == GetRight() || GetRight().CanSkip();
    }

    internal override bool Matches(ar variable)
    {
        return null != GetRight() && GetRight().Matches(variable);
    }

    public override string Format(DisplayContext mode)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(StringResources.oy(-1466198631));
        sb.Append(GetLeft().FormatStatement());
        sb.Append(')');

        // A missing body adds nothing, so the output ends at the closing parenthesis.
        string stringRight = (null == GetRight()) ? string.Empty : GetRight().FormatStatement();
        sb.Append(stringRight);

        return sb.ToString();
    }

    public override void Expand()
    {
        base.Expand();

        if (GetOwner().GetSettings().GetRewriteCode() && GetOwner().GetSettings().IsAllowed(RewriteFlags.RewriteConstantLoops))
        {
            // Only a Candidate condition can be rewritten; any other condition node leaves the
            // loop as it is.
            Candidate condition = GetLeft() as Candidate;

            if (condition != null)
            {
                try
                {
                    // A condition that always holds turns the loop into a LoopNode, and one that
                    // never holds is replaced by a numeric zero.
                    if (condition.IsAlwaysTrue())
                    {
                        SyntaxNode initializer = null;

                        if (GetOwner().GetSettings().IsAllowed(RewriteFlags.MergeLoopInitializer))
                        {
                            BlockNode parent = GetParent() as BlockNode;

                            if (parent != null)
                            {
                                int index = parent.IndexOf(this);

                                if (index > 0)
                                {
                                    // Only a DeclarationList right before this loop in the same parent is moved
                                    // in as the initializer; at index 0 none is taken.
                                    DeclarationList previous = parent.GetChild(index - 1) as DeclarationList;

                                    if (previous != null)
                                    {
                                        initializer = previous;
                                        // The declaration list is taken out of the parent through
                                        // ReplaceChild with null before the new LoopNode receives
                                        // it as its initializer.
                                        parent.ReplaceChild(previous, null);
                                    }
                                }
                            }
                        }

                        // The new LoopNode gets this node's context, owner and body, with null in
                        // its second and third slots; ReplaceChild on the parent then puts it in
                        // this node's place.
                        LoopNode replacement = new LoopNode(GetContext(), GetOwner(), initializer, null, null, GetRight());
                        GetParent().ReplaceChild(this, replacement);
                    }
                    else if (condition.IsAlwaysFalse())
                    {
                        // The condition becomes a numeric zero Candidate, and the body stays in
                        // place.
                        SetLeft(new Candidate(0, ConstantKind.Number, null, GetOwner()));
                    }
                }
                catch (InvalidCastException)
                {
                }
            }
        }
    }
}
