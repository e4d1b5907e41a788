using System;
using System.Collections.Generic;
using HtmlAgilityPack;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.WebServer;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The HTML document of a control definition's panel, whose page runs on the native engine and loads
    /// <see cref="ControlDefinitionPanelHtmlResources"/> from the web server's root. Written new (declared in no part)
    /// from its caller, <see cref="ControlDefinitionPanelModel"/>.
    /// </summary>
    internal sealed class ControlDefinitionDomModel : DomModel
    {
        public ControlDefinitionDomModel(HtmlFrontPanelLocation location, Uri relativeUriForDocument)
            : base(location, relativeUriForDocument)
        {
        }

        protected override void UpdateBodyAttributes(HtmlNode body, HtmlNode webAppElement, QualifiedName absoluteName, HtmlFrontPanelLocation location)
        {
            webAppElement.SetAttributeValue("engine", "NATIVE");
            webAppElement.Attributes.Remove("remote-address");
        }

        public override Uri GetRelativeUriForStaticResource(HtmlResource resource, HtmlFrontPanelLocation location)
        {
            return new Uri("/" + resource.Path, UriKind.Relative);
        }

        public override IReadOnlyList<HtmlResource> GetStaticResources(HtmlFrontPanelLocation location)
        {
            return ControlDefinitionPanelHtmlResources.Instance.ForConfiguration(location);
        }
    }
}
