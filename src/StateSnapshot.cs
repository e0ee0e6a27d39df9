/// <summary>
/// A data-free syntax node: Clone rebuilds it from its context and owner, and Format ignores its
/// display context.
/// </summary>
internal sealed class StateSnapshot : NodeBase
{
    public StateSnapshot(ParentScope2 parentScope, Owner owner) :
        base(parentScope, owner)
    {
    }

    public override SyntaxNode Clone()
    {
        return new StateSnapshot(GetContext(), GetOwner());
    }

    public override string Format(DisplayContext context)
    {
        return StringResources.oy(-1466198742);
    }
}
