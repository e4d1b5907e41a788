using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// String Helpers
    /// </summary>
    public static class StringHelpers
    {
        /// <summary>
        /// Splits with escape algorithm. 
        /// Note: This method is chosen for parsing argument identifiers in alt-text and command strings because no better .NET
        /// method is available. Specifically, I wanted to pick out argument names in the format 
        /// "This is ##an argument## name" and "This is ##a com##mand".
        /// Regular expressions will actually not handle this properly in .NET, because they can only look back a fixed # of characters.
        /// see: 
        /// http://social.msdn.microsoft.com/Forums/en-US/regex/thread/fc0a9084-356d-498c-9ac9-03c38c5fe16f
        /// http://stackoverflow.com/questions/253418/regex-with-so-called-match-all-escape-character
        /// </summary>
        public static string[] SplitWithEscape(this string input, char separator, char escape)
        {
            // Equal characters would make every separator read as an escape, so they are rejected
            // before any input is checked.
            if (separator == escape)
            {
                throw new ArgumentException("separator and escape must be different");
            }
            if (input == null)
            {
                // Null input gives null, while an empty string gives a one-element array holding
                // an empty string.
                return null;
            }
            List<string> splitInputs = new List<string>();
            bool isInEscapeCharacter = false;
            StringBuilder arg = new StringBuilder();
            for (int index = 0; index < input.Length; index++)
            {
                // An escape makes the next character literal, whether it is a separator, an escape
                // or anything else, and the escape itself is dropped. With ',' and '^', "a,b^,c"
                // splits into "a" and "b,c".
                if (!isInEscapeCharacter && input[index] == escape)
                {
                    isInEscapeCharacter = true;
                }
                else
                {
                    if (isInEscapeCharacter || input[index] != separator)
                    {
                        arg.Append(input[index]);
                    }
                    else
                    {
                        // Adjacent separators yield empty entries: "a,,b" gives "a", "", "b".
                        splitInputs.Add(arg.ToString());
                        arg.Clear();
                    }
                    isInEscapeCharacter = false;
                }
            }
            // The last piece is always added, so n unescaped separators give n+1 entries. A lone
            // escape at the very end is dropped.
            splitInputs.Add(arg.ToString());
            return splitInputs.ToArray();
        }

        /// <summary>
        /// Given an already encoded base string and inputs, add each input to the end in encoded form.
        /// </summary>
        /// <param name="alreadyEncodedBase"></param>
        /// <param name="inputsToEncode"></param>
        /// <param name="separator"></param>
        /// <param name="escapeCharacter"></param>
        /// <returns></returns>
        public static string ConcatenateToEncodedBase(string alreadyEncodedBase, IEnumerable<string> inputsToEncode, char separator, char escapeCharacter)
        {
            // This is the inverse of SplitWithEscape. Each input gets a leading separator, and its
            // separators and escapes are escaped. Base "x" and input "a,b", with ',' and '^', give
            // "x,a^,b". With an empty base, splitting the result yields a leading empty entry.
            StringBuilder encodedArgs = new StringBuilder(alreadyEncodedBase);
            foreach (string arg in inputsToEncode)
            {
                encodedArgs.Append(separator);
                StringBuilder encodedArg = new StringBuilder();
                foreach (char character in arg)
                {
                    if (character == separator || character == escapeCharacter)
                    {
                        encodedArg.Append(escapeCharacter);
                    }
                    encodedArg.Append(character);
                }
                encodedArgs.Append(encodedArg.ToString());
            }
            return encodedArgs.ToString();
        }
    }
}
