/*
 * Wraps the native pointer returned for a code-completion request, so the SafeHandle base frees it
 * with clang_disposeCodeCompleteResults. The pointer addresses a CodeCompleteResults struct.
 * InitializeCompletionResults copies that struct's result count and array pointer into the
 * properties. Only after that call can the handle be enumerated, with LibClangNativeEnumerator
 * reading each element as a CompletionResult.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    internal sealed class CodeCompleteResultsHandle : SafeHandleZeroOrMinusOneIsInvalid, ILibClangNativeArrayHandle<CompletionResult>
    {
        private bool _initialized = false;
        public CodeCompleteResultsHandle()
            : base(true)
        {
        }

        #region Properties to store the handles.

        /// <inheritdoc/>
        public UInt32 NumberOfElements { get; private set; }
        /// <inheritdoc/>
        public IntPtr ArrayBasePointer { get; private set; }

        #endregion

        /// <summary>
        /// Reads the native header struct at the handle. Until this runs, NumberOfElements and
        /// ArrayBasePointer stay zero and GetEnumerator throws.
        /// </summary>
        public void InitializeCompletionResults()
        {
            CodeCompleteResults codeComplete = (CodeCompleteResults)Marshal.PtrToStructure(this.handle, typeof(CodeCompleteResults));
            NumberOfElements = codeComplete.NumberOfResults;
            ArrayBasePointer = codeComplete.ResultsArray;         
            _initialized = true;
        }

        protected override bool ReleaseHandle()
        {
            NativeMethods.clang_disposeCodeCompleteResults(this.handle);
            return true;
        }

        public IEnumerator<CompletionResult> GetEnumerator()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException(@"You must call 'InitCompletionResults' before enumerating this object");
            }
            return new LibClangNativeEnumerator<CompletionResult>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
