internal sealed class LeafNode : b {

	public LeafNode(ParentScope2 scope, Owner owner) : base(scope, owner) {
	}

	public override b Clone() {
		// A null parent scope stays null in the copy, so bqe is skipped.
		return new LeafNode(bfg() == null ? null : bfg().bqe(), bfh());
	}

	public override string Format(DisplayContext context) {
		return StringResources.oy(-1466196612);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override bool IsLeaf() {
		return true;
	}
}
