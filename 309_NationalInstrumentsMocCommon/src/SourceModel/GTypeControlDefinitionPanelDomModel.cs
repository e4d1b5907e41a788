/*
 * Tailors the generated HTML page for a control definition panel. Its overrides write the panel's
 * size as an inline style on the ni-front-panel element and switch the web application element to
 * the native engine with no remote-address attribute. They also choose static resource URIs and
 * the resource list by where the panel is shown.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.WebServer;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    internal sealed class GTypeControlDefinitionPanelDomModel : DomModel
    {
        public GTypeControlDefinitionPanelDomModel(HtmlFrontPanelLocation location, Uri relativeUriForModel)
            : base(location, relativeUriForModel)
        {
        }

        protected override void SetPanelSizeOnFrontPanelSection(ControlPanelModel frontPanel, HtmlNode frontPanelSection)
        {
            // Sizes are cast to int first, so a width of 300.7 is serialized from 300.
            string width = JsonModelDataTypeSerializer.SerializePositionString((int)frontPanel.Width);
            string height = JsonModelDataTypeSerializer.SerializePositionString((int)frontPanel.Height);

            HtmlNode niFrontPanel = HtmlDocument.DocumentNode.SelectSingleNode("//ni-front-panel");
            if (niFrontPanel != null)
            {
                // Replaces the whole style attribute; nothing is written when the page has no
                // ni-front-panel node.
                niFrontPanel.SetAttributeValue("style", $"width: {width}; height: {height};");
            }
        }

        protected override void UpdateBodyAttributes(HtmlNode body, HtmlNode webAppElement, QualifiedName absoluteName, HtmlFrontPanelLocation location)
        {
            webAppElement.SetAttributeValue("engine", "NATIVE");
            webAppElement.Attributes.Remove("remote-address");
        }

        public override Uri GetRelativeUriForStaticResource(HtmlResource resource, HtmlFrontPanelLocation location)
        {
            string slashIfNotModernFrontPanel = "/";
            // Example: a resource path P becomes ni-webvi-resource-v0/P for the native front panel
            // view and /P for every other location.
            if (location == HtmlFrontPanelLocation.FromNativeFrontPanelView)
            {
                slashIfNotModernFrontPanel = "ni-webvi-resource-v0/";
            }

            return new Uri(slashIfNotModernFrontPanel + resource.Path, UriKind.Relative);
        }

        public override IReadOnlyList<HtmlResource> GetStaticResources(HtmlFrontPanelLocation location)
        {
            return GTypeControlDefinitionPanelHtmlResources.Instance.ForConfiguration(location);
        }
    }
}
