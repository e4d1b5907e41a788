using System;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// This structure corresponds to Clang's structure CXSourceLocation.
    /// It remains opaque and we should not access its data members.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources", Justification = "This is just data")]
    public struct SourceLocation
    {
// disable warnings that these variables are unused
// but it is critical that this structure layout match that of the native CxSourceLocation
#pragma warning disable 169 // "field never used"
#pragma warning disable 649 // "field never assigned"
        private IntPtr _pointerData1;
        /// <summary>
        /// These fields must stay in this order and of these types; they are marshalled by value to
        /// native calls that read them as CXSourceLocation.
        /// </summary>
        private IntPtr _pointerData2;
        private UInt32 _intData;
#pragma warning restore 169
#pragma warning restore 649

        /// <summary>
        /// Get the range description artifact for this location.
        /// This maps to Clang's clang_getExpansionLocation method.
        /// </summary>
		public LocationRange GetTextLocationRange()
		{
            UInt32 line, column, offset;
            IntPtr file;
            // The expansion location reports where a macro was used, not where it was defined.
            NativeMethods.clang_getExpansionLocation(this, out file, out line, out column, out offset);
            string filename = LibClangUtilities.GetClangString(NativeMethods.clang_getFileName, file);
            // Stays Invalid when clang reports no line, leaving only the file name set.
            Core.TextOffsetRange offsetRange = Core.TextOffsetRange.Invalid;
            Core.PositionRange rowColumnRange = Core.PositionRange.Invalid;
            if (line >= 1)
            {
                //Always set the start and end of our range to be the same point
                //Because the underlying Clang data is a known point and not a range.
                //Setting the start==end means that any insertions at the point we're interested
                //*in* will be considered equally interesting when looking for information about
                //nearby points.  If instead we made this 0 length range,
                //*Before* would mean insertions after the current location are considered to be
                //the same as our current location.
                offsetRange = new Core.TextOffsetRange((int)offset, (int)offset);
                rowColumnRange = new Core.PositionRange((int)line, (int)column, (int)line, (int)column);
            }


            return new LocationRange(filename, offsetRange, rowColumnRange);
		}

        /// <summary>
        /// Get the line number for this source location
        /// </summary>
        public UInt32 GetLineNumber()
        {
            // Unlike GetTextLocationRange this uses clang_getFileLocation, so the two can give
            // different lines for code that comes from a macro.
            UInt32 line, column, offset;
            IntPtr file;
            NativeMethods.clang_getFileLocation(this, out file, out line, out column, out offset);
            // Zero when the location has no file.
            return line;
        }
    }
}
