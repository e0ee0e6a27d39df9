/*
 * Sealed exception type that carries only a message, passed to Exception.
 */
using System;

public sealed class AppException : Exception
{
    public AppException(string message)
        : base(message)
    {
    }
}
