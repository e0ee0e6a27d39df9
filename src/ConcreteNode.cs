/// <summary>
/// A syntax node that registers itself with the nearest Resolver, searching upward through parents
/// from the top of its owner's resolve stack. Clones copy the context when one exists and share the
/// owner.
/// </summary>
internal sealed class ConcreteNode : SyntaxNode
{
public ConcreteNode(ParentScope2 scope, Owner owner)

: base(scope, owner)

{

}

public override SyntaxNode Clone()

{

return new ConcreteNode(GetContext() == null ? null : GetContext().Copy(), GetOwner());

}

public override string Format(DisplayContext context)

{

return StringResources.oy(-1466198580);

}

internal override void AttachToAncestor()
{
Resolver resolver = null;
SymbolNode node = GetOwner().ResolveStack().Peek();

do

{
resolver = node as Resolver;

if (resolver != null)
{
break;
}

node = node.GetParent();
} while (node != null);

// If no Resolver is found among the ancestors, the node is left unregistered.
if (resolver != null)
{
resolver.Register(this);
}
}
}
