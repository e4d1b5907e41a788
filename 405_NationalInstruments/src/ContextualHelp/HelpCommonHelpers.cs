using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.HelpServer;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part): the help identifiers that the commands and view models of 341, 309, 351, 381
    // and others hand to the context help. An identifier is its domain and its id joined by ':' (as the command ids
    // "NI.SystemDocumentCommands:MainHeaderGroupCommand" and "NI.LV.CNode.CNodeFrame:CNode.input" that the tree writes
    // out), with a further ':' part when a qualifier (such as the name of a moc) is given.

    /// <summary>Builds the full help identifiers of the context help.</summary>
    public static partial class HelpCommonHelpers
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

        /// <summary>
        /// Qualifies a help identifier with the name of the model of computation whose editor shows the view model (the
        /// resource <see cref="NationalInstruments.Design.MocResourceNames.MocIdentifier"/> seen from its view); unchanged
        /// when none is found.
        /// </summary>
        /// <param name="helpId">The help identifier.</param>
        /// <param name="viewModel">The view model the help is asked for.</param>
        /// <returns>The full help identifier.</returns>
        public static string CreateFullHelpIdWithMoc(string helpId, IViewModel viewModel)
        {
            var moc = NationalInstruments.Design.ViewModelResourceExtensions.TryFindResource(viewModel, NationalInstruments.Design.MocResourceNames.MocIdentifier) as string;
            return string.IsNullOrEmpty(moc) ? helpId : helpId + Separator + moc;
        }

        /// <summary>
        /// Gets the file name of the static image the context help shows for a help identifier (223's C node passes its
        /// domain and id joined by '_'; its terminals pass the full identifier): the separators become '_', as a PNG.
        /// </summary>
        /// <param name="helpId">The help identifier.</param>
        /// <returns>The image's file name.</returns>
        public static string ConstructContextHelpStaticImagePath(string helpId)
        {
            return helpId.Replace(Separator, '_') + ".png";
        }

        /// <summary>
        /// Gets the path of the photo of the model a help identifier stands for (341's context help model image): the
        /// static image of the identifier (<see cref="ConstructContextHelpStaticImagePath"/>) in the help resources
        /// folder, or null when there is none.
        /// </summary>
        /// <param name="helpId">The help identifier.</param>
        /// <param name="host">The composition host the help is shown in.</param>
        /// <returns>The photo's path, or null.</returns>
        public static string GetModelPhotoPath(string helpId, ICompositionHost host)
        {
            if (string.IsNullOrEmpty(helpId))
            {
                return null;
            }
            var path = System.IO.Path.Combine(HelpWebServer.HelpResourcesPath, ConstructContextHelpStaticImagePath(helpId));
            return System.IO.File.Exists(path) ? path : null;
        }

        /// <summary>
        /// Splits a full help identifier made by <see cref="CreateFullHelpId(string, string, string)"/> into its domain,
        /// its id and its qualifier; the parts it lacks are empty.
        /// </summary>
        /// <param name="fullHelpId">The full help identifier.</param>
        /// <param name="domain">The help domain (the whole text when it has no separator).</param>
        /// <param name="id">The id within the domain.</param>
        /// <param name="qualifier">The qualifier.</param>
        public static void RetrieveHelpIdComponents(string fullHelpId, out string domain, out string id, out string qualifier)
        {
            var parts = (fullHelpId ?? string.Empty).Split(new[] { Separator }, 3);
            domain = parts[0];
            id = parts.Length > 1 ? parts[1] : string.Empty;
            qualifier = parts.Length > 2 ? parts[2] : string.Empty;
        }

        /// <summary>
        /// Splits a help identifier into its domain and the rest (its id, with its qualifier if it has one).
        /// </summary>
        /// <param name="fullHelpId">The help identifier.</param>
        /// <param name="domain">The help domain (the whole text when it has no separator).</param>
        /// <param name="idAndQualifier">What follows the domain, or empty.</param>
        public static void RetrieveHelpIdComponents(string fullHelpId, out string domain, out string idAndQualifier)
        {
            var parts = (fullHelpId ?? string.Empty).Split(new[] { Separator }, 2);
            domain = parts[0];
            idAndQualifier = parts.Length > 1 ? parts[1] : string.Empty;
        }

        /// <summary>Opens a help page (its web address) in the user's web browser; nothing happens for no or a malformed address.</summary>
        /// <param name="host">The composition host of the application that asks.</param>
        /// <param name="link">The address of the help page.</param>
        public static void LaunchHelpLink(ICompositionHost host, string link)
        {
            LaunchProductWebRequestHelpers.LaunchProductWebRequest(host, link);
        }

        /// <summary>Opens a help page of the application's own help, as <see cref="LaunchHelpLink"/> does; nothing happens
        /// for no or a malformed address.</summary>
        /// <param name="host">The composition host of the application that asks.</param>
        /// <param name="link">The address of the help page (a link of <see cref="GetMoreHelpLink"/>).</param>
        public static void InvokeNIHelpLink(ICompositionHost host, string link)
        {
            LaunchHelpLink(host, link);
        }

        /// <summary>
        /// Gets the link to more help on a help identifier: its page under the application's online help (the namespace
        /// and version that the exported online help support of the greatest weight names) on the help web server
        /// (<c>/{namespace}/{version}/{id}</c>). There is none (null) for no identifier, no online help support, a help
        /// server that is not running, or no content provider of that namespace to serve the page.
        /// </summary>
        /// <param name="uniqueId">The help identifier.</param>
        /// <param name="host">The composition host of the application that asks.</param>
        /// <returns>The address of the page, or null.</returns>
        public static string GetMoreHelpLink(string uniqueId, ICompositionHost host)
        {
            if (string.IsNullOrEmpty(uniqueId) || host == null)
            {
                return null;
            }
            var support = host.GetSharedExportedValues<IOnlineHelpSupport>()
                .OrderByDescending(s => s.GetType().GetCustomAttributes(typeof(ExportOnlineHelpSupportAttribute), false).OfType<ExportOnlineHelpSupportAttribute>().FirstOrDefault()?.Weight ?? 0)
                .FirstOrDefault();
            var server = host.GetSharedExportedValueOrDefault<HelpWebServer>();
            if (support == null || server?.BaseAddress == null)
            {
                return null;
            }
            var path = string.Join("/", new[] { support.OnlineHelpNamespace, support.OnlineHelpVersion, uniqueId }.Select(Uri.EscapeDataString));
            return server.ServesContent(path) ? new Uri(server.BaseAddress, path).AbsoluteUri : null;
        }

        /// <summary>
        /// Gets the link to a page of a compiled help file (316's ActiveX help broker links its server's help so): the help
        /// file's address, then the topic inside it and the anchor on the topic's page when they are given, and the window
        /// to show it in; null for no file. Written new from its caller (which gives only the file).
        /// </summary>
        /// <param name="chmFilePath">The path of the compiled help file.</param>
        /// <param name="topic">The page inside the file, or empty.</param>
        /// <param name="anchor">The anchor on the page, or empty.</param>
        /// <param name="window">The help window to show the page in, or empty.</param>
        /// <returns>The link, or null.</returns>
        public static string CreateChmHelpLink(string chmFilePath, string topic, string anchor, string window)
        {
            if (string.IsNullOrEmpty(chmFilePath))
            {
                return null;
            }
            var link = new Uri(System.IO.Path.GetFullPath(chmFilePath)).AbsoluteUri;
            if (!string.IsNullOrEmpty(topic))
            {
                link += "::/" + topic.TrimStart('/');
            }
            if (!string.IsNullOrEmpty(anchor))
            {
                link += "#" + anchor;
            }
            if (!string.IsNullOrEmpty(window))
            {
                link += ">" + window;
            }
            return link;
        }

        /// <summary>
        /// Gets the link to the specifications of a help identifier (341's Specifications command): the page of more help
        /// (<see cref="GetMoreHelpLink"/>) of the identifier qualified by "Specifications"; null when there is none.
        /// </summary>
        /// <param name="uniqueId">The help identifier.</param>
        /// <param name="host">The composition host of the application that asks.</param>
        /// <returns>The address of the page, or null.</returns>
        public static string GetSpecificationsLink(string uniqueId, ICompositionHost host)
        {
            return string.IsNullOrEmpty(uniqueId) ? null : GetMoreHelpLink(uniqueId + Separator + "Specifications", host);
        }
    }
}
