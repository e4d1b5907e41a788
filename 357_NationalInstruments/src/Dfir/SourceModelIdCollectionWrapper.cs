using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Compiler;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// SourceModelIdCollection wrapper that's conducive to serialization/de-serialization
    /// </summary>
    public static class SourceModelIdCollectionWrapper
    {
        /// <summary>
        /// Converts the actual SourceModelIdCollection collection to a flattened string.
        /// </summary>
        /// <param name="container">
        /// The source model id collection.
        /// </param>
        public static string ConvertToFlattenedString(this SourceModelIdCollection container)
        {
            // This method creates a "flattened" string version of this object where
            // all the information regarding the source model id collection is captured.
            // The string version is in the form of
            //
            // <number of SourceModelStack instances>;
            // {<ExtendedQualifiedName1>;<ExtendedQualifiedName2>;....<ExtendedQualifiedName N>;}
            //           .
            //           .
            //           .
            // {<ExtendedQualifiedName1>;<ExtendedQualifiedName2>;....<ExtendedQualifiedName N>;}
            //
            // Within the string version, each ExtendedQualifiedName is a flattened string version
            // of the represented supported types wrapped in ExtendedQualifiedName
            // The actual format of that string version can be seen by examining the
            // ConvertToFlattenedNodeIdentifier implementation.
            using (var pooledStringBuilder = PooledStringBuilder.GetInstance())
            {
                // The stack count is written first; the reader uses it to decide how many brace
                // groups to parse.
                pooledStringBuilder.Append(container.Count).Append(";");
                var enumerator = container.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    pooledStringBuilder.Append("{");
                    foreach (var extendedId in enumerator.Current)
                    {
                        // Each id ends with a ';', including the last one in the stack.
                        pooledStringBuilder.Append(ConvertToFlattenedNodeIdentifier(extendedId)).Append(';');
                    }

                    pooledStringBuilder.Append("}");
                }

                return pooledStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Converts the source model id collection wrapper from the flattened string
        /// version to the actual version.
        /// </summary>
        /// <param name="flattenedValue">
        /// The flattened string value.
        /// </param>
        public static SourceModelIdCollection ConvertFromFlattenedString(string flattenedValue)
        {
            // The count is never escaped, so the first ';' ends it.
            int indexOfFirstSemicolon = FindFirstUnescapedIndexOf(flattenedValue, ';');
            string numberOfSourceModelIdStackInstancesValue = flattenedValue.Substring(0, indexOfFirstSemicolon);
            string remainingSourceModelIdCollectionString = flattenedValue.Substring(indexOfFirstSemicolon + 1);
            int numIdStackInstances = Convert.ToInt32(numberOfSourceModelIdStackInstancesValue, CultureInfo.InvariantCulture);

            SourceModelIdCollection collection = new SourceModelIdCollection();

            // parse list of SourceModelIdCollection first
            for (int i = 0; i < numIdStackInstances; i++)
            {
                Log.Assert(1601238040u, remainingSourceModelIdCollectionString.StartsWith("{", StringComparison.Ordinal), "Unexpected character in SourceModelIdCollectionWrapper string");
                int indexOfFirst_RightBrace = FindFirstUnescapedIndexOf(remainingSourceModelIdCollectionString, '}');
                // Substring(1, index-2) drops the '{' and the trailing ';' before '}'. Only the
                // text up to the first '#' beyond index 3 is read, so each stack comes back as a
                // single id. Example: "{a#b#c;}" gives "a#b#c".
                ExtendedQualifiedName singleId = ConvertToExtendedQualifiedName(remainingSourceModelIdCollectionString.Substring(1,indexOfFirst_RightBrace-2));
                SourceModelIdCollection collection2 = new SourceModelIdCollection(singleId);
                collection.Append(collection2);

                // For the last group nothing follows '}', so the remaining string is kept as it
                // is.
                if (remainingSourceModelIdCollectionString.Length > (indexOfFirst_RightBrace + 1))
                {
                    remainingSourceModelIdCollectionString = remainingSourceModelIdCollectionString.Substring(indexOfFirst_RightBrace + 1);
                }
            }

            return collection;
        }

        /// <summary>
        /// Finds the first index of an unescaped character in a string
        /// </summary>
        /// <param name="stringToSearch">string to be searched for character</param>
        /// <param name="characterToFind">character to be found</param>
        private static int FindFirstUnescapedIndexOf(string stringToSearch, char characterToFind)
        {
            // The lookbehind skips a character that comes right after a backslash. If there is no
            // match, Index is 0.
            Regex reg = new Regex("(?<!\\\\)" + characterToFind);
            return reg.Match(stringToSearch).Index;
        }

        private static string ConvertToFlattenedNodeIdentifier(ExtendedQualifiedName extendedQualifiedName)
        {
            string dfirRootName = NationalInstruments.Compiler.ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(extendedQualifiedName);
            dfirRootName = EscapeDelimitingCharacters(dfirRootName);
            // Only the root name is escaped; the content id, subpart id and owning component name
            // are written as they are. The owning component is left out when it is empty.
            string returnValue = dfirRootName + "#" + extendedQualifiedName.SourceModelId.ToString() + "#" + extendedQualifiedName.SubpartId;

            if (!string.IsNullOrEmpty(extendedQualifiedName.OwningComponentRuntimeName))
            {
                returnValue += "#" + extendedQualifiedName.OwningComponentRuntimeName;
            }

            return returnValue;
        }

        private static ExtendedQualifiedName ConvertToExtendedQualifiedName(string text)
        {
            // Fields not in the text stay null: root name, content id, subpart id, then owning
            // component name.
            var strings = new string[4];
            int index = 0;
            bool lastWasEscapeCharacter = false;
            var currentString = new System.Text.StringBuilder();
            foreach (var character in text)
            {
                if (character.Equals('#') && !lastWasEscapeCharacter)
                {
                    // A fifth field would overflow the array; the rest of the text is dropped
                    // after the error is reported.
                    if (index == 3)
                    {
                        Log.ReportErrorInternal(1023673186u,
                            "Attempting to convert a runtime string to an ExtendedQualifiedName with too many delimiting '#'s ");
                        break;
                    }

                    strings[index] = currentString.ToString();
                    currentString.Clear();
                    ++index;
                }
                else if (character.Equals('\\') && index == 0)
                {
                    lastWasEscapeCharacter = true;
                }
                else
                {
                    // A backslash that did not escape a delimiter is put back, so other
                    // backslashes in the name round-trip.
                    if (lastWasEscapeCharacter && !IsEscapedDelimitingCharacter(character))
                    {
                        currentString.Append('\\');
                    }

                    currentString.Append(character);
                    lastWasEscapeCharacter = false;
                }
            }

            strings[index] = currentString.ToString();

            var extendedQualifiedName = NationalInstruments.Compiler.ExtendedQualifiedNameHelper.ParseDfirRootNameFromRuntimeString(strings[0]);
            var contentId = ContentId.Parse(strings[1]);
            var subpartId = strings[2];
            var owningComponentRuntimeName = strings[3];

            return ExtendedQualifiedName.CreateName(
                extendedQualifiedName.Name,
                owningComponentRuntimeName,
                extendedQualifiedName.ExtraInfo,
                contentId,
                subpartId);
        }

        private static readonly List<char> DelimitingCharacters = new List<char> {'#', ';', '{', '}' };

        /// <summary>
        /// Because certain strings contain one of the delimiting characters it is important to generate
        /// a non-delimiting equivalent prior to flattening.  A single backslash is used to escape any
        /// delimiting character ('#', ';', '{' and '}').  For example:
        /// CompileCFileGeneratorData#CompileCallFIMM# ==> CompileCFileGeneratorData\#CompileCallFIMM\#
        /// [ClassicConstantNamespace]ClassicColor#UserControl ==> [ClassicConstantNamespace]ClassicColor\#UserControl
        /// </summary>
        /// <param name="dfirRootName">runtime string to escape</param>
        private static string EscapeDelimitingCharacters(string dfirRootName)
        {
            foreach (var character in DelimitingCharacters)
            {
                string escapedVersion = "\\" + character;
                // Only the characters are escaped; backslashes already in the name are not
                // doubled.
                dfirRootName = dfirRootName.Replace(character.ToString(CultureInfo.InvariantCulture), escapedVersion);
            }
            return dfirRootName;
        }

        /// <summary>
        /// Determines if the passed-in character is one of the delimiting characters that get escaped with a single '\'
        /// </summary>
        /// <param name="character">character to test</param>
        private static bool IsEscapedDelimitingCharacter(char character)
        {
            return DelimitingCharacters.Contains(character);
        }
   }
}
