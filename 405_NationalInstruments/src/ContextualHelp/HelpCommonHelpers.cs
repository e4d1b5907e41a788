using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): the help identifiers that the commands and view models of 341, 309, 351, 381
    // and others hand to the context help. An identifier is its domain and its id joined by ':' (as the command ids
    // "NI.SystemDocumentCommands:MainHeaderGroupCommand" and "NI.LV.CNode.CNodeFrame:CNode.input" that the tree writes
    // out), with a further ':' part when a qualifier (such as the name of a moc) is given.

    /// <summary>Builds the full help identifiers of the context help.</summary>
    public static class HelpCommonHelpers
    {
        /// <summary>The separator of a help identifier's parts.</summary>
        private const char Separator = ':';

        /// <summary>Creates the full help identifier of <paramref name="id"/> in <paramref name="domain"/>.</summary>
        /// <param name="domain">The help domain.</param>
        /// <param name="id">The id within the domain.</param>
        /// <returns>The full help identifier.</returns>
        public static string CreateFullHelpId(string domain, string id)
        {
            return CreateFullHelpId(domain, id, null);
        }

        /// <summary>
        /// Creates the full help identifier of <paramref name="id"/> in <paramref name="domain"/>, qualified by
        /// <paramref name="qualifier"/> when it is not empty.
        /// </summary>
        /// <param name="domain">The help domain.</param>
        /// <param name="id">The id within the domain.</param>
        /// <param name="qualifier">The qualifier (such as a moc's name), or null.</param>
        /// <returns>The full help identifier.</returns>
        public static string CreateFullHelpId(string domain, string id, string qualifier)
        {
            var helpId = domain + Separator + id;
            return string.IsNullOrEmpty(qualifier) ? helpId : helpId + Separator + qualifier;
        }

        /// <summary>Opens a help page (its web address) in the user's web browser; nothing happens for no or a malformed address.</summary>
        /// <param name="host">The composition host of the application that asks.</param>
        /// <param name="link">The address of the help page.</param>
        public static void LaunchHelpLink(ICompositionHost host, string link)
        {
            LaunchProductWebRequestHelpers.LaunchProductWebRequest(host, link);
        }
    }
}
