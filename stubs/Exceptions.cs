// Stand-in of the host: the exceptions that plug-ins declare and raise.
namespace BelveNex.Exceptions
{
    public class BelveNexException : Exception
    {
        public BelveNexException(string message = null) : base(message) { }
    }

    /// <summary>An error of an activity, with its code and its message formatted with its arguments.</summary>
    public class ActivityException : BelveNexException
    {
        public ActivityException(Enum code, string message, params object[] args)
            : base(args.Length == 0 ? message : string.Format(message, args)) { Code = code; }

        public Enum Code { get; }
    }

    public class MissingRequiredParameterException : BelveNexException
    {
        public MissingRequiredParameterException() : base("A required parameter is missing.") { }
        public MissingRequiredParameterException(string parameter) : base($"The required parameter {parameter} is missing.") { }
    }

    public class EvaluationException : BelveNexException
    {
        public EvaluationException() : base("An expression could not be evaluated.") { }
        public EvaluationException(string message) : base(message) { }
    }
}

namespace BelveNex.Engine.RunTime.Exceptions
{
    public class ActionNotSupportedException : BelveNex.Exceptions.BelveNexException
    {
        public ActionNotSupportedException() : base("The action is not supported.") { }
    }

    public class VariableNotFoundException : BelveNex.Exceptions.BelveNexException
    {
        public VariableNotFoundException() : base("The variable does not exist.") { }
    }

    public class VariableUpdateException : BelveNex.Exceptions.BelveNexException
    {
        public VariableUpdateException() : base("The variable could not be updated.") { }
    }
}
