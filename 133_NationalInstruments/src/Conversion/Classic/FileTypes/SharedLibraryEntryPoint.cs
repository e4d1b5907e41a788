using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// In-memory representation of shared library call entry points.
    /// </summary>
    public class SharedLibraryEntryPoint
    {
        /// <summary>
        /// Gets or sets the symbol name.
        /// </summary>
        /// <value>
        /// The name of the symbol.
        /// </value>
        public string SymbolName { get; set; }
        /// <summary>
        /// Gets or sets the name of the user-facing.
        /// </summary>
        /// <value>
        /// The name of the user-facing.
        /// </value>
        public string UserFacingName { get; set; }
        /// <summary>
        /// Gets or sets the parameter settings.
        /// </summary>
        /// <value>
        /// The parameter settings.
        /// </value>
        public IEnumerable<ParameterInfo> ParameterSettings { get; set; }
        /// <summary>
        /// Gets or sets the calling convention.
        /// </summary>
        /// <value>
        /// The calling convention.
        /// </value>
        public CallingConvention CallingConvention { get; set; }
        /// <summary>
        /// Gets or sets the threading restriction.
        /// </summary>
        /// <value>
        /// The threading restriction.
        /// </value>
        public NativeMethodThreadingRestriction ThreadingRestriction { get; set; }
        /// <summary>
        /// Gets or sets the error checking level.
        /// </summary>
        /// <value>
        /// The error checking level.
        /// </value>
        public NativeMethodErrorCheckingLevel ErrorCheckingLevel { get; set; }
 
        /// <summary>
        /// Gets or sets the name of the reserve callback.
        /// </summary>
        /// <value>
        /// The name of the reserve callback.
        /// </value>
        public string ReserveCallbackName { get; set; }
         /// <summary>
        /// Gets or sets the name of the unreserve callback.
        /// </summary>
        /// <value>
        /// The name of the unreserve callback.
        /// </value>
        public string UnreserveCallbackName { get; set; }
        /// <summary>
        /// Gets or sets the name of the abort callback.
        /// </summary>
        /// <value>
        /// The name of the abort callback.
        /// </value>
        public string AbortCallbackName { get; set; }

        /// <summary>
        /// Gets or sets the XML shared library call document to which this entry point belongs.
        /// </summary>
        public SharedLibraryDocument SharedLibraryDocument { get; set; }

        /// <summary>
        /// Determins whether an entry point belongs to a shared library document.
        /// </summary>
        /// <param name="document">XML shared library call document.</param>
        public bool BelongToSharedLibraryDocument(SharedLibraryDocument document)
        {
            // Throws NullReferenceException if this entry point was never added to a document;
            // paths are compared with the == operator.
            return SharedLibraryDocument.PathType == document.PathType && 
                SharedLibraryDocument.PlatformSpecificPathToLibrary == document.PlatformSpecificPathToLibrary;
        }

        /// <summary>
        /// Equalses the specified entry point to compare.
        /// </summary>
        /// <param name="entryPointToCompare">The entry point to compare.</param>
        /// <returns></returns>
        public bool Equals(SharedLibraryEntryPoint entryPointToCompare)
        {
            // The cheaper scalar settings are compared before the parameter lists. UserFacingName
            // is not compared.
            if (!EntryPointSettingsAreEqual(entryPointToCompare))
            {
                return false;
            }


            // Parameters are compared by position, so the same parameters in a different order are
            // not equal.
            var paramInfoList = ParameterSettings.ToList();
            var paramInfoToCompareList = entryPointToCompare.ParameterSettings.ToList();

            if (paramInfoList.Count != paramInfoToCompareList.Count)
            {
                return false;
            }

            for (int i = 0; i < paramInfoList.Count(); i++)
            {
                if (!ParametersAreEqual(paramInfoList[i], paramInfoToCompareList[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private bool EntryPointSettingsAreEqual(SharedLibraryEntryPoint otherEntryPoint)
        {
            return AbortCallbackName == otherEntryPoint.AbortCallbackName
                && CallingConvention == otherEntryPoint.CallingConvention
                && ThreadingRestriction == otherEntryPoint.ThreadingRestriction
                && ReserveCallbackName == otherEntryPoint.ReserveCallbackName
                && UnreserveCallbackName == otherEntryPoint.UnreserveCallbackName
                && SymbolName == otherEntryPoint.SymbolName
                && ErrorCheckingLevel == otherEntryPoint.ErrorCheckingLevel;
        }

        private bool ParametersAreEqual(ParameterInfo parameterInfo, ParameterInfo otherParameterInfo)
        {
            if (!ParameterSettingsAreEqual(parameterInfo, otherParameterInfo))
            {
                return false;
            }

            // Parameter type is compared only when size and options already match.
            return parameterInfo.ParameterType.Equals(otherParameterInfo.ParameterType);
        }

        private bool ParameterSettingsAreEqual(ParameterInfo parameterInfo, ParameterInfo otherParameterInfo)
        {
            bool minimumSizeIsSet = MinimumSizeIsSet(parameterInfo.MinimumSize);
            bool otherMinimumSizeIsSet = MinimumSizeIsSet(otherParameterInfo.MinimumSize);
            // An unset size on both sides counts as equal whatever the raw string; example: null
            // and "<None>" match.
            if ((minimumSizeIsSet != otherMinimumSizeIsSet) ||
                (minimumSizeIsSet && parameterInfo.MinimumSize != otherParameterInfo.MinimumSize))
            {
                return false;
            }

            if (parameterInfo.Options != otherParameterInfo.Options)
            {
                return false;
            }

            return true;
        }

        private bool MinimumSizeIsSet(string minimumSizeString)
        {
            // Both null/empty and the literal "<None>" mean no minimum size.
            return !String.IsNullOrEmpty(minimumSizeString) &&
                   minimumSizeString != "<None>";
        }

    }
}
