internal sealed class FieldResolver : SymbolTable {
    public FieldResolver(SymbolNode parent, ParentScope2 context, Owner owner) : base(parent, context, owner) {
    }
    public override Symbol ResolveByName(string name) {
        Symbol symbol = base.ResolveByName(name);
        if (symbol != null) {
            // A name found only in an enclosing scope gets a wrapper added to this table, so
            // the indexer will return it on later lookups.
            if (this[name] == null) {
                symbol = Register(symbol);
            }
        } else {
            // An unresolved name becomes an RTSpecialName field in the root table, then gets a
            // local wrapper like any outer name.
            Symbol created = GetParentScope().GetRootTable().AddSymbol(new FieldSymbol(name, null, System.Reflection.FieldAttributes.RTSpecialName));
            symbol = Register(created);
        }
        return symbol;
    }
    public override Symbol Register(Symbol source) {
        Symbol wrapper = CreateWrapper(source);
        AddSymbol(wrapper);
        return wrapper;
    }
    public override Symbol CreateWrapper(Symbol source) {
        return new FieldSymbol2(source);
    }
    public override Symbol CreateSymbol(string name, object value, System.Reflection.FieldAttributes attributes) {
        return new FieldSymbol2(name, attributes);
    }
}
