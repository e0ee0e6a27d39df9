internal sealed class LeafNode : SyntaxNode {

	public LeafNode(ParentScope2 scope, Owner owner) : base(scope, owner) {
	}

	public override SyntaxNode Clone() {
		// A null parent scope stays null in the copy, so Copy is skipped.
		return new LeafNode(GetContext() == null ? null : GetContext().Copy(), GetOwner());
	}

	public override string Format(DisplayContext context) {
		return StringResources.oy(-1466196612);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal override bool IsLeaf() {
		return true;
	}
}
