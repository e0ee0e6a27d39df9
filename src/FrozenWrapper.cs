internal sealed class FrozenWrapper : TypeSymbol
{
    public FrozenWrapper(Symbol target)
        : base(target)
    {
        // Both flags are set at construction; ResetTarget clears only the target.
        this.aby(true);
        this.acc(true);
    }

    public void ResetTarget()
    {
        base.aby(null);
    }
}
