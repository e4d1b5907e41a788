using System.Globalization;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.VI.SourceModel
{
    /// <summary>
    /// Written new (no part held it): the documentation of a growable node's terminal, whose texts name the terminal's
    /// number in the grown list ("element {0}").
    /// </summary>
    internal static class GrowableNodeDocumentation
    {
        /// <summary>
        /// Retrieves the terminal documentation under <paramref name="resourceName"/>, with <paramref name="terminalNumberToSubstitute"/>
        /// put in place of {0} in its texts; a negative number leaves the texts as they are.
        /// </summary>
        public static IDocumentation Retrieve(Element owner, string resourceName, int terminalNumberToSubstitute)
        {
            var documentation = ResourceBasedDocumentation.RetrieveForTerminal(owner.Host, owner, resourceName);
            if (terminalNumberToSubstitute < 0)
            {
                return documentation;
            }
            string number = terminalNumberToSubstitute.ToString(CultureInfo.CurrentCulture);
            return new Documentation(documentation)
            {
                Name = Substitute(documentation.Name, number),
                Description = Substitute(documentation.Description, number),
                InstanceName = Substitute(documentation.InstanceName, number),
            };
        }

        private static string Substitute(string text, string number)
        {
            return string.IsNullOrEmpty(text) ? text : text.Replace("{0}", number);
        }
    }
}
