/*
 * Typed views of three debugger message kinds. Each constructor lets the base class split the text
 * into Name and Arguments, throws ArgumentException unless both the name and the argument count
 * match, and converts the arguments into properties.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    internal sealed class DebuggerProcessInfoMessage : DebuggerMessage
    {
        public int Id { get; private set; }

        public ProcessorArchitecture Architecture { get; private set; }

        public string Path { get; private set; }

        public string Description { get; private set; }

        public string Title { get; private set; }

        public string User { get; private set; }

        public int Session { get; private set; }

        public DebuggerProcessInfoMessage(string message)
            : base(message)
        {
            // process_info needs exactly seven arguments: id, architecture, path, description,
            // title, user and session, in that order.
            if (Name != "process_info" || Arguments.Count != 7)
            {
                throw new ArgumentException("message argument is not valid");
            }

            // Int32.Parse throws FormatException for a non-numeric id, and the invariant culture
            // keeps parsing independent of the user's locale.
            Id = Int32.Parse(Arguments[0], CultureInfo.InvariantCulture);

            // Only the exact strings "x86" and "x64" are recognized; anything else, including
            // other casing, maps to None.
            if (Arguments[1] == "x86")
            {
                Architecture = ProcessorArchitecture.X86;
            }
            else if (Arguments[1] == "x64")
            {
                Architecture = ProcessorArchitecture.Amd64;
            }
            else
            {
                Architecture = ProcessorArchitecture.None;
            }

            Path = Arguments[2];
            Description = Arguments[3];
            Title = Arguments[4];
            User = Arguments[5];
            Session = Int32.Parse(Arguments[6], CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "process_info, id: {0}, arch: {1}, path: {2}, desc: {3}, title: {4}, user: {5}, session: {6}", Id, Architecture, Path, Description, Title, User, Session);
        }
    }

    internal sealed class DebuggerAttachToProcessMessage : DebuggerMessage
    {
        public int Id { get; private set; }

        public DebuggerAttachToProcessMessage(string message)
            : base(message)
        {
            if (Name != "attach_to_process" || Arguments.Count != 1)
            {
                throw new ArgumentException("message argument is not valid");
            }

            Id = Int32.Parse(Arguments[0], CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "attach_to_process, id: {0}", Id);
        }
    }

    internal sealed class DebuggerAttachToModuleMessage : DebuggerMessage
    {
        public override string ModulePath { get; }

        public DebuggerAttachToModuleMessage(string message)
            : base(message)
        {
            // Three arguments are required, but only the first, the module path, is kept.
            if (Name != "attach_to_module" || Arguments.Count != 3)
            {
                throw new ArgumentException("message argument is not valid");
            }

            ModulePath = Arguments[0];
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "attach_to_module, path: {0}", ModulePath);
        }
    }
}
