using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// This interface that provides access to and option to dispose of a given data stream from
    /// isolated storage. This stream is write only.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix",
            Justification = @"We need to have this.  The method has props that tell you about the Isolated Storage used
        and this SL port doesn't expose anything for user.  Innerface is a good name for the interface for the set of
        properties that were cut from the set SL provided to create their implementations.")]
    public interface IIsolatedStorageOutput : IDisposable
    {
        /// <summary>Gets the amount of space available for the application.</summary>
        long Quota { get; }

        /// <summary>
        /// Gets the open output stream.
        /// </summary>
        Stream OutputStream { get; }
    }
}
