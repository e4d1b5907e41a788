using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;

namespace NationalInstruments.LabVIEW.Generator
{
    public static class NameValidator
    {
        public static string SanitizeAndValidateString(string input, out bool isValid)
        {
            // Normalization and underscore tripling happen before sanitizing, so only the changes
            // SanitizeString makes count as invalidating the name.
            string preSanitizedInput = PreSanitizeString(input);
            input = SanitizeString(preSanitizedInput);
            // A name is valid only when sanitizing left it untouched; any character replacement or
            // "@" prefix sets isValid to false.
            if (input.Equals(preSanitizedInput))
                isValid = true;
            else
                isValid = false;

            return input;
        }

        /// <summary>
        /// Does pre-sanitization that is unrelated to LabVIEW data types.
        /// This could be backwards-compatibility for changes in fundamental
        /// operation such as changes in Unicode specs.
        /// </summary>
        public static string PreSanitizeString(string input)
        {
            // Check for non-identical equivalent characters.  Replace with
            // consistent .NET-native version.
            input = input.Normalize();
            // Tripling every existing "__" keeps original double underscores apart from the "__"
            // prefix that getValidChar adds to replacement codes.
            input = input.Replace("__", "___");
            return input;
        }

        public static string SanitizeString(string input)
        {
            // A new C# provider is created on every call, so this check follows the C# identifier
            // and keyword rules.
            CodeDomProvider provider = CodeDomProvider.CreateProvider("C#");
            if (provider.IsValidIdentifier(input))
            {
                return input;
            }
            // These classes are the characters allowed to start an identifier; the next pattern
            // lists those allowed only after the first position.
            string lcase = @"(\p{Lu}|\p{Ll}|\p{Lt}|\p{Lm}|\p{Lo}|\p{Nl}|_)";
            string other = @"(\p{Mn}|\p{Mc}|\p{Nd}|\p{Pc}|\p{Cf})";
            char[] chars = input.ToCharArray();
            int counter = 0;
            // check from the first char
            foreach (char currentChar in chars)
            {
                if (counter == 0)
                {
                    // IF the 1st char isn't valid, fix it 
                    if (!Regex.IsMatch(currentChar.ToString(), lcase))
                    {
                        // IndexOf finds the first occurrence of this character, so when a bad
                        // character repeats, the earlier copy is replaced first and later passes
                        // reach the remaining ones.
                        int index = input.IndexOf(currentChar);
                        input = input.Remove(index, 1).Insert(index, getValidChar(currentChar.ToString()));
                    }
                }
                // other chars
                else
                {
                    // IF its valid -> continue to the next one
                    if (Regex.IsMatch(currentChar.ToString(), String.Format("({0}|{1})+", lcase, other)))
                    {
                    }
                    else
                    {
                        // Replacements lengthen input, so positions in chars no longer match
                        // input; the index is searched again rather than taken from the loop
                        // counter.
                        int index = input.IndexOf(currentChar);
                        input = input.Remove(index, 1).Insert(index, getValidChar(currentChar.ToString()));
                    }
                }
                counter++;
            }

            // it might still not be a valid identifier
            if (!provider.IsValidIdentifier(input))
            {
                // it could be a C# keyword
                string atString = "@" + input;
                // A keyword such as "class" passes the character checks but fails
                // IsValidIdentifier, and "@class" is accepted as a verbatim identifier.
                if (provider.IsValidIdentifier(atString))
                {
                    return atString;
                }

                // no other choices here
                return "unnamed";
            }
            return input;
        }

        public static string SanitizeClassName(string classname)
        {
            // A qualified name is a colon-separated list of segments; each ".lvlib" segment adds a
            // namespace part ending in "." and the ".lvclass" segment adds the class name.
            string[] split = classname.Split(new char[] { ':' });
            classname = "";
            foreach (string s in split)
            {
                // A segment shorter than six characters makes Substring throw, and a segment with
                // neither suffix is dropped.
                if (s.Substring(s.Length - 6, 6) == ".lvlib")
                    classname += SanitizeString(PreSanitizeString(s.Substring(0, s.Length - 6))) + ".";
                else if (s.Substring(s.Length - 8, 8) == ".lvclass")
                    classname += SanitizeString(PreSanitizeString(s.Substring(0, s.Length - 8)));
            }

            return classname;
        }

        public static string PascalName(string name)
        {
            // The cached culture data is cleared first, then a fresh thread reads the current
            // culture so that culture decides the casing of the first letters.
            Thread.CurrentThread.CurrentCulture.ClearCachedData();
            Thread thr = new Thread((s) =>
            {
                State state = (State)s;
                state.Result = Thread.CurrentThread.CurrentCulture;
            });
            State state1 = new State();
            thr.Start(state1);
            thr.Join();
            CultureInfo culture = state1.Result;

            // Words are split on single spaces, and each word gets its first character upper-cased
            // before being joined with no separator, so "my input value" becomes "MyInputValue";
            // empty pieces from repeated spaces are skipped.
            string[] split = name.Split(' ');
            string finalName = "";
            foreach (string s in split)
            {
                char[] chars = s.ToCharArray();
                if (chars.Length > 0)
                {
                    chars[0] = char.ToUpper(chars[0], culture);
                    finalName += new string(chars);
                }
            }
            return finalName;
        }

        public static string getValidChar(string str)
        {
            // Each byte of the character in the system default code page is written as decimal
            // digits and prefixed with "__", so one bad character turns into "__" followed by one
            // or more numbers.
            // A character the code page cannot represent is written as "__u" plus its UTF-16 code.
            Encoding strict = (Encoding)Encoding.Default.Clone();
            strict.EncoderFallback = EncoderFallback.ExceptionFallback;
            byte[] Bytes;
            String Result = "";
            try
            {
                Bytes = strict.GetBytes(str);
            }
            catch (EncoderFallbackException)
            {
                foreach (char c in str)
                {
                    Result += ((int)c).ToString();
                }
                return "__u" + Result;
            }
            foreach (byte b in Bytes)
            {
                Result += b.ToString();
            }
            return "__" + Result;
        }

        public static string GetCapitalizedName(string name)
        {
            StringBuilder sb = new StringBuilder(name);
            // An empty name makes sb[0] throw; a name that does not start with a letter is
            // returned unchanged.
            if (Char.IsLetter(sb[0]))
                sb[0] = Char.ToUpperInvariant(sb[0]);
            return sb.ToString();
        }

        public static string GetVariableName(string name)
        {
            StringBuilder sb = new StringBuilder(name);
            // A leading non-letter gets a "_" prefix instead, so "1x" becomes "_1x"; an empty name
            // throws.
            if (Char.IsLetter(sb[0]))
            {
                sb[0] = Char.ToLower(sb[0]);
                return sb.ToString();
            }
            else
            {
                return "_" + name;
            }
        }

        private class State
        {
            public CultureInfo Result;
        }
    }
}
