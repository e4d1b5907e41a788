using System;
using Microsoft.Win32;
using NationalInstruments.ContextualHelp;

namespace NationalInstruments.NativeTarget.VI.Design
{
    /// <summary>
    /// Broker responsible for fetching and returning help content
    /// </summary>
    [ExportHelpBroker("NI.VI.ActiveX")]
    public class ActiveXHelpBroker : DefaultHelpBroker
    {
        /// <summary>
        /// The default value of the registry key named here holds the help directory, and the CHM
        /// file name below is appended to it.
        /// </summary>
        private readonly string _testStandHelpRegKeyName = "TypeLib\\{B2794EF3-C0B6-11D0-939C-0020AF68E893}\\1.0\\HELPDIR";
        private readonly string _testStandAPIReference = "TSAPIRef.chm";
        private string _contextHelp;
        private string _moreHelpLink;

        /// <summary>
        /// Gets help content for a specific help id
        /// </summary>
        /// <param name="domainId">Help Domain</param>
        /// <param name="helpId">Specific Help Id</param>
        /// <param name="xmlElementCategory">Xml Element Category</param>
        /// <param name="xmlElementType">Xml Element Type</param>
        /// <param name="metadataLocator">Content Locator utility</param>
        /// <returns>Xml Content</returns>
        public override string GetHelpContent(string domainId, string helpId, string xmlElementCategory,
            string xmlElementType, HelpMetadataLocator metadataLocator)
        {
            // Element types other than context help and more help fall through and return an empty
            // string.
            string content = string.Empty;

            // return context sensitive help
            if (xmlElementType.Equals(HelpTypes.ContextHelp))
            {
                // The XML is built once and cached for the life of the broker, so later requests
                // return the same string.
                if (string.IsNullOrEmpty(_contextHelp))
                {
                    string contentText = "<p>Click on More help link for help.</p>";
                    _contextHelp = GetContentAsXML(HelpTypes.HtmlContentCategory, HelpTypes.ContextHelp, contentText);
                }

                content = _contextHelp;
            }
            // return help link for more help
            else if (xmlElementType.Equals(HelpTypes.MoreHelp))
            {
                // The link is cached after the first build, so a help directory installed or moved
                // later is not picked up until a new broker is created.
                if (string.IsNullOrEmpty(_moreHelpLink))
                {
                    // Create the help link
                    string helpLink = HelpCommonHelpers.CreateChmHelpLink(GetTestStandChmFilePath(), string.Empty,
                        string.Empty, string.Empty);
                    _moreHelpLink = GetContentAsXML(HelpTypes.LinkCategory, HelpTypes.MoreHelp, helpLink);
                }

                content = _moreHelpLink;
            }

            return content;
        }

        // wraps the content in the appropriate xml tags
        private string GetContentAsXML(string category, string type, string content)
        {
            // The category is written into both the opening and the closing tag. The content is
            // inserted without escaping, so it must already be valid markup.
            return string.Format("<{0} type=\"{1}\">{2}</{3}>", category, type, content, category);
        }

        // gets the path of the chm file where the TS ActiveX reference file is installed
        private string GetTestStandChmFilePath()
        {
            // When the key is missing, hkey is null and the null-conditional yields null.
            // A null folder gives just the bare file name, not an exception.
            using (RegistryKey hkey = Registry.ClassesRoot.OpenSubKey(_testStandHelpRegKeyName))
            {
                return System.IO.Path.Combine((string)hkey?.GetValue(null) ?? string.Empty, _testStandAPIReference);
            }
        }
    }
}
