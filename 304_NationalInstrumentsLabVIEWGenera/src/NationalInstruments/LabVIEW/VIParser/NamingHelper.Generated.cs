/*
 * Turns LabVIEW control, VI and enum-choice names into identifiers and keeps them unique within
 * one scope. CleanName is static and picks one of two rules by BuildConfig.UseLV2011Compatibility.
 * GenerateUniqueControlName cleans a name and passes it to AddName, which records each name in the
 * names map with a use count and appends that count on repeats. VIParser calls ClearNames before
 * each VI's parameters, so names are unique only within one VI.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.LabVIEW.Generator;

namespace NationalInstruments.LabVIEW.VIParser
{
    #region NamingHelperClass
    class NamingHelper
    {
        /// <summary>
        /// Maps each name handed out to how many times its base was requested; suffixed names are
        /// stored too, so none is handed out twice.
        /// </summary>
        Dictionary<String, int> names = new Dictionary<string, int>();

        protected internal string ExtractVIName(string path)
        {
            // With no backslash, LastIndexOf gives -1 and the whole path is kept.
            return (CleanName(path.Substring(path.LastIndexOf('\\') + 1)));
        }

        internal static String CleanName(String name)
        {
            if (BuildConfig.UseLV2011Compatibility)
            {
                StringBuilder vName = new StringBuilder(name);
                for (int i = 0; i < vName.Length; i++)
                {
                    if (!Char.IsLetterOrDigit(vName[i]))
                    {
                        vName[i] = '_';
                        if ((i > 0 && vName[i - 1] == '_') || (i == vName.Length - 1))
                        {
                            // Removing at i and then decrementing i makes the loop re-examine the
                            // character that shifted into slot i; a separator in the last position
                            // is dropped, so "x!" becomes "x" and "a  b" becomes "a_b".
                            vName.Remove(i--, 1);
                        }
                    }
                }

                // Input such as "a_!" still ends in an underscore after the loop, so one is
                // stripped here; then a leading digit is prefixed, so "3 dB" becomes "_3_dB".
                if (vName.Length > 0 && vName[vName.Length - 1] == '_')
                    vName.Remove(vName.Length - 1, 1);

                // An empty cleaned name, including an empty input, is returned as it is.
                if (vName.Length > 0 && Char.IsDigit(vName[0]))
                    vName.Insert(0, '_');

                return vName.ToString();
            }
            else
            {
                bool namePresent;
                string validName = NationalInstruments.LabVIEW.Generator.NameValidator.SanitizeAndValidateString(name, out namePresent);
                // When the validator reports namePresent, the original name is returned rather
                // than the sanitized one.
                if (namePresent)
                    return name;
                return validName;
            }
        }

        protected internal string GenerateUniqueControlName(string name)
        {
            name = CleanName(name);

            return AddName(name);
        }

        protected internal string AddName(string name)
        {
            // A repeat gets the new count appended, e.g. a second "x" yields "x2" and a third
            // "x3"; the result goes back through AddName so a suffixed name already in use gets
            // its own suffix.
            if (names.ContainsKey(name))
            {
                //increment number
                int number;
                names.TryGetValue(name, out number);
                names.Remove(name);
                names.Add(name, ++number);

                String newName = (name + number.ToString());

                return AddName(newName);
            }
            else
            {
                names.Add(name, 1);
                return name;
            }
        }
        protected internal void ClearNames()
        {
            names.Clear();
        }
    }

    #endregion
}
