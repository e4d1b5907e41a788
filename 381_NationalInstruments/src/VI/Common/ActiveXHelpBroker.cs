namespace NationalInstruments.VI.Common
{
    using Microsoft.Win32;
    using NationalInstruments.ContextualHelp;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// A HelpBroker for the ActiveX library.
    /// </summary>
    [ExportHelpBroker("NI.VI.ActiveX")]
    public class ActiveXHelpBroker : DefaultHelpBroker
    {
        /// <summary>
        /// Registry path under HKEY_CLASSES_ROOT whose default value holds the folder of the help
        /// file.
        /// </summary>
        readonly string _testStandHelpRegKeyName = @"TypeLib\{B2794EF3-C0B6-11D0-939C-0020AF68E893}\1.0\HELPDIR";
        readonly string _testStandAPIReference = "TSAPIRef.chm";
        private string _contextHelp;
        private string _moreHelpLink;

        /// <summary>
        /// Get help associated with the specified parameters.
        /// </summary>
        /// <param name="domainId">The id specifying the document from where we should evaluate. </param>
        /// <param name="helpId">The id for which the help is required to be shown. </param>
        /// <param name="xmlElementCategory">The type of xmlelement.</param>
        /// <param name="xmlElementType">The type of help requested.</param>
        /// <param name="metadataLocator">An identifier into a metadata used by help document generation</param>
        /// <returns>The help content as XML, or an empty string.</returns>
        public override string GetHelpContent(string domainId, string helpId, string xmlElementCategory, string xmlElementType, HelpMetadataLocator metadataLocator)
        {
            string content = string.Empty;

            // Both help texts are built once and cached per broker; types other than these two
            // give an empty string.
            if (xmlElementType.Equals(HelpTypes.ContextHelp))
            {
                if (string.IsNullOrEmpty(this._contextHelp))
                {
                    var html = @"<p>Click on More help link for help.</p>";
                    _contextHelp = this.GetContentAsXML(HelpTypes.HtmlContentCategory, HelpTypes.ContextHelp, html);
                }

                content = this._contextHelp;
            }
            else if (xmlElementType.Equals(HelpTypes.MoreHelp))
            {
                if (string.IsNullOrEmpty(this._moreHelpLink))
                {
                    // If the registry key or value is missing, the path is only the bare file
                    // name, and that is the path the link is built from.
                    var activeXChmFilePath = this.GetTestStandChmFilePath();
                    var link = HelpCommonHelpers.CreateChmHelpLink(activeXChmFilePath, string.Empty, string.Empty, string.Empty);
                    _moreHelpLink = this.GetContentAsXML(HelpTypes.LinkCategory, HelpTypes.MoreHelp, link);
                }

                content = this._moreHelpLink;
            }

            return content;
        }

        private string GetContentAsXML(string category, string type, string content)
        {
            // The content is inserted without escaping, so it must already be valid XML.
            return string.Format("<{0} type=\"{1}\">{2}</{3}>", category, type, content, category);
        }

        private string GetTestStandChmFilePath()
        {
            using (var registryKey = Registry.ClassesRoot.OpenSubKey(_testStandHelpRegKeyName))
            {
                // A null default value gives just the file name, so no exception is thrown here.
                string registryValue = (string)registryKey?.GetValue(null);
                return System.IO.Path.Combine(registryValue ?? string.Empty, _testStandAPIReference);
            }
        }
    }
}
