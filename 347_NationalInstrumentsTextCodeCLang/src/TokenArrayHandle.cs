using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// LibClang outputs tokens as arrays, so this class holds those tokens with their translation
    /// unit.
    /// </summary>
    internal sealed class TokenArrayHandle : SafeHandleZeroOrMinusOneIsInvalid,
        ILibClangNativeArrayHandle<NativeToken>
    {
        /// <summary>
        /// This is the standard constructor for handles in our DLLs.
        /// </summary>
        public TokenArrayHandle() : base(true)
        {
        }

        #region Properties to store the handles.

        /// <summary>
        /// The translation unit from which these tokens are taken.
        /// </summary>
        public TranslationUnitHandle TranslationUnit { get; set; }
        /// <inheritdoc/>
        public UInt32 NumberOfElements { get; set; }
        /// <inheritdoc/>
        public IntPtr ArrayBasePointer { get { return handle; } }

        #endregion

        #region Constructor
        #endregion
        #region Release Handle

        /// <inheritdoc/>
        protected override bool ReleaseHandle()
        {
            // clang_disposeTokens needs the unit the tokens came from, so TranslationUnit must be
            // set whenever tokens are stored here. With a count of zero no native call is made.
            if (!TranslationUnit.IsInvalid && NumberOfElements > 0)
            {
                // The unit must not be disposed before this runs, since clang uses it to free the
                // tokens.
                NativeMethods.clang_disposeTokens(TranslationUnit, handle, NumberOfElements);
            }
            // True even when nothing was freed, so an empty or unit-less array releases without an
            // error.
            return true;
        }
        #endregion
        #region Enumerator

        /// <inheritdoc/>
        public IEnumerator<NativeToken> GetEnumerator()
        {
            // The enumerator holds a lock on this handle until it is disposed, so always enumerate
            // inside foreach or using.
            return new LibClangNativeEnumerator<NativeToken>(this);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
