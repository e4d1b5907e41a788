using System;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This class handles the release of libClang ClangStrings. These strings have escaped up
    /// to our C# world so now we use an IDispoable to release them correctly.
    /// </summary>
    internal sealed class StringHandle: IDisposable
    {
        /// <summary>
        /// This copy is passed back to clang_disposeString, so its Data and Flags must stay
        /// unchanged.
        /// </summary>
        private ClangString _clangString;

        public StringHandle(ClangString clangString)
        {
            _clangString = clangString;
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Frees the native string now; the finalizer is then suppressed so it does not free it
            // again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // NOTE: Leave out the finalizer altogether if this class doesn't
        // own unmanaged resources itself, but leave the other methods
        // exactly as they are.  This pattern was taken from the following MSDN article
        // for NativeResourceCache: https://msdn.microsoft.com/en-us/library/b1yfkh5e(v=vs.100).aspx
        // "The bool parameter that is passed to the Dispose method indicates whether the method is invoked from the IDisposable.Dispose implementation or from a finalizer."
        private void Dispose(bool disposing)
        {
            // Frees the string whether called from Dispose or from the finalizer, so the native
            // memory is returned in both cases.
            NativeMethods.clang_disposeString(_clangString);
        }

        // This finalizer will run only if the Dispose method does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide finalize methods in types derived from this class.
        ~StringHandle()
        {
            // Reached only when Dispose was never called on this instance.
            Dispose(false);
        }

        /// <summary>
        /// This property gets our string so you can process it.
        /// </summary>
        public ClangString TheString
        {
            // Copy out any text before Dispose; after that Data no longer points to valid
            // characters.
            get { return _clangString; }
        }
    }
}
