using System;
using System.Collections;
using System.Collections.Generic;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
    public class ExampleCodeRecipe : Recipe
    {
        public const string ExampleCodeTemplateNameKey = "TemplateName";

        public ExampleCodeRecipe(IntPtr recipePtr) :
            base(recipePtr)
        {

        }

        public string GetTemplateName()
        {
            var name = string.Empty;

            // Only the first template counts; with no templates or a null first entry the result
            // is an empty string.
            if (Templates != null && Templates.Length > 0)
            {
                var template = Templates[0];
                if (template != null)
                {
                    name = NormalizeTemplateName(template.Name);
                }
            }

            return name;
        }

        /// <summary>
        /// Returns a hashtable mapping variable names to their values, together with
        /// the normalized template name.
        /// </summary>
        public IDictionary GetExampleCodeRecipeInfo()
        {
            IDictionary info = new Hashtable();
            if (Templates != null && Templates.Length > 0)
            {
                var template = Templates[0];
                if (template != null)
                {
                    var templateName = NormalizeTemplateName(template.Name);
                    // A template value whose name matches this key overwrites the template name,
                    // because values are written later.
                    info[ExampleCodeTemplateNameKey] = templateName;

                    foreach (TemplateValue values in template.Values)
                    {
                        if (values != null)
                        {
                            // Simply add the value by its string name.
                            info[values.Name] = values.Value;
                        }
                    }
                }
            }

            return info;
        }

        #region Local methods and members

        /// <summary>
        /// Takes the <paramref name="templateName"/> and transforms it to a
        /// safe identifier name.
        /// </summary>
        /// <param name="templateName">Specifies the name of the template, which is simply the
        /// option string checked by the user in the wizard dialog box.</param>
        /// <returns>The normalized name of the template name.</returns>
        private static string NormalizeTemplateName(string templateName)
        {
            ParameterCheck.ValidateNotEmpty(templateName, "templateName");
            return MakePascalCase(templateName);
        }

        /// <summary>
        /// Converts <paramref name="name"/> to PascalCase meaning that the first letter
        /// will be capitalized.
        /// </summary>
        /// <param name="name">Specifies the name to convert to PascalCase.</param>
        /// <returns>The normalized PascalCase name.</returns>
        private static string MakePascalCase(string name)
        {
            ParameterCheck.ValidateNotEmpty(name, "name");
            name = MakeAlphaNumeric(name);

            // MakeAlphaNumeric may strip every character, for example from "--"; such a name is
            // rejected here.
            ParameterCheck.ValidateNotEmpty(name, "name");
            var firstLetter = name[0];
            if (char.IsLower(firstLetter))
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(name);
                builder[0] = char.ToUpper(firstLetter);
                name = builder.ToString();
            }
            return name;
        }

        /// <summary>
        /// Converts <paramref name="name"/> to a string that only uses alphanumeric characters,
        /// capitalizing a lowercase letter that follows a removed character.
        /// </summary>
        /// <param name="name">Specifies the name to normalize so that it consist only
        /// of alphanumeric characters.</param>
        /// <returns>The normalized name.</returns>
        private static string MakeAlphaNumeric(string name)
        {
            ParameterCheck.ValidateNotEmpty(name, "name");
            var builder = new System.Text.StringBuilder(name);
            int index = 0;

            while (index < builder.Length)
            {
                var c = builder[index];
                if (char.IsLetterOrDigit(c))
                {
                    ++index;
                }
                else
                {
                    // After a removal the index stays put, so the next character is checked at the
                    // same spot.
                    builder.Remove(index, 1);

                    // Example: "my-task" becomes "myTask", and MakePascalCase then gives "MyTask".
                    // A digit or uppercase letter after a removed character is left as it is.
                    if (index < builder.Length && 
                        char.IsLower(builder[index]))
                    {
                        builder[index] = char.ToUpper(builder[index]);
                        // Skips the letter just capitalized; it is already known to be
                        // alphanumeric.
                        ++index;
                    }
                }
            }

            return builder.ToString();
        }

        #endregion
    }
}
