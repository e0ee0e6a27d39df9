/*
 * Defines a serializable exception that keeps an error code, the name of the subsystem that raised
 * it, a severity, and the line and position where the error was found. The message and the
 * optional inner exception go to the base Exception. Derived types set these values through the
 * protected constructors, and callers read them back with the getters. EngineMessage holds the
 * keys passed to CssStringMgr.GetString for subsystem and message texts.
 */
using System;
using System.Runtime.Serialization;

namespace Elnelio.Ajax.Utilities
{
    /// <summary>
    /// An error with its code, the subsystem that raised it, its severity and where it was found.
    /// </summary>
    [Serializable]
    public class AjaxException : Exception
    {
        private int m_code;
        private string m_subsystem;
        private int m_severity;
        private int m_line;
        private int m_position;

        protected AjaxException(int code, string subsystem, int severity, int line, int position, string message)
            : base(message)
        {
            m_code = code;
            m_subsystem = subsystem;
            m_severity = severity;
            m_line = line;
            m_position = position;
        }

        protected AjaxException(int code, string subsystem, int severity, int line, int position, string message, Exception inner)
            : base(message, inner)
        {
            m_code = code;
            m_subsystem = subsystem;
            m_severity = severity;
            m_line = line;
            m_position = position;
        }

        /// <summary>
        /// Called when the exception is deserialized; all of the work goes to the base Exception
        /// constructor.
        /// </summary>
        protected AjaxException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public int GetCode()
        {
            return m_code;
        }

        public string GetSubsystem()
        {
            return m_subsystem;
        }

        public int GetSeverity()
        {
            return m_severity;
        }

        public int GetLine()
        {
            return m_line;
        }

        public int GetPosition()
        {
            return m_position;
        }
    }

    public enum EngineMessage
    {
        UnknownError,
        ParserSubsystem
    }
}
