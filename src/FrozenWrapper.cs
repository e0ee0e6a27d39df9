/// <summary>
/// Wraps another symbol as a TypeSymbol that is marked frozen and fixed at construction;
/// ResetTarget sets its target to null.
/// </summary>
internal sealed class FrozenWrapper : TypeSymbol
{
    public FrozenWrapper(Symbol target)
        : base(target)
    {
        this.SetFrozen(true);
        this.SetFixed(true);
    }

    public void ResetTarget()
    {
        base.SetTarget(null);
    }
}
