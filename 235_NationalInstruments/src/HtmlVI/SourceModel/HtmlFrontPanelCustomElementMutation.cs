/*
 * Upgrades saved web VI pages. Each HtmlFrontPanel element's UpdatedRootPage attribute holds an
 * HTML page, optionally prefixed by a type marker. The mutation parses that page, swaps the
 * section with id FrontPanelCanvas for an ni-front-panel element, and places it inside a wrapper
 * that carries the front panel wrapper ids. Pages that fail to parse are left alone. Pages that
 * already hold ni-front-panel, or that lack the section, are only rewritten when the body itself
 * carries the wrapper id. In that case the ids move off the body onto a wrapper. MutateForward
 * reports whether any attribute value changed.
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
    /// Forward mutation that replaces the section "FrontPanelCanvas" with an ni-front-panel element and places the
    /// element within the front panel wrapper element with id "FrontPanelWrapper"
    /// </summary>
    internal class HtmlFrontPanelCustomElementMutation : ForwardMutation
    {
        /// <summary>
        /// Prefix that marks the attribute value's type. It is stripped before parsing and always
        /// written back in front of the result.
        /// </summary>
        private static readonly string AttributeTypeString = "[string]";

        private static readonly XName FrontPanelElementName =
            XName.Get("HtmlFrontPanel", HtmlVINamespaceSchema.ParsableNamespaceName);

        private static readonly XName UpdatedRootPageAttributeName =
            XName.Get("UpdatedRootPage");

        public HtmlFrontPanelCustomElementMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// addedNamespaces is always null because only attribute text is rewritten. Elements
        /// without the attribute, or whose value comes back equal, are skipped, so the result is
        /// true only when at least one value was replaced.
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
                var mutatedValue =
                    MutateSourcePanelUpdateFrontPanelSectionIntoCustomElement(originalValue);
                if (originalValue == mutatedValue) continue;
                changed = true;
                updatedRootPageAttribute.Value = mutatedValue;
            }
            return changed;
        }

        private static string MutateSourcePanelUpdateFrontPanelSectionIntoCustomElement(string originalValue)
        {
            // The returned value always begins with the marker, so a value that lacked it comes
            // back different and counts as changed even when its HTML is untouched.
            var attributeType = originalValue.StartsWith(AttributeTypeString, StringComparison.Ordinal);
            var contents =
                MutateSourcePanelFrontPanelSectionToCustomElement(attributeType
                    ? originalValue.Substring(AttributeTypeString.Length)
                    : originalValue);

            return AttributeTypeString + contents;
        }

        private static string MutateSourcePanelFrontPanelSectionToCustomElement(string originalValue)
        {
            var document = LoadPageIntoHtmlDocument(originalValue);

            // there is a parse error, abort the mutation
            if (document.ParseErrors.Any())
                return originalValue;

            // It is assumed that there will be only one element with id: FrontPanelCanvas and tag type section in document.
            var frontPanelSection = document.DocumentNode.SelectSingleNode("//section[@id=\"FrontPanelCanvas\"]");
            // Finding this element means the page already has the custom element.
            var frontPanelElement = document.DocumentNode.SelectSingleNode("//ni-front-panel");

            // if we have already added the front panel element or there is no section we should abort
            if (frontPanelSection == null || frontPanelElement != null)
            {
                // Example: ni-front-panel sits directly under a body that carries the wrapper id.
                // The ids are removed from the body, and an empty element with the wrapper class
                // is deleted. Then the ni-front-panel is moved into a new wrapper div that gets
                // the ids.
                var body = document.DocumentNode.SelectSingleNode("//body");
                if (ShouldRemoveWrapperIdFromBody(body))
                {
                    RemoveWrapperIDsFromBody(document, body);
                    if (frontPanelElement != null)
                        GetOrCreateWrapperElementWithIdsAndReparent(document, frontPanelElement.ParentNode, frontPanelElement);
                    return HtmlDocumentAsString(document);
                }
                
                // Returning the very same string makes MutateForward skip this attribute.
                return originalValue;
            }

            // The wrapper is set up first because the new element then replaces the section inside
            // the wrapper rather than inside the body.
            var frontPanelWrapper = GetOrCreateWrapperElementWithIdsAndReparent(document, frontPanelSection.ParentNode, frontPanelSection);

            CreateFrontPanelElementAndReparent(document, frontPanelSection, frontPanelWrapper);

            return HtmlDocumentAsString(document);
        }

        private static HtmlDocument LoadPageIntoHtmlDocument(string originalValue)
        {
            var document = HtmlGenerationHelpers.CreateHtmlDocument();
            var htmlReader = new StringReader(originalValue);
            document.Load(htmlReader);
            return document;
        }

        private static bool ShouldRemoveWrapperIdFromBody(HtmlNode body)
        {
            // Attribute names are compared exactly. A body without the attribute yields null, and
            // the method returns false.
            var wrapperId = body.Attributes.FirstOrDefault(x => x.Name == Constants.VireoControlIdAttributeName);

            var shouldRemoveWrapperId = wrapperId?.Value == Constants.FrontPanelWrapperId;

            return shouldRemoveWrapperId;
        }

        private static void RemoveWrapperIDsFromBody(HtmlDocument document, HtmlNode body)
        {
            body.Attributes.Remove(Constants.VireoControlIdAttributeName);
            body.Attributes.Remove(Constants.ViRefAttributeLabel);

            var frontPanelWrapper = document.DocumentNode.SelectSingleNode(
                $"//*[@class=\"{Constants.FrontPanelWrapperStyleClass}\"]");
            // Only an empty or whitespace-only wrapper is removed, so one with content keeps its
            // children. When no wrapper is found, the comparison is false and nothing is removed.
            if (frontPanelWrapper?.InnerHtml.Trim().Length == 0)
            {
                frontPanelWrapper.Remove();
            }
        }

        private static HtmlNode GetOrCreateWrapperElementWithIdsAndReparent(HtmlDocument document,
            HtmlNode parentNode,
            HtmlNode nodeToWrap)
        {
            // When the parent is not body, the existing parent itself becomes the wrapper and only
            // receives the ids; no div or class is added.
            var frontPanelWrapper = parentNode;

            if (parentNode.Name == Constants.HtmlBodyTagName)
            {
                frontPanelWrapper = document.CreateElement(Constants.HtmlDivTagName);
                // ReplaceChild puts the div at the node's position before the node is appended
                // into it, so the sibling order is kept.
                parentNode.ReplaceChild(frontPanelWrapper, nodeToWrap);
                frontPanelWrapper.AppendChild(nodeToWrap);
                frontPanelWrapper.SetAttributeValue(Constants.HtmlClassAttributeName,
                    Constants.FrontPanelWrapperStyleClass);
            }

            frontPanelWrapper.SetAttributeValue(Constants.ViRefAttributeLabel, string.Empty);
            frontPanelWrapper.SetAttributeValue(Constants.VireoControlIdAttributeName, Constants.FrontPanelWrapperId);
            return frontPanelWrapper;
        }

        private static void CreateFrontPanelElementAndReparent(HtmlDocument document, HtmlNode frontPanelSection,
            HtmlNode infPanelWrapper)
        {
            var customElement = document.CreateElement(Constants.FrontPanelWebElementName);
            customElement.SetAttributeValue(Constants.VireoControlIdAttributeName, Constants.FrontPanelCanvasId);
            // Only the section's inner HTML is copied; the section's own attributes, including its
            // id, are dropped.
            customElement.InnerHtml = frontPanelSection.InnerHtml;
            // The section must be a direct child of the wrapper, which the previous step
            // guarantees.
            infPanelWrapper.ReplaceChild(customElement, frontPanelSection);
        }

        private static string HtmlDocumentAsString(HtmlDocument document)
        {
            // The invariant culture keeps the serialized page independent of the current locale.
            var htmlWriter = new StringWriter(CultureInfo.InvariantCulture);
            document.Save(htmlWriter);
            htmlWriter.Flush();
            return htmlWriter.GetStringBuilder().ToString();
        }
    }
}
