using System;
using System.Collections.Generic;
using System.Security;
using System.Text;
using Microsoft.Win32;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Helper class for generating code.
    /// </summary>
    public static class CodeGenerationUtilities
    {
        private const string CarriageReturn = "\r";

        private const string VerbatimCarriageReturn = "\\r";

        private const string Newline = "\n";

        private const string VerbatimNewline = "\\n";

        private const string Tab = "\t";

        private const string VerbatimTab = "\\t";

        /// <summary>
        /// Registry value name read under the machine-wide Measurement Studio key.
        /// </summary>
        private const string ErrorCheckRecipeValue = "DebugRecipe";

        private const string MeasurementStudioKey = @"SOFTWARE\National Instruments\Measurement Studio\";

        // This enables the recipe switch statement error checking inside the generated code. Since the recipes run in loops
        // we do not want this to be enabled by default in order to avoid performance degredation in the run loop. This should be
        // set to true on a machine level so that it is set to TRUE whenever the developers work on generating their driver.
        /// <summary>
        /// Indicates whether values of user input parameters are valid when generating code.
        /// </summary>
        public static bool ErrorCheckRecipe
        {
            get
            {
                // Initialize the the return value to false. If we have not explicitly been told
                // that we should error check then we should not do so.
                bool value = false;
                try
                {
                    // Only HKEY_LOCAL_MACHINE is consulted; a per-user setting has no effect.
                    using (RegistryKey localKey = Registry.LocalMachine.OpenSubKey(MeasurementStudioKey))
                    {
                        if (localKey != null)
                        {
                            object regValue = localKey.GetValue(ErrorCheckRecipeValue);
                            if (regValue != null)
                            {
                                int checkBoolValue = 0;
                                // Only a DWORD (boxed int) value is accepted; a string or QWORD
                                // value throws InvalidCastException, which is swallowed below and
                                // leaves checking off.
                                checkBoolValue = (int)regValue;
                                // Any value greater than zero will result in ErrorCheck evaluating to true;
                                if (checkBoolValue > 0) value = true;
                            }
                        }
                    }
                }
                catch (SecurityException)
                {
                }
                catch (InvalidCastException)
                {
                }
                // Registry access denied or an unexpected value type both yield false; the
                // registry is read again on every access.
                return value;
            }
        }

        /// <summary>
        /// Replaces all carriage returns, new lines, and tabs with verbatim versions of those characters.
        /// </summary>
        /// <param name="value">The original string.</param>
        /// <returns>The new string.</returns>
        /// <exception cref="ArgumentException">The specified value is null or empty.</exception>
        public static string ReplaceSpecialCharacters(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "value");
            }
            // Each backslash escape is written as two characters, so "a\tb" becomes the literal
            // text a\tb for embedding in source.
            value = value.Replace(CarriageReturn, VerbatimCarriageReturn);
            value = value.Replace(Newline, VerbatimNewline);
            return value.Replace(Tab, VerbatimTab);
        }

        /// <summary>
        /// Creates the code generated names for the input, output, and local
        /// variable template parameters for all the templates in the specified
        /// recipe.
        /// </summary>
        /// <param name="recipe">Recipe containing the template(s) to create code generated names for.</param>
        /// <exception cref="ArgumentNullException">The specified recipe is null.</exception>
        public static void CreateCodeGeneratedNames(Recipe recipe)
        {
            if (recipe == null)
            {
                throw new ArgumentNullException("recipe", Resources.ParameterNullError);
            }

            // Counts share one dictionary across inputs, outputs, template parameters and locals,
            // so names are unique across the whole recipe, and order decides which copy keeps the
            // bare name.
            Dictionary<string, int> codeGeneratedNames = new Dictionary<string, int>();

            foreach (VariableParameter input in recipe.Inputs)
            {
                input.CodeGeneratedName = CreateCodeGeneratedName(input.ParameterName, codeGeneratedNames);
            }

            foreach (LinkParameter output in recipe.Outputs)
            {
                output.CodeGeneratedName = CreateCodeGeneratedName(output.ParameterName, codeGeneratedNames);
            }

            foreach (Template template in recipe.Templates)
            {
                foreach (VariableParameter parameter in template.VariableParameters.Values)
                {
                    parameter.CodeGeneratedName = CreateCodeGeneratedName(parameter.ParameterName, codeGeneratedNames);
                }

                foreach (VariableParameter local in template.LocalVariables.Values)
                {
                    local.CodeGeneratedName = CreateCodeGeneratedName(local.ParameterName, codeGeneratedNames);
                }
            }
        }

        /// <summary>
        /// Makes the name in the specified string camel case.
        /// </summary>
        /// <param name="name">String to convert.</param>
        /// <returns>String in camel case.</returns>
        /// <exception cref="ArgumentException">The specified string is null or empty.</exception>
        public static string MakeCamelCase(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "name");
            }

            StringBuilder builder = new StringBuilder(name);
            MakeValidName(builder);
            if (builder.Length == 0)
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "name");
            }

            char current = builder[0];
            if (Char.IsUpper(current))
            {
                // MakeValidName may have shifted characters, so the first character is checked
                // after cleanup; a name that cleanup empties is rejected above.
                builder[0] = Char.ToLower(current);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Makes the name in the specified string Pascal case.
        /// </summary>
        /// <param name="name">String to convert.</param>
        /// <returns>String in Pascal case.</returns>
        /// <exception cref="ArgumentException">The specified string is null or empty.</exception>
        public static string MakePascalCase(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "name");
            }

            StringBuilder builder = new StringBuilder(name);
            MakeValidName(builder);
            if (builder.Length == 0)
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "name");
            }

            char current = builder[0];
            if (Char.IsLower(current))
            {
                builder[0] = Char.ToUpper(current);
            }

            return builder.ToString();
        }

        private static string CreateCodeGeneratedName(string name, Dictionary<string, int> codeGeneratedNames)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "name");
            }
            if (codeGeneratedNames == null)
            {
                throw new ArgumentNullException("codeGeneratedNames", Resources.ParameterNullError);
            }

            // The second use of "value" returns "value2", the third "value3"; the first keeps
            // "value". A generated name is recorded too, and a suffix already taken is skipped.
            if (codeGeneratedNames.ContainsKey(name))
            {
                string candidate;
                do
                {
                    codeGeneratedNames[name] = codeGeneratedNames[name] + 1;
                    candidate = name + codeGeneratedNames[name].ToString();
                }
                while (codeGeneratedNames.ContainsKey(candidate));
                codeGeneratedNames.Add(candidate, 1);
                return candidate;
            }

            codeGeneratedNames.Add(name, 1);
            return name;
        }

        private static void MakeValidName(StringBuilder name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name", Resources.ParameterNullError);
            }

            for (int i = 0; i < name.Length; i++)
            {
                if (!Char.IsLetterOrDigit(name[i]))
                {
                    // Removing a character shifts the next one into position i; it is capitalised,
                    // and i is stepped back so the loop rechecks that same position. Example:
                    // "sample rate" becomes "sampleRate".
                    name.Remove(i, 1);
                    if (i < name.Length)
                    {
                        if (Char.IsLower(name[i]))
                        {
                            name[i] = Char.ToUpper(name[i]);
                        }
                    }
                    i--;
                }
            }
        }
    }
}
