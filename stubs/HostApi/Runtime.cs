// Stands in for the CAD host's runtime: the attributes that declare commands and LISP functions,
// the command flags, and the host's exception with its error status.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [Flags]
    public enum CommandFlags
    {
        Session = 1,
        NoTileMode = 2
    }

    public enum ErrorStatus
    {
        InvalidInput,
        NullObjectPointer,
        EscapePressed
    }

    /// <summary>
    /// Declares a command; the host finds it by its global name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; private set; }
    }

    /// <summary>
    /// Declares a LISP function; the host finds it by its global name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LispFunctionAttribute : Attribute
    {
        public LispFunctionAttribute(string globalName, string localizedNameId)
        {
            GlobalName = globalName;
        }

        public string GlobalName { get; private set; }
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus)
            : base(errorStatus.ToString())
        {
            ErrorStatus = errorStatus;
        }

        public ErrorStatus ErrorStatus { get; private set; }
    }
}
