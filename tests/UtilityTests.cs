/*
 * Tests three helpers: QueryString parsing of semicolon-separated key=value pairs, PropertyBag
 * filling from a dictionary enumerator with text keys, and FileUtil.CopyFileIfExists, which
 * creates folders and overwrites read-only files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class UtilityTests
{
    [Fact]
    public void QueryStringKeepsEveryPairInOrder()
    {
        // The empty segment between ";;" yields no pair. Each pair splits at its first "=" only,
        // so "x=y" keeps its "=". The key "B" is trimmed and lowercased to "b".
        QueryString query = new QueryString("a=1; B = x=y ;;a=2");

        // A null key returns every pair in input order, and both "a" entries are kept.
        List<KeyValuePair<string, string>> all = query.GetValues(null);
        Assert.Equal(new[] { "a", "b", "a" }, all.ConvertAll(pair => pair.Key).ToArray());
        Assert.Equal(new[] { "1", "2" }, query.GetValues("a").ConvertAll(pair => pair.Value).ToArray());
        // GetValues keeps the value's surrounding spaces, while GetFirstValue and the static
        // GetValue trim them.
        Assert.Equal(" x=y ", query.GetValues("b")[0].Value);
        Assert.Equal("x=y", query.GetFirstValue("b"));
        Assert.Equal("x=y", QueryString.GetValue("a=1; B = x=y ;;a=2", "b"));
        // A missing key gives an empty string rather than null, but a null key throws.
        Assert.Equal(string.Empty, query.GetFirstValue("c"));
        Assert.Throws<ArgumentNullException>(() => query.GetFirstValue(null));
    }

    [Fact]
    public void PropertyBagCopiesEntriesByKeyText()
    {
        Hashtable table = new Hashtable();
        table[1] = "one";
        table["two"] = 2;
        // Keys are stored as text, so the integer key 1 is found by "1".
        PropertyBag bag = new PropertyBag(table.GetEnumerator());

        Assert.Equal("one", bag.GetValue("1"));
        Assert.Null(bag.GetValue("three"));
        bag.SetValue("three", 3);
        Assert.Equal(3, bag.GetValue("three"));
        // SetValue on a new key adds an entry, giving 2 copied plus 1 set.
        Assert.Equal(3, bag.GetCount());
        int entries = 0;
        for (IDictionaryEnumerator e = bag.GetEntries(); e.MoveNext(); entries++)
        {
        }
        Assert.Equal(3, entries);
        // A null enumerator gives an empty bag rather than an error.
        Assert.Equal(0, new PropertyBag(null).GetCount());
    }

    [Fact]
    public void CopyFileIfExistsOverwritesReadOnlyTargets()
    {
        string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string source = Path.Combine(root, "source.txt");
        string target = Path.Combine(root, "new", "target.txt");
        Directory.CreateDirectory(root);
        try
        {
            // With no source file nothing is copied, and the target's folder is not created.
            FileUtil.CopyFileIfExists(source, target);
            Assert.False(Directory.Exists(Path.GetDirectoryName(target)));

            File.WriteAllText(source, "first");
            // Copying creates the missing "new" folder first.
            FileUtil.CopyFileIfExists(source, target);
            Assert.Equal("first", File.ReadAllText(target));

            File.SetAttributes(target, FileAttributes.ReadOnly);
            File.WriteAllText(source, "second");
            // The read-only target is overwritten, and afterwards its read-only flag is cleared.
            FileUtil.CopyFileIfExists(source, target);
            Assert.Equal("second", File.ReadAllText(target));
            Assert.Equal((FileAttributes)0, File.GetAttributes(target) & FileAttributes.ReadOnly);
        }
        finally
        {
            Directory.Delete(root, true);
        }
    }
}
