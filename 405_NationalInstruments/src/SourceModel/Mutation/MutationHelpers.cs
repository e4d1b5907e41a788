using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Helpers of the mutations of saved files.
    /// </summary>
    public static class MutationHelpers
    {
        private const string ProjectElementName = "Project";

        /// <summary>
        /// Reads a saved value written with its type tag in front ("[int]5"): when the text carries the given tag,
        /// gives the text after it.
        /// </summary>
        /// <param name="input">The saved text.</param>
        /// <param name="tag">The type tag looked for ("int", "double", ...).</param>
        /// <param name="value">The text after the tag, or null when the text doesn't carry the tag.</param>
        /// <returns>Whether the text carries the tag.</returns>
        public static bool ParseTagString(string input, string tag, out string value)
        {
            var prefix = "[" + tag + "]";
            if (input != null && input.StartsWith(prefix, System.StringComparison.Ordinal))
            {
                value = input.Substring(prefix.Length);
                return true;
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Gets whether a saved file is a project file: its root holds the project.
        /// </summary>
        /// <param name="rootElement">The root element of the file.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsProjectFile(XElement rootElement)
        {
            return rootElement != null && (rootElement.Name.LocalName == ProjectElementName
                || rootElement.Elements().Any(element => element.Name.LocalName == ProjectElementName));
        }
    }
}
