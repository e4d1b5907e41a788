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
