using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// This interface that provides access to and option to dispose of a given data stream from
    /// isolated storage. This stream is read only.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix",
            Justification = @"We need to have this.  The method has props that tell you about the Isolated Storage used
        and this SL port doesn't expose anything for user.  Innerface is a good name for the interface for the set of
        properties that were cut from the set SL provided to create their implementations.")]
    public interface IIsolatedStorageInput : IDisposable
    {
        /// <summary>
        /// Gets the open input stream.
        /// </summary>
        Stream InputStream { get; }
    }
}
