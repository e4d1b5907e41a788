using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The load of a source file: its envoy and the error it failed with.
    /// </summary>
    public class SourceFileLoadInfo
    {
        /// <summary>Initializes a new instance of the <see cref="SourceFileLoadInfo"/> class.</summary>
        /// <param name="lockedSourceFile">The handle on the file (the receiver disposes it).</param>
        /// <param name="exception">The error the load stopped with, or null.</param>
        public SourceFileLoadInfo(ILockedSourceFile lockedSourceFile, Exception exception)
        {
            LockedSourceFile = lockedSourceFile;
            Exception = exception;
        }

        /// <summary>Gets the handle on the file, which keeps it loaded until the receiver disposes it (one whose load failed
        /// carries one too).</summary>
        public ILockedSourceFile LockedSourceFile { get; }

        /// <summary>Gets the error the file's load stopped with, or null when it loaded.</summary>
        public Exception Exception { get; }
    }
}
