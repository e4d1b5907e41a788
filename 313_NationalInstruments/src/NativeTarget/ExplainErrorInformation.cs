/*
 * Turns an error cluster of status, code and source string into readable error text. The source
 * string may start with a numeric header such as "<3>" that picks a protocol: legacy text with
 * optional <err> or <append> tags, a JSON object with location and description, a JSON call chain,
 * or a JSON list of several errors. GetExplainErrorInformation rewrites the source of a deep copy
 * into display text (and for the list form also sets the code), then hands all three fields to the
 * native execution library for formatting. For the list form, ReadMultipleDescriptions calls
 * ReadLocation and ReadDescription on each entry, and those parse that entry's own header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Text.RegularExpressions;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.NativeTarget.Runtime;
using Newtonsoft.Json;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Provides information about an error code or any instance that implmenets IErrorCluster.
    /// </summary>
    [Export(typeof(IExplainErrorInformationProvider))]
    public partial class ExplainErrorInformation: IExplainErrorInformationProvider
    {
        /// <summary>
        /// Both tags are found case-insensitively by CheckSpecialTags, and &lt;err&gt; is looked
        /// for before &lt;append&gt;.
        /// </summary>
        private const string ErrorTag = "<err>";
        private const string AppendTag = "<append>";

        /// <summary>
        /// The numeric values match the header number only for Legacy through JsonMultiple; Unknown
        /// stands for any other header number.
        /// </summary>
        private enum ErrorProtocol
        {
            Unknown = 0,
            Legacy = 1,
            JsonCallChain = 2,
            JsonLocation = 3,
            JsonMultiple = 4
        }

        /// <summary>
        /// The tag kind that CheckSpecialTags finds first in a legacy source string, which decides
        /// how ReadLegacyDescription builds its text.
        /// </summary>
        private enum ErrorTagType
        {
            NoTag = 0,
            Err,
            Append
        }

        /// <summary>
        /// Get a description, recommendation, status, code, and source from a given error cluster and formatted error location.
        /// </summary>
        /// <param name="errorCluster">A cluster containing error information that can be formatted</param>
        /// <returns>An ErrorInformation instance containing details of the error</returns>
        public ErrorInformation GetExplainErrorInformation(ICluster errorCluster)
        {
            // The cluster layout is index 0 status (bool), 1 code (int), 2 source (string); the
            // casts throw if an element holds another type.
            ICluster translatedCluster = TranslateNGErrorToCGError(errorCluster);
            bool status = (bool)translatedCluster[0];
            int code = (int)translatedCluster[1];
            string source = (string)translatedCluster[2];
            // The translated source, not the raw one, is what the native library formats, so
            // protocol headers and JSON never reach it.
            return NativeExecutionLibrary.Instance.GetFormattedErrorDescription(status, code, source);
        }

        /// <summary>
        /// Returns a modified deep copy, so the caller's cluster keeps its original header and
        /// JSON.
        /// </summary>
        private ICluster TranslateNGErrorToCGError(ICluster errorCluster)
        {
            bool status = (bool)errorCluster[0];
            int code = (int)errorCluster[1];
            string source = (string)errorCluster[2];

            // Note: We will create a deep copy of the cluster and mutate the copy instead of
            // mutating in place.
            ICluster deepCopiedCluster = ((IDeepCopyData)errorCluster).DeepCopy() as ICluster;

            // ParseProtocolHeader also strips the header from source, so every branch below works
            // on the body only.
            ErrorProtocol protocol = ParseProtocolHeader(ref source);
            switch (protocol)
            {
                case ErrorProtocol.JsonCallChain:
                    deepCopiedCluster[2] = JsonCallChainToDescription(source);
                    break;
                case ErrorProtocol.JsonLocation:
                    deepCopiedCluster[2] = JsonLocationToDescription(source);
                    break;
                // The list form carries no single code of its own, so a fixed nonzero code is
                // written to mark the cluster as an error.
                case ErrorProtocol.JsonMultiple:
                    // Set code to indicate there's an error
                    deepCopiedCluster[1] = 678100;
                    deepCopiedCluster[2] = JsonMultipleDescriptionsToSingleDescription(source);
                    break;
                // Legacy sources also land here and are kept as they are, minus any "<1>" header.
                case ErrorProtocol.Unknown:
                default:
                    deepCopiedCluster[2] = source;
                    break;
            }

            // Element 0 (status) is never changed; only the source, and in one case the code, are
            // replaced.
            return deepCopiedCluster;
        }

        /// <summary>
        /// The location text comes first, then &lt;err&gt;, a newline and the description, so a
        /// later legacy-style reader can split location from description at the tag.
        /// </summary>
        private string JsonCallChainToDescription(string source)
        {
            // UnflattenErrorCallChain returns the location text and passes the description through
            // its out parameter.
            var text = UnflattenErrorCallChain(source, out string description);
            if (!string.IsNullOrEmpty(description))
            {
                // The tag is added only when a description exists; with none, the result is just
                // the location text.
                description = ErrorTag + Environment.NewLine + description;
                description = description.TrimEnd();
            }
            return text + description;
        }

        private string JsonLocationToDescription(string source)
        {
            var text = UnflattenErrorLocation(source, out string description);
            if (!string.IsNullOrEmpty(description))
            {
                description = ErrorTag + Environment.NewLine + description;
                description = description.TrimEnd();
            }
            return text + description;
        }

        /// <summary>
        /// The entries are joined in the order they appear in the JSON list, after a "multiple
        /// locations" heading and the &lt;err&gt; tag.
        /// </summary>
        private string JsonMultipleDescriptionsToSingleDescription(string source)
        {
            // Results should be printed out in order reported
            var text = ReadMultipleDescriptions(source);
            // TrimEnd removes the trailing newline left by the last formatted entry.
            text = LocalizedStrings.MultipleLocations + ErrorTag + Environment.NewLine + text;
            text = text.TrimEnd();
            return text;
        }

        /// <summary>
        /// Gets only the location part of one source string, using whichever protocol its own
        /// header names.
        /// </summary>
        private string ReadLocation(string source)
        {
            // source is a local copy here, so stripping the header does not affect the caller's
            // string.
            ErrorProtocol protocol = ParseProtocolHeader(ref source);
            switch (protocol)
            {
                case ErrorProtocol.JsonCallChain:
                    return UnflattenErrorCallChain(source, out string _);
                case ErrorProtocol.JsonLocation:
                    return UnflattenErrorLocation(source, out string _);
                case ErrorProtocol.JsonMultiple:
                    return LocalizedStrings.MultipleLocations;
                // For legacy text the location is whatever comes before the first <err> or
                // <append> tag, or the whole string if there is no tag.
                case ErrorProtocol.Legacy:
                    CheckSpecialTags(source, out string _, out string location);
                    return location;
                case ErrorProtocol.Unknown:
                default:
                    return source;
            }
        }

        /// <summary>
        /// Returns an empty string when status is false and code is 0, which means there is neither
        /// an error nor a warning.
        /// </summary>
        private string ReadDescription(bool status, int code, string source)
        {
            var description = string.Empty;
            // If there is no error or warning being reported, there shouldn't be a description
            if (status || code != 0)
            {
                // When the JSON forms carry no description, ReadDescription falls back to the
                // error database entry for the code, the same way the Unknown case does.
                var protocol = ParseProtocolHeader(ref source);
                switch (protocol)
                {
                    case ErrorProtocol.Legacy:
                        description = ReadLegacyDescription(source, code);
                        break;
                    case ErrorProtocol.JsonMultiple:
                        description = ReadMultipleDescriptions(source);
                        break;
                    case ErrorProtocol.JsonLocation:
                        UnflattenErrorLocation(source, out string locationDescription);
                        if (string.IsNullOrEmpty(locationDescription))
                        {
                            // If there were no instructions from the node author, check the error DB
                            locationDescription = ErrorDatabase.GetDescriptionOrDefault(code);
                        }
                        description = locationDescription;
                        break;
                    case ErrorProtocol.JsonCallChain:
                        UnflattenErrorCallChain(source, out string describeMe);
                        if (string.IsNullOrEmpty(describeMe))
                        {
                            describeMe = ErrorDatabase.GetDescriptionOrDefault(code);
                        }
                        description = describeMe;
                        break;
                    // An unrecognized header version is not parsed further; the description comes
                    // only from the error database.
                    case ErrorProtocol.Unknown:
                    default:
                        description = ErrorDatabase.GetDescriptionOrDefault(code);
                        break;
                }
                // Remove Bold and Italics tags as they will not be shown in the UI
                description = RemoveBoldAndItalicsTags(description);
            }
            return description;
        }

        /// <summary>
        /// With &lt;err&gt; the text after the tag replaces the database description, and with
        /// &lt;append&gt; it follows the database text after a blank line.
        /// </summary>
        private string ReadLegacyDescription(string source, int code)
        {
            var tag = CheckSpecialTags(source, out var afterTag, out var _);
            switch (tag)
            {
                case ErrorTagType.Err:
                    return afterTag;
                // For example, code 5 with source "x<append>more" gives the database text for 5,
                // two newlines, then "more".
                case ErrorTagType.Append:
                    return ErrorDatabase.GetDescriptionOrDefault(code) + Environment.NewLine + Environment.NewLine + afterTag;
                case ErrorTagType.NoTag:
                    // falls through
                default:
                    return ErrorDatabase.GetDescriptionOrDefault(code);
            }
        }

        /// <summary>
        /// Expects a JSON array of objects with "status", "code" and "source" keys; malformed JSON
        /// gives an empty string instead of an exception.
        /// </summary>
        private string ReadMultipleDescriptions(string source)
        {
            List<Dictionary<string, object>> deserializedMessageList;

            try
            {
                deserializedMessageList = JsonConvert.DeserializeObject<List<Dictionary<string,object>>>(source);
            }
            catch (JsonReaderException)
            {
                return string.Empty;
            }

            string description = string.Empty;
            if (deserializedMessageList != null && deserializedMessageList.Count > 0)
            {
                // The counter goes up for null entries too, so each printed index matches the
                // entry's position in the JSON array.
                int indexCounter = 0;
                foreach (var message in deserializedMessageList)
                {
                    if (message != null)
                    {
                        message.TryGetValue("status", out var status);
                        message.TryGetValue("code", out var code);
                        message.TryGetValue("source", out var sourceObj);
                        // A missing or non-boolean status counts as false, which is labelled a
                        // warning.
                        bool boolStatus = status is bool b && b;
                        // Json.NET reads JSON integers as long, not int, so both are accepted
                        // here.
                        int intCode = code is long l ? (int)l : code is int c ? c : 0;
                        string sourceString = sourceObj as string ?? string.Empty;
                        // Each entry's source can carry its own protocol header, so it is parsed
                        // again through ReadLocation and ReadDescription.
                        string locationString = ReadLocation(sourceString);
                        if (string.IsNullOrEmpty(locationString))
                        {
                            locationString = LocalizedStrings.UnknownLocation;
                        }
                        string errorOrWarning = boolStatus ? LocalizedStrings.Error : LocalizedStrings.Warning;
                        string descriptionString = ReadDescription(boolStatus, intCode, sourceString);
                        // Entries are appended one after another; the format string decides any
                        // separator between them.
                        description += string.Format(
                            NativeTarget.Runtime.ErrorReportedFormattingStrings.ExplainErrorMultipleErrors,
                            indexCounter, errorOrWarning, intCode, locationString, descriptionString);
                    }
                    indexCounter++;
                }
            }
            return description;
        }

        /// <summary>
        /// Only the exact lower- and upper-case forms of &lt;b&gt;, &lt;i&gt; and their closing
        /// tags are removed; tags with attributes or spaces stay.
        /// </summary>
        private string RemoveBoldAndItalicsTags(string description)
        {
            // Remove bold and italics tags
            description = description.Replace("<b>", string.Empty);
            description = description.Replace("<B>", string.Empty);
            description = description.Replace("<i>", string.Empty);
            description = description.Replace("<I>", string.Empty);
            description = description.Replace("</b>", string.Empty);
            description = description.Replace("</B>", string.Empty);
            description = description.Replace("</i>", string.Empty);
            description = description.Replace("</I>", string.Empty);

            return description;
        }

        /// <summary>
        /// Splits source at the first matching tag. For example "abc&lt;ERR&gt;def" gives Err, with
        /// afterTag "def" and beforeTag "abc".
        /// </summary>
        private ErrorTagType CheckSpecialTags(string source, out string afterTag, out string beforeTag)
        {
            afterTag = string.Empty;
            beforeTag = string.Empty;
            var errorTagIndex = source.IndexOf(ErrorTag, StringComparison.InvariantCultureIgnoreCase);
            if (errorTagIndex >= 0)
            {
                afterTag = source.Substring(errorTagIndex + ErrorTag.Length);
                beforeTag = source.Substring(0, errorTagIndex);
                return ErrorTagType.Err;
            }

            // <append> is looked for only when there is no <err> anywhere in the string.
            var appendTagIndex = source.IndexOf(AppendTag, StringComparison.InvariantCultureIgnoreCase);
            if (appendTagIndex >= 0)
            {
                afterTag = source.Substring(appendTagIndex + AppendTag.Length);
                beforeTag = source.Substring(0, appendTagIndex);
                return ErrorTagType.Append;
            }

            // With no tag, the whole source counts as the part before a tag, and afterTag stays
            // empty.
            beforeTag = source;
            return ErrorTagType.NoTag;
        }

        /// <summary>
        /// Text with no header counts as Legacy and is left unchanged. For any header, the header
        /// is removed from source even when its number is unknown.
        /// </summary>
        private ErrorProtocol ParseProtocolHeader(ref string source)
        {
            // The header must start the string and hold only digits, so "<1x>" or " <1>" count as
            // having no header.
            Regex regex = new Regex(@"^<[0-9]+>");
            if (!regex.IsMatch(source))
            {
                return ErrorProtocol.Legacy;
            }
            Match match = regex.Match(source);
            string versionSubstring = match.Value;
            // For "<3>{...}" the match is "<3>" at index 0, so source becomes "{...}".
            source = source.Substring(match.Index + match.Value.Length);
            // The header length minus its two angle brackets: "<3>" has 3 characters, giving the
            // one-character version "3".
            int characterCount = versionSubstring.Length - 2;
            string version = versionSubstring.Substring(1, characterCount);
            if (version == "1")
            {
                return ErrorProtocol.Legacy;
            }
            else if (version == "2")
            {
                return ErrorProtocol.JsonCallChain;
            }
            else if (version == "3")
            {
                return ErrorProtocol.JsonLocation;
            }
            else if (version == "4")
            {
                return ErrorProtocol.JsonMultiple;
            }
            // Any other number, such as "<12>", gives Unknown, with the header already removed
            // from source.
            return ErrorProtocol.Unknown;
        }

        /// <summary>
        /// Returns the "loc" value and puts "desc" in description. A missing key gives null for
        /// that value, and bad JSON gives empty strings for both.
        /// </summary>
        private string UnflattenErrorLocation(string source, out string description)
        {
            try
            {
                var jsonLocationDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(source);
                if (jsonLocationDictionary != null)
                {
                    // TryGetValue sets description to null when "desc" is absent, which the
                    // callers' IsNullOrEmpty checks treat like no description.
                    jsonLocationDictionary.TryGetValue("desc", out description);
                    jsonLocationDictionary.TryGetValue("loc", out var location);
                    return location;
                }
                else
                {
                    description = string.Empty;
                    return string.Empty;
                }
            }
            catch (JsonReaderException)
            {
                description = string.Empty;
                return string.Empty;
            }
        }

        /// <summary>
        /// Gives a placeholder for an empty or null chain and the single entry for a one-element
        /// chain.
        /// </summary>
        private string CallChainToString(string[] callChain)
        {
            if (callChain == null || callChain.Length == 0)
            {
                return LocalizedStrings.UnknownLocation;
            }
            else if (callChain.Length == 1)
            {
                return callChain[0];
            }
            // The chain is built in reverse, so the last element is printed first.
            string text = callChain[0];
            for (int i = 1; i < callChain.Length; i++)
            {
                // For example ["A","B","C"] becomes "C", newline, "   -->B", newline, "   -->A".
                text = callChain[i] + Environment.NewLine + "   -->" + text;
            }
            return text;
        }
    }
}
