/*
 * Declares a sealed, serializable exception deriving from ResourceException, whose constructors
 * pass any message and inner exception straight to the base.
 */
using System;
using System.Windows.Forms;

[Serializable]
public sealed class ServiceFailureException : ResourceException
{
    public ServiceFailureException() { }
    public ServiceFailureException(string message) : base(message) { }
    public ServiceFailureException(string message, Exception innerException) : base(message, innerException) { }
    /// <summary>
    /// Used when deserializing; it hands the stored state to the base constructor.
    /// </summary>
    protected ServiceFailureException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
}
