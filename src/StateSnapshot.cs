internal sealed class StateSnapshot : NodeBase
{
    public StateSnapshot(ParentScope2 parentScope, Owner owner) :
        base(parentScope, owner)
    {
    }

    public override Node2 Clone()
    {
        // The copy reuses this node's parent scope and owner.
        return new StateSnapshot(GetParentScope(), GetOwner());
    }

    public override string GetText(DisplayContext context)
    {
        // Text is fixed; context is unused.
        return StringResources.GetString(-1466198742);
    }
}
