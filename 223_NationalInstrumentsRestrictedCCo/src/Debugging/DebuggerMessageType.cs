using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Describes a message attaching to a debug module.
    /// </summary>
    internal sealed class DebuggerAttachToDebugModuleMessage : DebuggerMessage
    {
        private readonly string _modulePath;

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_ModulePath"]/docs/*'/>
        public override string ModulePath
        {
            get { return _modulePath; }
        }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerAttachToDebugModuleMessage(string message) : base(message)
        {
            // Three arguments are required, but only the first, the module path, is kept.
            if ((Name != "attach_to_debug_module") || (Arguments.Count != 3))
                throw new ArgumentException("message argument is not valid");
            _modulePath = Arguments[0];
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "attach_to_debug_module, path: {0}", ModulePath);
        }
    }

    /// <summary>
    /// Message sent when a module is detached. Besides the module path, it can report a node path
    /// derived from the module's file name.
    /// </summary>
    internal sealed class DebuggerDetachFromModuleMessage : DebuggerMessage
    {
        private string _nodePath;
        private readonly string _modulePath;

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_ModulePath"]/docs/*'/>
        public override string ModulePath
        {
            get { return _modulePath; }
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_NodePath"]/docs/*'/>
        public override string NodePath
        {
            get
            {
                if (_nodePath == null)
                {
                    string filename = LongPath.GetFileName(ModulePath);
                    if (filename == null) return null;
                    int nameEnd = filename.LastIndexOf('@');
                    // A file name with no '@' returns null without caching anything, so every
                    // later read repeats the lookup.
                    if (nameEnd == -1) return null;
                    // The result is cached only once a value is found; ModulePath is readonly, so
                    // the cached value cannot go stale.
                    _nodePath = filename.Substring(0, nameEnd) + "@.c";
                }
                return _nodePath;
            }
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerDetachFromModule_Constructor"]/docs/*'/>
        public DebuggerDetachFromModuleMessage(string message) : base(message)
        {
            // As with attach, three arguments must be present and only the first is stored.
            if ((Name != "detach_from_module") || (Arguments.Count != 3))
                throw new ArgumentException("message argument is not valid");
            _modulePath = Arguments[0];
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "detach_from_module, path: {0}", ModulePath);
        }
    }

    /// <summary>
    /// Describes a message attaching to a debug thread.
    /// </summary>
    internal sealed class DebuggerAttachToThreadMessage : DebuggerMessage
    {
        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_Id"]/docs/*'/>
        public uint Id { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerAttachToThreadMessage(string message) : base(message)
        {
            if ((Name != "attach_to_thread") || (Arguments.Count != 1))
                throw new ArgumentException("message argument is not valid");
            // uint.Parse throws FormatException or OverflowException, not ArgumentException, for
            // text like "-1" or a value above uint.MaxValue. A caller that catches only
            // ArgumentException will not catch these.
            Id = uint.Parse(Arguments[0], CultureInfo.InvariantCulture);
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "attach_to_thread, id: {0}", Id);
        }
    }

    internal sealed class DebuggerDetachFromThreadMessage : DebuggerMessage
    {
        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_Id"]/docs/*'/>
        public uint Id { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerDetachFromThreadMessage(string message) : base(message)
        {
            if ((Name != "detach_from_thread") || (Arguments.Count != 1))
                throw new ArgumentException("message argument is not valid");
            // The same parse rules apply here as for attach: negative or oversized ids throw
            // FormatException or OverflowException.
            Id = uint.Parse(Arguments[0], CultureInfo.InvariantCulture);
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "detach_from_thread, id: {0}", Id);
        }
    }

    /// <summary>
    /// Base class for messages causing suspension in the debugger.
    /// </summary>
    internal abstract class DebuggerSuspendedMessage : DebuggerMessage
    {
        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        protected DebuggerSuspendedMessage(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="name">The message string to convert into an instance of this class.</param>
        /// <param name="category">The arguments for the message.</param>
        /// <exception cref="ArgumentException">If <paramref name="name"/> or <paramref name="category"/> is invalid.</exception>
        protected DebuggerSuspendedMessage(string name, DebuggerMessageCategory category) : base(name, category)
        {
        }
    }

    /// <summary>
    /// This message indicates that execution has been suspended.
    /// </summary>
    internal sealed class DebuggerSuspendExecutionMessage : DebuggerSuspendedMessage
    {
        /// <summary>
        /// Initializes a new instance from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerSuspendExecutionMessage(string message)
            : base(message)
        {
            if ((Name != "suspend_execution") || (Arguments.Count != 0))
                throw new ArgumentException("message argument is not valid");
        }

        /// <summary>
        /// Initializes a new instance of the DebuggerSuspendExecutionMessage class.
        /// </summary>
        internal DebuggerSuspendExecutionMessage()
            : base("suspend_execution", DebuggerMessageCategory.Notification)
        {
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return "suspend_execution";
        }
    }

    /// <summary>
    /// Reports that a thread released a resource, and suspends execution. The address is parsed as
    /// hex.
    /// </summary>
    internal sealed class DebuggerResourceReleasedMessage : DebuggerSuspendedMessage
    {
        /// <summary>
        /// Identifier for the resource group.
        /// </summary>
        public uint ThreadId { get; private set; }

        /// <summary>
        /// Address of the memory location of the resource.
        /// </summary>
        public ulong Address { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerResourceReleasedMessage(string message)
            : base(message)
        {
            if ((Name != "resource_released") || (Arguments.Count != 2))
                throw new ArgumentException("message argument is not valid");
            ThreadId = Convert.ToUInt32(Arguments[0], CultureInfo.InvariantCulture);
            // The thread id is decimal and the address is hex; swapping the parse bases would give
            // wrong values without any error.
            Address = Convert.ToUInt64(Arguments[1], 16);
        }

        /// <summary>
        /// Initializes a new instance of the DebuggerResourceReleaseMessage class.
        /// </summary>
        /// <param name="threadId">The id of the thread that released the resource.</param>
        /// <param name="address">The address of the resource being released.</param>
        internal DebuggerResourceReleasedMessage(uint threadId, ulong address)
            : base("resource_released", DebuggerMessageCategory.Notification)
        {
            ThreadId = threadId;
            Address = address;
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            // The address is printed without padding, so 0x1000 appears as "0x1000".
            return string.Format(CultureInfo.InvariantCulture, "resource_released, thread: {0}, address: 0x{1:X}", ThreadId, Address);
        }
    }

    /// <summary>
    /// Message indicating that a breakpoint has been or is about to be reached.
    /// </summary>
    internal sealed class DebuggerBreakpointMessage : DebuggerSuspendedMessage
    {
        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_Id"]/docs/*'/>
        public int Id { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerBreakpointMessage(string message)
            : base(message)
        {
            if ((Name != "breakpoint") || (Arguments.Count != 1))
                throw new ArgumentException("message argument is not valid");
            Id = Convert.ToInt32(Arguments[0], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Initializes a new instance of the DebuggerBreakpointMessage class.
        /// </summary>
        /// <param name="id">The breakpoint id.</param>
        internal DebuggerBreakpointMessage(int id)
            : base("breakpoint", DebuggerMessageCategory.Notification)
        {
            Id = id;
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "breakpoint, id: {0}", Id);
        }
    }

    /// <summary>
    /// Information about a breakpoint.
    /// </summary>
    internal sealed class DebuggerBreakpointInfoMessage : DebuggerMessage
    {
        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_Id"]/docs/*'/>
        public int Id { get; private set; }

        /// <summary>
        /// The line in the source file associated with this breakpoint.
        /// </summary>
        public int Line { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerBreakpointInfoMessage(string message)
            : base(message)
        {
            if ((Name != "breakpoint_info") || (Arguments.Count != 7))
                throw new ArgumentException("message arguments are not valid");
            Id = Convert.ToInt32(Arguments[0], CultureInfo.InvariantCulture);
            // Only the id and the line (argument 2) are kept from the seven required arguments.
            Line = Convert.ToInt32(Arguments[2], CultureInfo.InvariantCulture);
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "breakpoint_info, id: {0}", Id);
        }
    }

    /// <summary>
    /// Describes a breakpoint line change.
    /// </summary>
    internal sealed class DebuggerBreakpointLineChange : DebuggerMessage
    {
        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_Id"]/docs/*'/>
        public int Id { get; private set; }

        /// <summary>
        /// The new line in the source file associated with this breakpoint.
        /// </summary>
        public int Line { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerBreakpointLineChange(string message)
            : base(message)
        {
            if ((Name != "breakpoint_line_change") || (Arguments.Count != 2))
                throw new ArgumentException("message argument is not valid");
            Id = Convert.ToInt32(Arguments[0], CultureInfo.InvariantCulture);
            Line = Convert.ToInt32(Arguments[1], CultureInfo.InvariantCulture);
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "breakpoint_line_change, id: {0}, line: {1}", Id, Line);
        }
    }

    /// <summary>
    /// This message causes the debugger to suspend execution.
    /// </summary>
    internal sealed class DebuggerRunTimeErrorMessage : DebuggerSuspendedMessage
    {
        /// <summary>
        /// Severity of the execution error.
        /// </summary>
        public RunTimeErrorSeverity Severity { get; private set; }

        /// <summary>
        /// Number of bytes in memory containing the error message.
        /// </summary>
        public uint MessageNumBytes { get; private set; }

        /// <summary>
        /// Address in memory of the first character in the error message.
        /// </summary>
        public ulong MessageAddress { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerRunTimeErrorMessage(string message)
            : base(message)
        {
            if ((Name != "run_time_error") || (Arguments.Count != 4))
                throw new ArgumentException("message arguments are not valid");
            // The severity is parsed as unsigned, then cast to int and then to the enum. A value
            // above int.MaxValue becomes a negative enum value instead of failing. The first
            // argument is not read.
            Severity = (RunTimeErrorSeverity)(int)Convert.ToUInt32(Arguments[1], CultureInfo.InvariantCulture);
            MessageNumBytes = Convert.ToUInt32(Arguments[2], CultureInfo.InvariantCulture);
            // The message address is hex text, while the severity and byte count are decimal.
            MessageAddress = Convert.ToUInt64(Arguments[3], 16);
        }

        /// <summary>
        /// Initializes a new instance of RuntimeErrorMessage.
        /// </summary>
        /// <param name="severity">The type of error- warning, recoverable, etc.</param>
        /// <param name="messageNumBytes">The number of bytes in memory containing the error message.</param>
        /// <param name="messageAddress">The address in memory of the first character in the error.</param>
        internal DebuggerRunTimeErrorMessage(RunTimeErrorSeverity severity, uint messageNumBytes, ulong messageAddress)
            : base("run_time_error", DebuggerMessageCategory.Notification)
        {
            Severity = severity;
            MessageNumBytes = messageNumBytes;
            MessageAddress = messageAddress;
        }
    }

    /// <summary>
    /// A message used to get string data associated with an address in memory.
    /// </summary>
    internal sealed class DebuggerMemoryMessage : DebuggerMessage
    {
        /// <summary>
        /// The hex address of the start of the message.
        /// </summary>
        public string Address { get; private set; }

        /// <summary>
        /// An ASCII System.String containing the C null terminated string at the address.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerMemoryMessage(string message)
            : base(message)
        {
            if ((Name != "memory") || (Arguments.Count != 2))
                throw new ArgumentException("message arguments are not valid");
            Address = Arguments[0];
            //Graph values are converted to hex bytes rather than use a \0 terminator
            Message = GetStringFromHexString(Arguments[1]);
        }

        /// <summary>
        /// Turns the hex-digit text of a memory reply back into characters. Reading stops at the
        /// first 00 byte, so "414200" and "41420043" both give "AB".
        /// </summary>
        private string GetStringFromHexString(string hexValueString)
        {
            //Convert from hex string back to ASCII Graph chars
            int i = 0;
            // The lambda captures i and increments it on every call. The grouping therefore
            // depends on the order of calls, and i is a fresh local each time this method runs.
            string[] hex = EnumerableHelper.Split(hexValueString, (c1, c2) => ((++i) % 2) == 0).Select(c => string.Concat(c)).ToArray();
            StringBuilder result = new StringBuilder();
            foreach (string val in hex)
            {
                // Each group is parsed as hex. A non-hex group throws FormatException, which
                // leaves the constructor failing.
                int decInt = Convert.ToInt32(val, 16);
                // A 00 byte ends the string, and any bytes after it are ignored.
                if (decInt == 0)
                    break;
                // Each byte value is cast straight to a char, so bytes from 0x80 to 0xFF become
                // U+0080 to U+00FF. They are not decoded through any code page.
                result.Append((char)decInt);
            }
            return result.ToString();
        }
    }

    /// <summary>
    /// Reports a system exception raised in the debuggee and suspends execution. The exception code
    /// is mapped to a readable name for display.
    /// </summary>
    internal sealed class DebuggerExceptionAtAddressMessage : DebuggerSuspendedMessage
    {
        // There's an example here that handles some of these exceptions
        // http://code.google.com/p/pin/wiki/PintoolManyExamples#example_of_catching_exceptions_in_linux
        private enum SystemExceptionCodes : uint
        {
            /// <summary>
            /// These values are compared against the raw ExceptionCode, so each one must match the
            /// debugger's code bit for bit; a changed value silently falls through to "Unknown
            /// exception".
            /// </summary>
            StackUnwind = 0xC0000027,
            AccessViolation = 0xC0000005,
            DataTypeMisalignment = 0x80000002,
            Breakpoint = 0x80000003,
            SingleStep = 0x80000004,

            ArrayBoundExceeded = 0xC000008C,
            FltDenormalOperand = 0xC000008D,
            FltDivideByZero = 0xC000008E,
            FltInexactResult = 0xC000008F,
            FltInvalidOperation = 0xC0000090,
            FltOverflow = 0xC0000091,
            FltStackCheck = 0xC0000092,
            FltUnderflow = 0xC0000093,
            IntDivideByZero = 0xC0000094,
            IntOverflow = 0xC0000095,
            PrivilegedInstruction = 0xC0000096,
            InPageError = 0xC0000006,
            IllegalInstruction = 0xC000001D,
            NoncontinuableException = 0xC0000025,
            StackOverflow = 0xC00000FD,
            InvalidDisposition = 0xC0000026,
            GuardPage = 0x80000001,
            InvalidHandle = 0xC0000008
        }

        private string _exceptionDescription;

        /// <summary>
        /// The PID of the process in which this exception occurred. The only time this should be 0
        /// is if the exception was the result of a JavaScript exception.
        /// </summary>
        public uint ProcessId { get; private set; }

        /// <summary>
        /// The thread associated with the exception.
        /// </summary>
        public uint ThreadId { get; private set; }

        /// <summary>
        /// The reported exception code.  Model of Computation uses this to map the exeception to the correct type.
        /// </summary>
        public uint ExceptionCode { get; private set; }

        /// <summary>
        /// Gets the string description of the exception. This string contains both exception name and the address.
        /// </summary>
        public string ExceptionDescription
        {
            get
            {
                // The description is built once and cached. It depends only on ExceptionCode and
                // Address, which are set only in the constructors, so the cache stays valid.
                if (_exceptionDescription == null)
                    _exceptionDescription = string.Format(CultureInfo.InvariantCulture, "'{0}' at 0x{1}", GetExceptionName(ExceptionCode), AddressString);
                return _exceptionDescription;
            }
        }

        /// <summary>
        /// The address in the code that this exception occurred.
        /// </summary>
        public ulong Address { get; private set; }

        /// <summary>
        /// Gets a hex string representing <see cref="DebuggerExceptionAtAddressMessage.Address" />.
        /// </summary>
        public string AddressString
        {
            get
            {
                // Using string interpolation on mono when formatting an unsigned long by setting the format to "X16" only returns a max of 8 digits.
                // Setting the format specifier explicitly as a string works fine on both .net and mono.
                string formatSpecifier = "X" + (2 * IntPtr.Size).ToString(CultureInfo.InvariantCulture);

                // The minimum width follows the pointer size of this process, not the debuggee's.
                // 0x401000 prints as "0000000000401000" in a 64-bit process and "00401000" in a
                // 32-bit one, and longer addresses still print in full.
                return Address.ToString(formatSpecifier, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Does the client need to unwind the stack?
        /// </summary>
        public bool IsStackUnwinding
        {
            // Only the stack-unwind code sets this flag; every other code, whether known or not,
            // leaves it false.
            get { return ExceptionCode == (uint)SystemExceptionCodes.StackUnwind; }
        }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerExceptionAtAddressMessage(string message)
            : base(message)
        {
            if ((Name != "exception_at_address") || (Arguments.Count != 4))
                throw new ArgumentException("message argument is not valid");
            ProcessId = Convert.ToUInt32(Arguments[0], CultureInfo.InvariantCulture);
            ThreadId = Convert.ToUInt32(Arguments[1], CultureInfo.InvariantCulture);
            ExceptionCode = Convert.ToUInt32(Arguments[2], CultureInfo.InvariantCulture);
            // The address is hex text, while the process, thread and code fields above are
            // decimal.
            Address = Convert.ToUInt64(Arguments[3], 16);
        }


        /// <summary>
        /// Initializes a new instance of the DebuggerExceptionAtAddressMessage class.
        /// </summary>
        /// <param name="processId">The process id in which this exception occurred.</param>
        /// <param name="threadId">The id of the thread on which the exception occurred.</param>
        /// <param name="exceptionCode">The system exception code that was raised.</param>
        /// <param name="address">The memory address that generated the exception.</param>
        internal DebuggerExceptionAtAddressMessage(uint processId, uint threadId, uint exceptionCode, ulong address)
            : base("exception_at_address", DebuggerMessageCategory.Notification)
        {
            ProcessId = processId;
            ThreadId = threadId;
            ExceptionCode = exceptionCode;
            Address = address;
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            // {2:X} does not pad the code, unlike the X8 used for unknown codes in the
            // description, so the same code can look different in the two strings.
            return string.Format(CultureInfo.InvariantCulture, "exception_at_address, process: {0}, thread: {1}, exception: {2:X}, address: 0x{3}", ProcessId, ThreadId, ExceptionCode, AddressString);
        }

        private string GetExceptionName(uint code)
        {
            switch (code)
            {
                case (uint)SystemExceptionCodes.AccessViolation: return "Access violation";
                case (uint)SystemExceptionCodes.DataTypeMisalignment: return "Data alignment error";
                case (uint)SystemExceptionCodes.Breakpoint: return "Breakpoint";
                case (uint)SystemExceptionCodes.SingleStep: return "Single step";
                case (uint)SystemExceptionCodes.ArrayBoundExceeded: return "Array index out of bounds";
                case (uint)SystemExceptionCodes.FltDenormalOperand: return "Floating point denormal operand";
                case (uint)SystemExceptionCodes.FltDivideByZero: return "Floating point division by zero";
                case (uint)SystemExceptionCodes.FltInexactResult: return "Floating point inexact result";
                case (uint)SystemExceptionCodes.FltInvalidOperation: return "Floating point invalid operation";
                case (uint)SystemExceptionCodes.FltOverflow: return "Floating point overflow";
                case (uint)SystemExceptionCodes.FltStackCheck: return "Floating point stack check";
                case (uint)SystemExceptionCodes.FltUnderflow: return "Floating point underflow";
                case (uint)SystemExceptionCodes.IntDivideByZero: return "Integer division by zero";
                case (uint)SystemExceptionCodes.IntOverflow: return "Integer overflow";
                case (uint)SystemExceptionCodes.PrivilegedInstruction: return "Privileged instruction";
                case (uint)SystemExceptionCodes.InPageError: return "In page error";
                case (uint)SystemExceptionCodes.IllegalInstruction: return "Illegal instruction";
                case (uint)SystemExceptionCodes.StackOverflow: return "Stack overflow";
                case (uint)SystemExceptionCodes.GuardPage: return "Guard page";
                case (uint)SystemExceptionCodes.InvalidHandle: return "Invalid handle";
                case (uint)SystemExceptionCodes.NoncontinuableException: return "Non-continuable exception";
                case (uint)SystemExceptionCodes.InvalidDisposition: return "Invalid disposition";
                case (uint)SystemExceptionCodes.StackUnwind: return "Stack unwinding";
                // Unknown codes are shown as 8 zero-padded hex digits, so 0x12 appears as "Unknown
                // exception (00000012)".
                default: return "Unknown exception (" + code.ToString("X8", CultureInfo.CurrentCulture) + ")";
            }
        }
    }

    /// <summary>
    /// Describes an entity running code in the debugger.
    /// </summary>
    internal sealed class DebuggerSourceRangeWithModuleMessage : DebuggerMessage
    {
        private readonly string _nodePath;
        private readonly string _modulePath;

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_NodePath"]/docs/*'/>
        public override string NodePath
        {
            get { return _nodePath; }
        }

        /// <summary>
        /// The function containing the code being debugged.
        /// </summary>
        public string Function { get; private set; }

        /// <summary>
        /// The range of code being debugged.
        /// </summary>
        public PositionRange Range { get; private set; }

        /// <summary>
        /// Is this range being used to mark the point of suspension?
        /// </summary>
        public bool IsMarked { get; private set; }

        /// <summary>
        /// The ID of this range. It may be the same ID as a previous range to indicate a mapping.
        /// </summary>
        public int Id { get; private set; }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_ModulePath"]/docs/*'/>
        public override string ModulePath
        {
            get { return _modulePath; }
        }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerSourceRangeWithModuleMessage(string message)
            : base(message)
        {
            if ((Name != "source_range_with_module") || (Arguments.Count != 9))
                throw new ArgumentException("message argument is not valid");
            Id = int.Parse(Arguments[0].Trim(), CultureInfo.InvariantCulture);
            // Only an argument that is exactly "*" after trimming marks the range; anything else,
            // including an empty value, leaves it unmarked.
            IsMarked = Arguments[1].Trim() == "*";
            _nodePath = Arguments[2];
            Range = new PositionRange(
                int.Parse(Arguments[3], CultureInfo.InvariantCulture),
                int.Parse(Arguments[4], CultureInfo.InvariantCulture),
                int.Parse(Arguments[5], CultureInfo.InvariantCulture),
                int.Parse(Arguments[6], CultureInfo.InvariantCulture));
            Function = Arguments[7];
            _modulePath = Arguments[8];
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "source_range_with_module, file: {0}, [{1},{2},{3},{4}]",
                                 NodePath,
                                 Range.Start.DisplayLine,
                                 Range.Start.DisplayColumn,
                                 Range.End.DisplayLine,
                                 Range.End.DisplayColumn);
        }
    }

    /// <summary>
    /// Describes an entity running code in the debugger.
    /// </summary>
    internal sealed class DebuggerSourceLocationWithModuleMessage : DebuggerMessage
    {
        private readonly string _nodePath;
        private readonly string _modulePath;

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_NodePath"]/docs/*'/>
        public override string NodePath
        {
            get { return _nodePath; }
        }

        /// <summary>
        /// The function containing the code being debugged.
        /// </summary>
        public string Function { get; private set; }

        /// <summary>
        /// The range of code being debugged.
        /// </summary>
        public TextPosition Position { get; private set; }

        /// <summary>
        /// Is this range being used to mark the point of suspension?
        /// </summary>
        public bool IsMarked { get; private set; }

        /// <summary>
        /// The ID of this range. It may be the same ID as a previous range to indicate a mapping.
        /// </summary>
        public int Id { get; private set; }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_ModulePath"]/docs/*'/>
        public override string ModulePath
        {
            get { return _modulePath; }
        }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerSourceLocationWithModuleMessage(string message)
            : base(message)
        {
            if ((Name != "source_location_with_module") || (Arguments.Count != 7))
                throw new ArgumentException("message argument is not valid");
            Id = int.Parse(Arguments[0].Trim(), CultureInfo.InvariantCulture);
            // As with source ranges, only a trimmed "*" marks this location.
            IsMarked = Arguments[1].Trim() == "*";
            _nodePath = Arguments[2];
            // Referring to 'Line' and 'Column' as '0-based display positions', the debugger returns 'display positions', so we must adjust them by -1
            Position = new TextPosition(
                int.Parse(Arguments[3], CultureInfo.InvariantCulture) - 1,
                int.Parse(Arguments[4], CultureInfo.InvariantCulture) - 1);
            Function = Arguments[5];
            _modulePath = Arguments[6];
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="Object_ToString"]/docs/*'/>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "source_location_with_module, file: {0}, [{1},{2}]",
                                 NodePath,
                                 Position.DisplayLine,
                                 Position.DisplayColumn);
        }
    }

    /// <summary>
    /// Describes one resource held by the debuggee: its state, address, group, owner thread and
    /// whether to break when it is freed.
    /// </summary>
    internal sealed class DebuggerResourceInfoMessage : DebuggerMessage
    {
        /// <summary>
        /// State of the resource.
        /// </summary>
        public DebuggerResourceState State { get; private set; }

        /// <summary>
        /// Address of the memory location of the resource.
        /// </summary>
        public ulong Address { get; private set; }

        /// <summary>
        /// Identifier for the resource group.
        /// </summary>
        public string Group { get; private set; }

        /// <summary>
        /// Detailed description of the resource.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Identifier for the thread owning the resource.
        /// </summary>
        public uint ThreadId { get; private set; }

        /// <summary>
        /// Flag set to break the next time the resource is released.
        /// </summary>
        public bool BreakOnFree { get; internal set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerResourceInfoMessage(string message)
            : base(message)
        {
            if ((Name != "resource_info") || (Arguments.Count != 6))
                throw new ArgumentException("message argument is not valid");
            // The state is taken from the first character of the first argument, and a space is a
            // meaningful state, so this argument must not be trimmed before this point. An empty
            // first argument throws IndexOutOfRangeException rather than ArgumentException.
            switch (Arguments[0][0])
            {
                case '+':
                    State = DebuggerResourceState.NewlyAcquired;
                    break;
                case ' ':
                    State = DebuggerResourceState.StillHeld;
                    break;
                case '-':
                    State = DebuggerResourceState.JustReleased;
                    break;
                // Any other leading character is rejected, so resource states outside these three
                // cannot be constructed.
                default:
                    throw new ArgumentException("message argument is not valid");
            }
            // Addresses in this protocol are hex text; Convert.ToUInt64 with base 16 also accepts
            // a leading "0x".
            Address = Convert.ToUInt64(Arguments[1], 16);
            Group = Arguments[2];
            Description = Arguments[3];
            ThreadId = Convert.ToUInt32(Arguments[4], CultureInfo.InvariantCulture);
            // Any nonzero value counts as set, so "2" is treated the same as "1".
            BreakOnFree = Convert.ToUInt32(Arguments[5], CultureInfo.InvariantCulture) != 0;
        }
    }

    /// <summary>
    /// Source frame of a held resource. The module name doubles as the module path, and the range
    /// is built from the last four arguments.
    /// </summary>
    internal sealed class DebuggerResourceFrameMessage : DebuggerMessage
    {
        private readonly string _nodePath;

        /// <summary>
        /// Base address of the module containing the code frame.
        /// </summary>
        public ulong ModuleBaseAddress { get; private set; }

        /// <summary>
        /// Name of the module containing the code frame.
        /// </summary>
        public string ModuleName { get; private set; }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_NodePath"]/docs/*'/>
        public override string NodePath
        {
            get { return _nodePath; }
        }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_ModulePath"]/docs/*'/>
        public override string ModulePath
        {
            get { return ModuleName; }
        }

        /// <summary>
        /// Source location corresponding to the current position in the code.
        /// </summary>
        public PositionRange Range { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerResourceFrameMessage(string message)
            : base(message)
        {
            if ((Name != "resource_frame") || (Arguments.Count != 7))
                throw new ArgumentException("message argument is not valid");
            ModuleBaseAddress = Convert.ToUInt64(Arguments[0], 16);
            ModuleName = Arguments[1];
            _nodePath = Arguments[2];
            Range = new PositionRange(
                int.Parse(Arguments[3], CultureInfo.InvariantCulture),
                int.Parse(Arguments[4], CultureInfo.InvariantCulture),
                int.Parse(Arguments[5], CultureInfo.InvariantCulture),
                int.Parse(Arguments[6], CultureInfo.InvariantCulture) + 1);
        }
    }

    /// <summary>
    /// One entry in the debuggee's thread list. Only three of the five required arguments are read.
    /// </summary>
    internal sealed class DebuggerThreadInfoMessage : DebuggerMessage, IThread
    {
        /// <summary>
        /// Is this the current thread?
        /// </summary>
        public bool IsCurrent { get; set; }

        /// <summary>
        /// The thread ID.
        /// </summary>
        public ulong ThreadId { get; set; }

        /// <summary>
        /// The name of the function that this thread is executing.
        /// </summary>
        public string FunctionName { get; set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerThreadInfoMessage(string message)
            : base(message)
        {
            if ((Name != "thread_info") || (Arguments.Count != 5))
                throw new ArgumentException("message argument is not valid");
            // The current thread is marked with a "*", possibly padded with spaces.
            IsCurrent = Arguments[0].Trim() == "*";
            // The id is trimmed because Convert.ToUInt64 with a base does not accept surrounding
            // spaces. The id is always read as decimal.
            ThreadId = Convert.ToUInt64(Arguments[1].Trim(), 10);
            FunctionName = Arguments[3];
        }
    }

    /// <summary>
    /// Debug output text; the first of the two required arguments is not kept.
    /// </summary>
    internal sealed class DebuggerOutputMessage : DebuggerMessage
    {
        /// <summary>
        /// The text of the debugger message.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerOutputMessage(string message)
            : base(message)
        {
            if ((Name != "debug_message") || (Arguments.Count != 2))
                throw new ArgumentException("message argument is not valid");
            Text = Arguments[1];
        }
    }

    /// <summary>
    /// Debug output tied to a single source position. Line and column are stored as sent, and a
    /// negative value makes the uint conversion throw OverflowException.
    /// </summary>
    internal sealed class DebuggerOutputLocationMessage : DebuggerMessage
    {
        private readonly string _nodePath;

        /// <summary>
        /// The thread ID the message came from.
        /// </summary>
        public uint ThreadId { get; private set; }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_NodePath"]/docs/*'/>
        public override string NodePath
        {
            get { return _nodePath; }
        }

        /// <summary>
        /// The (0-based) line corresponding to the debugger location message.
        /// </summary>
        public uint Line { get; private set; }

        /// <summary>
        /// The (0-based) column corresponding to the debugger location message.
        /// </summary>
        public uint Column { get; private set; }

        /// <summary>
        /// The text of the debugger message.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerOutputLocationMessage(string message)
            : base(message)
        {
            if ((Name != "debug_message_location") || (Arguments.Count != 5))
                throw new ArgumentException("message argument is not valid");
            ThreadId = Convert.ToUInt32(Arguments[0], CultureInfo.InvariantCulture);
            _nodePath = Arguments[1];
            Line = Convert.ToUInt32(Arguments[2], CultureInfo.InvariantCulture);
            Column = Convert.ToUInt32(Arguments[3], CultureInfo.InvariantCulture);
            Text = Arguments[4];
        }
    }

    /// <summary>
    /// Debug output tied to a source range. The four range values are passed through unchanged.
    /// </summary>
    internal sealed class DebuggerOutputRangeMessage : DebuggerMessage
    {
        private readonly string _nodePath;

        /// <summary>
        /// The thread ID the message came from.
        /// </summary>
        public uint ThreadId { get; private set; }

        /// <include file='RTDocExamples.xml' path='RTDocExamples/Members[@name="DebuggerMessage_NodePath"]/docs/*'/>
        public override string NodePath
        {
            get { return _nodePath; }
        }

        /// <summary>
        /// The range corresponding to the debugger location message.
        /// </summary>
        public PositionRange Range { get; private set; }

        /// <summary>
        /// The text of the debugger message.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerOutputRangeMessage(string message)
            : base(message)
        {
            if ((Name != "debug_message_range") || (Arguments.Count != 7))
                throw new ArgumentException("message argument is not valid");
            ThreadId = Convert.ToUInt32(Arguments[0], CultureInfo.InvariantCulture);
            _nodePath = Arguments[1];
            Range = new PositionRange(
                int.Parse(Arguments[2], CultureInfo.InvariantCulture),
                int.Parse(Arguments[3], CultureInfo.InvariantCulture),
                int.Parse(Arguments[4], CultureInfo.InvariantCulture),
                int.Parse(Arguments[5], CultureInfo.InvariantCulture));
            Text = Arguments[6];
        }
    }

    /// <summary>
    /// Text written to standard I/O by the debuggee, carried as one argument.
    /// </summary>
    internal sealed class DebuggerStdioMessageTextMessage : DebuggerMessage
    {
        /// <summary>
        /// The text of the debugger message.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerStdioMessageTextMessage(string message)
            : base(message)
        {
            if ((Name != "stdio_message_text") || (Arguments.Count != 1))
                throw new ArgumentException("message argument is not valid");
            Text = Arguments[0];
        }
    }

    /// <summary>
    /// Marks the end of the reply to a command; it must carry no arguments.
    /// </summary>
    internal sealed class DebuggerEndOfCommandMessage : DebuggerMessage
    {
        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerEndOfCommandMessage(string message)
            : base(message)
        {
            if ((Name != "end_of_command") || (Arguments.Count != 0))
                throw new ArgumentException("message argument is not valid");
        }
    }

    /// <summary>
    /// Only the name is checked, so this message is accepted with any number of arguments.
    /// </summary>
    internal sealed class DebuggerViewRefreshListMessage : DebuggerMessage
    {
        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        public DebuggerViewRefreshListMessage(string message)
            : base(message)
        {
            // Any arguments that come with this message are ignored.
            if (Name != "view_refresh_list")
                throw new ArgumentException("message argument is not valid");
        }
    }

    /// <summary>
    /// Describes one watched expression. For char values it also works out where the string is
    /// stored in memory and how long it is, so that it can be edited.
    /// </summary>
    internal sealed class DebuggerViewDetailsMessage : DebuggerMessage
    {
        /// <summary>
        /// Unique number for this expression, generated by the debugger when created.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// The watchpoint number for this expression.
        /// </summary>
        public int WatchpointId { get; private set; }

        /// <summary>
        /// Arbitrary user expression used to generate the value
        /// </summary>
        public string Expression { get; private set; }

        /// <summary>
        /// Value of the user expression as a 64 bit hex value
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Type expression used to convert value string to a typed value
        /// </summary>
        public string Type { get; private set; }

        /// <summary>
        /// Set or cleared by the debugger depending upon whether the
        /// watch result has changed when the run-time state is changed.
        /// </summary>
        public bool Changed { get; private set; }

        /// <summary>
        /// Is this data editable?
        /// </summary>
        public bool Editable { get; private set; }

        /// <summary>
        /// The length, in bytes, of the string pointed to by <see cref="StringAddress"/>.
        /// </summary>
        public int StringLength { get; private set; }

        /// <summary>
        /// If the type we are viewing is a character pointer, this member indicates the start
        /// address of the null-terminated string.
        /// </summary>
        public ulong StringAddress { get; private set; }

        /// <summary>
        /// Initializes a new instances from an actual message from the debugger.
        /// </summary>
        /// <param name="message">The message string to convert into an instance of this class.</param>
        /// <exception cref="ArgumentException">If <paramref name="message"/> is invalid.</exception>
        //msg view_details 4, 16035968@@., 19,  @, 16034608, 1, 1, 1, 1,  16034480,  16034328, 0, 0, 0,  0,  36, 36, 36, 0, 1, 1, 1, 11, 11, 1234,  0, 0, 0,  0,  int, 0,   ,  0@
        public DebuggerViewDetailsMessage(string message)
            : base(message)
        {
            // The argument count must be exactly 31. Only the indexes read below are used; the
            // rest are accepted without being checked.
            if ((Name != "view_details") || (Arguments.Count != 31))
                throw new ArgumentException("message argument is not valid");
            Id = int.Parse(Arguments[0], CultureInfo.InvariantCulture);
            WatchpointId = int.Parse(Arguments[2], CultureInfo.InvariantCulture);
            Expression = Arguments[3];
            Value = Arguments[4];
            Type = Arguments[5];
            Changed = int.Parse(Arguments[7], CultureInfo.InvariantCulture) != 0;
            Editable = int.Parse(Arguments[8], CultureInfo.InvariantCulture) != 0;

            // These are reset explicitly because several paths below return early, and every path
            // must leave them at 0 unless a string link is set up.
            StringLength = 0;
            StringAddress = 0;
            // Only values whose type argument is exactly "char" go through the string handling
            // below. Every other type skips it and keeps StringLength and StringAddress at 0.
            if (string.Equals(Arguments[26], "char", StringComparison.Ordinal))
            {
                // A blank array-size argument means no array information, so the value is kept as
                // reported and no string link is set up.
                if (!string.IsNullOrWhiteSpace(Arguments[25]))
                {
                    string[] arrayInfo = StringUtilities.RemoveAllWhiteSpace(Arguments[25]).Split(',');
                    // Only a single dimension is handled. Something like "4,8" splits into two
                    // entries and leaves the value untouched with no string link.
                    if (arrayInfo.Length == 1)
                    {
                        // In the char path the stored Value is trimmed, so from here on it can
                        // differ from the raw argument.
                        Value = Value.Trim();
                        int beginningQuote = Value.IndexOf('\"');
                        // The value must hold an opening quote that is not its last character, and
                        // it must end with a quote. An address followed by a quoted string, such
                        // as `1F40 "abc"`, meets this; a bare number does not.
                        if (beginningQuote >= 0 && beginningQuote < Value.Length - 1 && Value[Value.Length - 1] == '\"')
                        {
                            try
                            {
                                // The text before the quote is read as hex; with `1F40 "abc"` that
                                // is "1F40", giving 8000. If the parse fails, StringAddress stays
                                // 0, and the check below turns that into "no string".
                                StringAddress = Convert.ToUInt64(Value.Substring(0, beginningQuote).Trim(), 16);
                            }
                            catch (ArgumentException)
                            {
                                // Most likely cause of being here: the address was blank and the parser is being too literal
                            }
                            catch (FormatException)
                            {
                                // Most likely cause of being here: the address was blank and the parser is being too literal
                            }

                            // This drops the address and both quotes, so `1F40 "abc"` (quote at
                            // index 5, length 10) becomes Substring(6, 3), which is "abc".
                            Value = Value.Substring(beginningQuote + 1, Value.Length - beginningQuote - 2);
                            // The array size counts the terminating null, so a size of 12 gives a
                            // StringLength of 11. A size of 0 gives -1, which the checks below
                            // handle.
                            StringLength = int.Parse(arrayInfo[0], CultureInfo.InvariantCulture) - 1;
                            // 0 may be returned if the string data is not filled in. This happens in the C interface. If there is no
                            // StringAddress, then make sure StringLength is 0 as well.
                            if (StringAddress == 0)
                            {
                                // Higher-level callers check this value to determine what to do with this communication and dereferenced the first value. It's an error.
                                // -1 is perfectly valid value for a string length, so set to 0 to indicate no string link.
                                StringLength = 0;
                                // A string with no address cannot be written back, so editing is
                                // turned off along with the length.
                                Editable = false;
                                // Returning here also skips the const-pointer rule in the else
                                // branch, which only applies to non-char types anyway.
                                return;
                            }
                            // This covers an array size of 0 or 1, where the reported size says
                            // nothing useful about the string's length.
                            if (StringLength <= 0)
                            {
                                //If no array length was specified for this character pointer, we need to look for Null Terminated Strings ourselves.
                                // Is this a null terminated string and is the value editable?
                                bool isNullTerminated = int.Parse(Arguments[22], CultureInfo.InvariantCulture) != 0;
                                // The length is measured only when argument 23 is 0 and argument
                                // 22 is nonzero. Otherwise the string link is cleared below.
                                if (int.Parse(Arguments[23], CultureInfo.InvariantCulture) == 0 && isNullTerminated)
                                {
                                    // The length is counted in bytes of the system ANSI code page
                                    // (Encoding.Default), not in UTF-16 characters. "abc" is 6
                                    // UTF-16 bytes but 3 ANSI bytes, so StringLength is 3. A
                                    // character with no single-byte form can change the count.
                                    byte[] unicodeBytes = Encoding.Unicode.GetBytes(Value);
                                    byte[] ansiBytes = Encoding.Convert(Encoding.Unicode, Encoding.Default, unicodeBytes);
                                    StringLength = ansiBytes.Length;
                                    // An empty null-terminated string measures 0 bytes and is made
                                    // read-only.
                                    Editable = Editable && StringLength > 0;
                                    return;
                                }
                                // Higher-level callers check this value to determine what to do with this communication and dereferenced the first value. It's an error.
                                // -1 is perfectly valid value for a string length, so set to 0 to indicate no string link.
                                StringLength = 0;
                                // Both the length and editing are cleared so that callers never
                                // follow a link whose length is not known.
                                Editable = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // const pointers are not editable (ignoring const is dicey in C because of the const cast operator).
                Editable = Editable && !(Type.StartsWith("const ", StringComparison.OrdinalIgnoreCase) && Type.EndsWith("*", StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
