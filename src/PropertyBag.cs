/*
 * Holds a name and a string-keyed map of objects, filled from a dictionary enumerator and then
 * edited one key at a time.
 */
using System.Collections.Generic;
using System.Collections;

[System.Reflection.DefaultMember("Item")]
public sealed class PropertyBag
{
    private string name = null;
    private Dictionary<string, object> values = null;
    /// <summary>
    /// A null enumerator gives an empty bag. Keys are stored by their ToString text, so two keys
    /// with equal text keep the later value.
    /// </summary>
    public PropertyBag(IDictionaryEnumerator iter)
    {
        values = new Dictionary<string, object>();
        if (null != iter)
        {
            while (iter.MoveNext())
            {
                string key = iter.Key.ToString();
                values[key] = iter.Value;
            }
        }
    }
    public string GetName()
    {
        return name;
    }
    public void SetName(string value)
    {
        name = value;
    }
    /// <summary>
    /// A missing key and a key stored with null both return null.
    /// </summary>
    public object GetValue(string key)
    {
        object value;
        if (!values.TryGetValue(key, out value))
        {
            value = null;
        }
        return value;
    }
    public void SetValue(string key, object value)
    {
        values[key] = value;
    }
    public int GetCount()
    {
        return values.Count;
    }
    public IDictionaryEnumerator GetEntries()
    {
        return (IDictionaryEnumerator)values.GetEnumerator();
    }
}
