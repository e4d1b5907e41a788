using System;
using FormatFlags = NationalInstruments.DAQmx.Api.Internal.ErrorFormatFlags;
using System.Collections.Concurrent;
using NationalInstruments.DAQmx.Resources;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Error text lookups through the native DAQmx API, in English.
    /// </summary>
    internal static class ErrorUtilities
    {
        /// <summary>
        ///  Represents the string that will be returned from the DAQmx API when it is unable to find the explanation for a requested status code.
        /// </summary>
        /// <remarks>
        ///  We will match on this string and thus be consistent with the DAQmxBaseErrorChecking.h and MDAQmxErrorChecking.cs.
        /// </remarks>
        public static readonly string ExplanationNotFound = "Explanation could not be found for the requested status code.\n"+
                                                            "\n" +
                                                            "Verify that the requested status code is correct.\n";

        /// <summary>
        /// Gets a string description of the specified status code
        /// </summary>
        /// <param name="errorCode">The error code whose description is being retrieved.</param>
        /// <returns>The status code's description</returns>
        public static string GetStaticDescription(int errorCode)
        {
            try
            {
                string desc = null;
                // Cached text is returned without a native call.
                if (s_staticDescriptionCache.TryGetValue(errorCode, out desc))
                {
                    return desc;
                }

                Api.Internal.ILogger logger = Api.Internal.DaqException.NullLogger;
                Api.Internal.DaqSystem.InternalGetLocalizedErrorString(Api.Internal.Language.Eng, errorCode, out desc, logger);

                // Null or empty results are not cached, so the lookup is tried again on the next
                // call.
                if (!string.IsNullOrEmpty(desc))
                {
                    // TryAdd keeps whichever thread stored the value first, and a racing duplicate
                    // is ignored.
                    s_staticDescriptionCache.TryAdd(errorCode, desc);
                }
            
                // May return null or empty when the lookup finds nothing.
                return desc;
            }           
            catch (DllNotFoundException)
            {
                //We are attempting to resolve an error for an external user.
                //We want to tell them that they don't have a driver installed 
                //if they are encountering a DllNotFoundException when calling
                //DAQmxErrChecking functions.  Therefore, we re-throw the exception.
                throw;
            }
        }

        /// <summary>
        /// Gets a string description of the last error that occurred.
        /// </summary>
        /// <returns>The last error's description</returns>
        public static string GetLastErrorDescription()
        {
            string ret = null;
            try
            {               
                Api.Internal.ILogger logger = Api.Internal.DaqException.NullLogger;
                //Grab both static and dynamic descriptions
                FormatFlags flags = FormatFlags.AddStatic | FormatFlags.AddDynamic;
                ret = null;
                // Returns formatted text for the last error recorded by the native library.
                Api.Internal.DaqSystem.InternalGetLastErrorFormattedText( Api.Internal.ADE.MStudio, Api.Internal.Language.Eng, flags, out ret, logger );
                
                return ret;
            }
            catch (DllNotFoundException)
            {
                //We are attempting to resolve an error for an external user.
                //We want to tell them that they don't have a driver installed 
                //if they are encountering a DllNotFoundException when calling
                //DAQmxErrChecking functions.  Therefore, we re-throw the exception.
                throw;
            }
        }

        /// <summary>
        ///  Replaces the text in a description for an error that matches old description with the text for the new error.
        /// </summary>
        /// <param name="description">The description of an error.</param>
        /// <param name="oldCode">The code for the old error.</param>
        /// <param name="newCode">The code for the new error.</param>
        /// <returns>
        ///   The error description with the text of the new error.
        /// </returns>
        public static string ReplaceStaticDescription(string description, int oldCode, int newCode)
        {
            // If the old code's text is not a prefix of the description, only the status-code line
            // is rewritten.
            string returnDescription = description;

            string oldDescriptionText = ErrorUtilities.GetStaticDescription(oldCode);
            string newDescriptionText = ErrorUtilities.GetStaticDescription(newCode);
            // StartsWith without a comparison argument is culture-sensitive. A null result from
            // GetStaticDescription skips the prefix swap.
            if (oldDescriptionText != null && description.StartsWith(oldDescriptionText))
            {

                returnDescription = description.Remove(0, oldDescriptionText.Length);
                returnDescription = newDescriptionText + returnDescription;
            }

            // Builds the "StatusCode: n" marker, for example "StatusCode: -200088", and swaps
            // every occurrence of it for the new code.
            string olderrorCodeDescription = string.Format("{0}: {1}", UsageTypes.StatusCode, oldCode);
            string newerrorCodeDescription = string.Format("{0}: {1}", UsageTypes.StatusCode, newCode);
            if (returnDescription.Contains(olderrorCodeDescription))
            {
                returnDescription = returnDescription.Replace(olderrorCodeDescription, newerrorCodeDescription);
            }

            return returnDescription;
        }
        
        /// <summary>
        /// Shared by all threads. It only grows and is never cleared.
        /// </summary>
        private static readonly ConcurrentDictionary<int, string> s_staticDescriptionCache = new ConcurrentDictionary<int, string>();
    }
}
