/// <summary>
/// Abstract base for syntax nodes that report they are not containers, passing scope and owner
/// straight through to SyntaxNode.
/// </summary>
internal abstract class NodeBase : SyntaxNode
{
#region Constructors

protected NodeBase(ParentScope2 scope, Owner owner)
: base(scope, owner)
{
}

#endregion

#region Methods

[System.Runtime.CompilerServices.SpecialName]
internal override bool IsContainer()
{
    return false;
}

#endregion
}
