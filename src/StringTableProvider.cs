/*
 * Abstract base whose subclasses supply a string-to-string table.
 */
using System.Collections.Generic;

internal abstract class StringTableProvider
{
    internal abstract Dictionary<string, string> GetStringTable();
}
