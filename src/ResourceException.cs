/*
 * Defines an exception whose parameterless constructor uses a message looked up once from
 * StringMgr by a fixed key when the type is initialized; the other constructors pass their
 * arguments straight to Exception.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

using Elnelio.Ajax.Utilities;

[Serializable]
public class ResourceException : Exception
{
    private static string m_message = GetString();

    private static string GetString()
    {
        return StringMgr.GetString(1276.ToString(CultureInfo.InvariantCulture));
    }

    public ResourceException()
        : base(m_message)
    {

    }

    public ResourceException(string message)
        : base(message)
    {

    }

    public ResourceException(string message, Exception innerException)
        : base(message, innerException)
    {

    }

    protected ResourceException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {

    }
}
