/*
 * Tests name lookup in the root SymbolScope, the wrapping that a FieldResolver nested under it
 * does, and how a ConcreteNode chooses the Resolver to register with, starting from the owner's
 * resolve stack.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using Xunit;

public class ScopeTests
{
    private static Owner NewOwner()
    {
        return new Owner(new Settings(0, false, false, false));
    }

    [Fact]
    public void SymbolScopeLooksUpMembersTablesThenExtraNames()
    {
        SymbolScope scope = NewOwner().GetRootTable();
        foreach (int id in new[] { -1466181721, -1466202498, -1466202255, -1466197941 })
        {
            Assert.NotNull(scope[StringResources.oy(id)]);
            // Each predefined name yields the same symbol on every lookup.
            Assert.Same(scope[StringResources.oy(id)], scope[StringResources.oy(id)]);
        }

        // A symbol added to the scope takes precedence over the predefined one of the same name.
        Symbol own = scope.AddSymbol(new FieldSymbol(StringResources.oy(-1466181721), null, FieldAttributes.Public));
        Assert.Same(own, scope[StringResources.oy(-1466181721)]);

        Assert.Null(scope["Foo"]);
        // Extra names are trimmed, so " Foo " is found as "Foo". They match case-sensitively and
        // give a new symbol on each lookup, and an empty or null list removes them.
        scope.SetExtraNames(new ReadOnlyCollection<string>(new[] { " Foo " }));
        Assert.Equal("Foo", scope["Foo"].GetName());
        Assert.NotSame(scope["Foo"], scope["Foo"]);
        Assert.Null(scope["foo"]);
        scope.SetExtraNames(new ReadOnlyCollection<string>(new string[0]));
        Assert.Null(scope["Foo"]);
        scope.SetExtraNames(null);
        Assert.Null(scope["Foo"]);
    }

    [Fact]
    public void FieldResolverWrapsOuterAndUnknownNames()
    {
        Owner owner = NewOwner();
        SymbolScope global = owner.GetRootTable();
        FieldResolver resolver = new FieldResolver(global, new ParentScope2(owner), owner);
        string outer = StringResources.oy(-1466181721);

        Symbol wrapper = resolver.ResolveByName(outer);
        Assert.IsType<FieldSymbol2>(wrapper);
        Assert.Equal(outer, wrapper.GetName());
        // The wrapper for an outer name is kept, so a second lookup returns the same object.
        Assert.Same(wrapper, resolver.ResolveByName(outer));

        Symbol unknown = resolver.ResolveByName("unknown");
        Assert.IsType<FieldSymbol2>(unknown);
        // An unknown name is wrapped too, and the global scope gains a FieldSymbol for it marked
        // RTSpecialName.
        Assert.Equal(FieldAttributes.RTSpecialName, Assert.IsType<FieldSymbol>(global["unknown"]).GetAttributes());

        // Visiting from the root clears the resolver's own wrappers but keeps the global entry,
        // and the resolve stack is empty afterwards.
        global.Visit();
        Assert.Null(resolver[outer]);
        Assert.Null(resolver["unknown"]);
        Assert.NotNull(global["unknown"]);
        Assert.Empty(owner.ResolveStack());
    }

    [Fact]
    public void ConcreteNodeRegistersWithTheNearestResolver()
    {
        Owner owner = NewOwner();
        ParentScope2 context = new ParentScope2(owner);
        Resolver outer = new Resolver(owner.GetRootTable(), context, owner);
        Resolver nearest = new Resolver(outer, context, owner);
        ConcreteNode node = new ConcreteNode(context, owner);

        // With a table under nearest on top of the stack, only nearest records the node; the outer
        // resolver above it does not.
        owner.ResolveStack().Push(new SymbolTable(nearest, context, owner));
        node.AttachToAncestor();
        Assert.Same(node, Assert.Single(nearest.GetNodes()));
        Assert.Empty(outer.GetNodes());

        // When the pushed table sits directly under the root, nothing more is recorded anywhere.
        owner.ResolveStack().Push(new SymbolTable(owner.GetRootTable(), context, owner));
        node.AttachToAncestor();
        Assert.Single(nearest.GetNodes());
        Assert.Empty(outer.GetNodes());
    }
}
