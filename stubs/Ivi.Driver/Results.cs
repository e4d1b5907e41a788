// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the results of the error query and the
// self-test.
namespace Ivi.Driver
{
    /// <summary>An entry of the instrument's error queue: its code and message.</summary>
    public struct ErrorQueryResult
    {
        public ErrorQueryResult(int code, string message)
        {
            Code = code;
            Message = message;
        }

        public int Code { get; }

        public string Message { get; }
    }

    /// <summary>The outcome of the instrument's self-test: its code (0 passed) and message.</summary>
    public struct SelfTestResult
    {
        public SelfTestResult(int code, string message)
        {
            Code = code;
            Message = message;
        }

        public int Code { get; }

        public string Message { get; }
    }
}
