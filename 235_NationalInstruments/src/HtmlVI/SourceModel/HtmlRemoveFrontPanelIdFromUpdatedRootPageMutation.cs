/*
 * Upgrades saved web VI pages by deleting the control id attribute from the ni-front-panel element
 * held in each HtmlFrontPanel element's UpdatedRootPage attribute. Each value is parsed whole as
 * HTML, with no prefix removed. It is re-serialized only when an ni-front-panel element exists.
 * Unparsable pages and pages without that element are returned unchanged, so they do not count as
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HtmlAgilityPack;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Forward mutation that removes the ni-control-id="FrontPanelCanvas" attribute from a ni-front-panel element
    /// </summary>
    public class HtmlRemoveFrontPanelIdFromUpdatedRootPageMutation : ForwardMutation
    {
        private static readonly XName FrontPanelElementName =
            XName.Get("HtmlFrontPanel", HtmlVINamespaceSchema.ParsableNamespaceName);

        private static readonly XName UpdatedRootPageAttributeName =
            XName.Get("UpdatedRootPage");

        public HtmlRemoveFrontPanelIdFromUpdatedRootPageMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Returns true only if some attribute value was replaced; addedNamespaces is always null.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            var changed = false;
            foreach (var frontPanelElement in rootElement.Descendants(FrontPanelElementName))
            {
                var updatedRootPageAttribute = frontPanelElement.Attribute(UpdatedRootPageAttributeName);
                if (updatedRootPageAttribute == null) continue;
                var originalValue = updatedRootPageAttribute.Value;
                var mutatedValue = MutateUpdatedRootPageToRemoveFrontPanelControlId(originalValue);
                if (originalValue == mutatedValue) continue;
                changed = true;
                updatedRootPageAttribute.Value = mutatedValue;
            }
            return changed;
        }

        private string MutateUpdatedRootPageToRemoveFrontPanelControlId(string originalValue)
        {
            var document = LoadPageIntoHtmlDocument(originalValue);

            // there is a parse error, abort the mutation
            if (document.ParseErrors.Any())
                return originalValue;

            // Only the first ni-front-panel in document order is handled.
            var frontPanelElement = document.DocumentNode.SelectSingleNode("//ni-front-panel");

            if (frontPanelElement != null)
            {
                // The null-conditional makes a missing attribute harmless. The page is still
                // re-serialized, and the new string is compared with the original by the caller.
                frontPanelElement.Attributes[Constants.VireoControlIdAttributeName]?.Remove();
                return HtmlDocumentAsString(document);
            }

            return originalValue;
        }

        private static HtmlDocument LoadPageIntoHtmlDocument(string originalValue)
        {
            var document = HtmlGenerationHelpers.CreateHtmlDocument();
            var htmlReader = new StringReader(originalValue);
            document.Load(htmlReader);
            return document;
        }

        private static string HtmlDocumentAsString(HtmlDocument document)
        {
            // The invariant culture keeps the output independent of the current locale.
            var htmlWriter = new StringWriter(CultureInfo.InvariantCulture);
            document.Save(htmlWriter);
            htmlWriter.Flush();
            return htmlWriter.GetStringBuilder().ToString();
        }
    }
}
