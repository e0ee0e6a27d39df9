using System;
using System.Collections.Generic;
using System.Text;

internal sealed class ParenthesizedPair : b
{
    private b m_left;
    private fz m_right;

    public ParenthesizedPair(ParentScope2 context, Owner owner, b left, b right)
        : base(context, owner)
    {
        // The body goes through bfj before it is stored, so any node passed in ends up held as an
        // fz.
        SetLeft(left);
        SetRight(bfj(right));

        if (GetLeft() != null)
        {
            // Both children are pointed back at this node, so a later ReplaceChild on the parent
            // reaches them.
            GetLeft().jg(this);
        }

        if (GetRight() != null)
        {
            GetRight().jg(this);
        }
    }

    public b GetLeft()
    {
        return m_left;
    }

    private void SetLeft(b value)
    {
        m_left = value;
    }

    public fz GetRight()
    {
        return m_right;
    }

    private void SetRight(fz value)
    {
        m_right = value;
    }

    public override b Clone()
    {
        return new ParenthesizedPair(null == bfg() ? null : bfg().bqe(), bfh(), null == GetLeft() ? null : GetLeft().Clone(), null == GetRight() ? null : GetRight().Clone());
    }

    internal override void Simplify()
    {
        // An empty body is dropped only when the loop-body setting is on; a body emptied by
        // base.Simplify is dropped afterwards regardless.
        if (bfh().brv().rs() && bfh().brv().bhi(bk.DropEmptyLoopBody) && null != GetRight() && GetRight().jj())
        {
            SetRight(null);
        }

        base.Simplify();

        if (null != GetRight() && 0 == GetRight().akf())
        {
            SetRight(null);
        }
    }

    public override IEnumerable<b> EnumerateChildren()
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

    public override bool ReplaceChild(b from, b to)
    {
        // The left slot stores the node unwrapped, while the right slot is wrapped through bfj,
        // matching the constructor.
        if (GetLeft() == from)
        {
            SetLeft(to);

            if (to != null)
            {
                to.jg(this);
            }

            return true;
        }

        if (GetRight() == from)
        {
            SetRight(bfj(to));

            if (GetRight() != null)
            {
                GetRight().jg(this);
            }

            return true;
        }

        return false;
    }

    internal override bool IsNoLeftConcat()
    {
        return null == GetRight() || GetRight().IsNoLeftConcat();
    }

    internal override bool CanSkip()
    {
        // A missing body counts as skippable, so a loop with no body defers to no child here.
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
        // GetLeft is dereferenced with no null check, so printing needs a condition to be present.
        sb.Append(GetLeft().__n96182f230e0846afdc7ecffd());
        sb.Append(')');

        string stringRight = (null == GetRight()) ? string.Empty : GetRight().__n96182f230e0846afdc7ecffd();
        sb.Append(stringRight);

        return sb.ToString();
    }

    public override void Expand()
    {
        base.Expand();

        // Rewriting only happens when the condition is a Candidate; any other condition leaves the
        // loop untouched.
        if (bfh().brv().rd() && bfh().brv().bhi(bk.RewriteConstantLoops))
        {
            Candidate condition = GetLeft() as Candidate;

            if (condition != null)
            {
                try
                {
                    // A condition that always holds turns the loop into a w node, and one that
                    // never holds is replaced by a numeric zero.
                    bool alwaysTrue = condition.ary();

                    if (alwaysTrue)
                    {
                        b initializer = null;

                        if (bfh().brv().bhi(bk.MergeLoopInitializer))
                        {
                            fz parent = jg() as fz;

                            if (parent != null)
                            {
                                int index = parent.avf(this);

                                if (index > 0)
                                {
                                    // Only a dr right before this loop in the same parent is moved
                                    // in as the initializer; at index 0 none is taken.
                                    dr previous = parent.avf(index - 1) as dr;

                                    if (previous != null)
                                    {
                                        initializer = previous;
                                        parent.ReplaceChild(previous, null);
                                    }
                                }
                            }
                        }

                        w replacement = new w(bfg(), bfh(), initializer, null, null, GetRight());
                        jg().ReplaceChild(this, replacement);
                    }
                    else if (condition.arw())
                    {
                        SetLeft(new Candidate(0, es.Number, null, bfh()));
                    }
                }
                catch (InvalidCastException)
                {
                }
            }
        }
    }
}
