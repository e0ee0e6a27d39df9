/*
 * Two error types: ExceptionEventArgs hands an AjaxException to event handlers, and
 * ParserException is an AjaxException tagged with the parser subsystem name, which is looked up
 * once through CssStringMgr and shared by every constructor.
 */
using System;
using Elnelio.Ajax.Utilities;
using System.Text;

/// <summary>
/// Event data that carries an error raised while processing.
/// </summary>
public sealed class ExceptionEventArgs : EventArgs
{
  private AjaxException error;

  internal ExceptionEventArgs(AjaxException error)
  {
    SetError(error);
  }

  public AjaxException Error()
  {
    return error;
  }

  private void SetError(AjaxException value)
  {
    error = value;
  }
}

/// <summary>
/// This exception is raised when parsing fails.
/// </summary>
[Serializable]
public sealed class ParserException : AjaxException
{
  /// <summary>
  /// Only this internal constructor lets the caller set code, severity, line and position.
  /// </summary>
  internal ParserException(int code, int severity, int line, int position, string message)
    : base(code, CodeSubsystem, severity, line, position, message)
  {
  }

  /// <summary>
  /// The public constructors fix code 1000, severity 1, and line and position 0.
  /// </summary>
  public ParserException()
    : base(1000, CodeSubsystem, 1, 0, 0, CssStringMgr.GetString(EngineMessage.UnknownError, new object[0]))
  {
  }

  public ParserException(string message)
    : base(1000, CodeSubsystem, 1, 0, 0, message)
  {
  }

  public ParserException(string message, Exception innerException)
    : base(1000, CodeSubsystem, 1, 0, 0, message, innerException)
  {
  }

  /// <summary>
  /// Lets a serialized instance be rebuilt.
  /// </summary>
  private ParserException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    : base(info, context)
  {
  }

  /// <summary>
  /// Resolved once, when the type is initialized.
  /// </summary>
  private static readonly string CodeSubsystem = CssStringMgr.GetString(EngineMessage.ParserSubsystem, new object[0]);
}
