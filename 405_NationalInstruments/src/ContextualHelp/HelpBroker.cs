using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.ContextualHelp
{
    // Written new (declared in no part; 295's .NET and 316's ActiveX help brokers derive from it and export themselves with it).

    /// <summary>
    /// Exports a help broker (<see cref="DefaultHelpBroker"/>) for the help domain it answers.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportHelpBrokerAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportHelpBrokerAttribute"/> class.</summary>
        /// <param name="domain">The help domain the broker answers.</param>
        public ExportHelpBrokerAttribute(string domain)
            : base(typeof(DefaultHelpBroker))
        {
            Domain = domain;
        }

        /// <summary>Gets the help domain the broker answers.</summary>
        public string Domain { get; }
    }

    /// <summary>
    /// Gives the help content of a help id: by default the content the help files hold for it (the help index's file of
    /// the full help id, its <c>member</c> of that id, the element named by the category whose <c>type</c> is the kind of
    /// help asked for); a domain's broker overrides it to make its own.
    /// </summary>
    public class DefaultHelpBroker
    {
        /// <summary>Gets or sets the help index (which help file holds a help id).</summary>
        [Import(AllowDefault = true)]
        public HelpIndexPathLookup HelpIndex { get; set; }

        /// <summary>Gets the help content of a help id as XML (<c>&lt;category type="kind"&gt;content&lt;/category&gt;</c>).</summary>
        /// <param name="domainId">The help domain.</param>
        /// <param name="helpId">The help id within the domain.</param>
        /// <param name="xmlElementCategory">The category of the content (<see cref="HelpTypes.HtmlContentCategory"/>, ...).</param>
        /// <param name="xmlElementType">The kind of help (<see cref="HelpTypes.ContextHelp"/>, ...).</param>
        /// <param name="metadataLocator">The locator of the help's metadata, or null.</param>
        /// <returns>The content, or null when the help files hold none.</returns>
        public virtual string GetHelpContent(string domainId, string helpId, string xmlElementCategory, string xmlElementType, HelpMetadataLocator metadataLocator)
        {
            var fullHelpId = HelpCommonHelpers.CreateFullHelpId(domainId, helpId);
            var path = HelpIndex?.GetHelpFilePath(fullHelpId);
            var member = path == null ? null : XDocument.Load(path).Root?.Elements("member").FirstOrDefault(m => m.Attribute("id")?.Value.Trim() == fullHelpId);
            return member?.Elements(xmlElementCategory).FirstOrDefault(e => (string)e.Attribute("type") == xmlElementType)?.ToString();
        }
    }
}
