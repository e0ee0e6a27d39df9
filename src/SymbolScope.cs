/*
 * Resolves names for a scope that has no parent node, checking in turn its base members, two fixed
 * name tables built once in the constructor, and an optional list of extra names. The extra names
 * are set from outside with SetExtraNames. Visit, Prepare and Finish pass each pass on to the
 * child nodes, and Visit keeps the owner's resolve stack in step with the child being visited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

internal sealed class SymbolScope : SymbolNode {
    private NameTable mPrimaryTable;
    private NameTable mSecondaryTable;
    /// <summary>
    /// Stays null until SetExtraNames is called; when it is null or empty, the indexer skips the
    /// extra-name step.
    /// </summary>
    private ReadOnlyCollection<string> mExtraNames;

    internal SymbolScope(Owner owner) : base(null, owner) {
        // Each table gets two arrays along with its kind: 7 and 21 entries for the primary table,
        // and 17 and 24 for the secondary one.
        string[] sysValues = {
 StringResources.oy(-1466181721),
 StringResources.oy(-1466181719),
 StringResources.oy(-1466202446),
 StringResources.oy(-1466177313),
 StringResources.oy(-1466202462),
 StringResources.oy(-1466202530),
 StringResources.oy(-1466202549)
 };
        string[] sysOrder = {
 StringResources.oy(-1466202498),
 StringResources.oy(-1466202514),
 StringResources.oy(-1466202603),
 StringResources.oy(-1466202619),
 StringResources.oy(-1466202580),
 StringResources.oy(-1466202145),
 StringResources.oy(-1466202165),
 StringResources.oy(-1466202172),
 StringResources.oy(-1466202133),
 StringResources.oy(-1466202140),
 StringResources.oy(-1466202219),
 StringResources.oy(-1466202738),
 StringResources.oy(-1466202183),
 StringResources.oy(-1466202700),
 StringResources.oy(-1466202197),
 StringResources.oy(-1466202201),
 StringResources.oy(-1466190392),
 StringResources.oy(-1466202733),
 StringResources.oy(-1466190750),
 StringResources.oy(-1466202288),
 StringResources.oy(-1466202301)
 };
        this.mPrimaryTable = new NameTable(TableKind.Primary, sysValues, sysOrder);

        string[] secondaryValues = {
 StringResources.oy(-1466202255),
 StringResources.oy(-1466202260),
 StringResources.oy(-1466202348),
 StringResources.oy(-1466202312),
 StringResources.oy(-1466202327),
 StringResources.oy(-1466202331),
 StringResources.oy(-1466197802),
 StringResources.oy(-1466197824),
 StringResources.oy(-1466197775),
 StringResources.oy(-1466197791),
 StringResources.oy(-1466197860),
 StringResources.oy(-1466191153),
 StringResources.oy(-1466197873),
 StringResources.oy(-1466197830),
 StringResources.oy(-1466197835),
 StringResources.oy(-1466197854),
 StringResources.oy(-1466197923)
 };
        string[] secondaryOrder = {
 StringResources.oy(-1466197941),
 StringResources.oy(-1466197945),
 StringResources.oy(-1466197892),
 StringResources.oy(-1466197920),
 StringResources.oy(-1466197995),
 StringResources.oy(-1466198015),
 StringResources.oy(-1466197965),
 StringResources.oy(-1466197983),
 StringResources.oy(-1466197552),
 StringResources.oy(-1466197556),
 StringResources.oy(-1466197505),
 StringResources.oy(-1466197526),
 StringResources.oy(-1466197605),
 StringResources.oy(-1466197616),
 StringResources.oy(-1466197629),
 StringResources.oy(-1466197581),
 StringResources.oy(-1466197597),
 StringResources.oy(-1466197666),
 StringResources.oy(-1466197681),
 StringResources.oy(-1466197640),
 StringResources.oy(-1466197656),
 StringResources.oy(-1466197730),
 StringResources.oy(-1466197747),
 StringResources.oy(-1466197705)
 };
        this.mSecondaryTable = new NameTable(TableKind.Secondary, secondaryValues, secondaryOrder);
    }

    internal void SetExtraNames(ReadOnlyCollection<string> value) {
        this.mExtraNames = value;
    }

    /// <summary>
    /// DoResolveList runs before any child is visited. Each child sits on top of the owner's
    /// resolve stack while it visits, and the pop in finally keeps the stack balanced even when a
    /// child throws.
    /// </summary>
    internal override void Visit() {
        DoResolveList();
        foreach (SymbolNode child in GetChildren()) {
            try {
                GetOwner().ResolveStack().Push(child);
                child.Visit();
            } finally {
                GetOwner().ResolveStack().Pop();
            }
        }
    }

    internal override void Prepare() {
        foreach (SymbolNode child in GetChildren()) {
            child.Prepare();
        }

    }

    internal override void Finish() {
        foreach (SymbolNode child in GetChildren()) {
            child.Finish();
        }
    }


    /// <summary>
    /// The first match wins, so a base member hides a table name and a secondary-table name hides a
    /// primary-table one.
    /// </summary>
    public override Symbol this[string propertyName] {
        get {
            Symbol member = base[propertyName];
            if (member == null) {
                member = mSecondaryTable.getValue(propertyName);
            }
            if (member == null) {
                member = mPrimaryTable.getValue(propertyName);
            }
            if (member == null) {
                if (this.mExtraNames != null) {
                    if (this.mExtraNames.Count > 0) {
                        foreach (string extraName in this.mExtraNames) {
                            // Only the extra name is trimmed, and the comparison is ordinal and
                            // case-sensitive: " x " matches "x" but not "X" or " x".
                            if (string.Compare(propertyName, extraName.Trim(), StringComparison.Ordinal) == 0) {
                                // Each match builds a new FieldSymbol with a null default and
                                // PrivateScope, and break stops at the first matching extra name.
                                member = CreateSymbol(propertyName, null, System.Reflection.FieldAttributes.PrivateScope);
                                break;
                            }
                        }
                    }
                }
            }
            // This is null when nothing matched, including when the extra names are unset or
            // empty.
            return member;
        }
    }

    public override Symbol CreateSymbol(string propertyName, object defaultValue, System.Reflection.FieldAttributes fieldAttributes) {
        return (new FieldSymbol(propertyName, defaultValue, fieldAttributes));
    }

    /// <summary>
    /// Returning null means this scope supplies no type symbols of its own.
    /// </summary>
    public override TypeSymbol FindTypeSymbol(string name) {
        return null;
    }

    /// <summary>
    /// Returning null means this scope adds no candidates during resolution.
    /// </summary>
    internal override List<Candidate> ResolveCandidates(Candidate item, SymbolNode scope) {
        return null;
    }


    /// <summary>
    /// This override clears nothing, so the tables and extra names survive a reset.
    /// </summary>
    protected override void Reset() {
    }
}
