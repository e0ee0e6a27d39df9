internal sealed class ConcreteNode : b
{
public ConcreteNode(ParentScope2 scope, Owner owner)

: base(scope, owner)

{

}

public override b Clone()

{

// A null parent scope stays null.
return new ConcreteNode(bfg() == null ? null : bfg().bqe(), bfh());

}

public override string Format(DisplayContext context)

{

return StringResources.oy(-1466198580);

}

internal override void AttachToAncestor()
{
Resolver resolver = null;
SymbolNode node = bfh().ResolveStack().Peek();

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
