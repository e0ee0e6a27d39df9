internal sealed class ConcreteNode : Node2
{
public ConcreteNode(ParentScope2 scope, Owner owner)

: base(scope, owner)

{

}

public override Node2 Clone()

{

// A null parent scope stays null.
return new ConcreteNode(GetParentScope() == null ? null : GetParentScope().CloneScope(), GetOwner());

}

public override string Describe(DisplayContext context)

{

return StringResources.GetString(-1466198580);

}

internal override void AttachToAncestor()
{
Resolver resolver = null;
SymbolNode node = GetScopeStack().Peek();

// Only the nearest Resolver at or above the top scope registers this node.
do

{
resolver = node as Resolver;

if (resolver != null)
{
break;
}

node = node.GetParent();
} while (node != null);

if (resolver != null)
{
resolver.Register(this);
}
}
}
