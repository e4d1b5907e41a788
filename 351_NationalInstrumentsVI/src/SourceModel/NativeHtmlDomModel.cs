/*
 * Adapts the HTML document built by the base DomModel for the native engine. The ni-front-panel
 * element is sized from the panel's width and height. The web app element is marked with engine
 * NATIVE, and it gets a remote-address only for browser live edit and preview. Static resources
 * and their relative URIs are chosen by front-panel location.
 */
using HtmlAgilityPack;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.WebServer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Common;
using System;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel
{
  internal class NativeHtmlDomModel : NationalInstruments.PanelCommon.SourceModel.DomModel
  {
    internal NativeHtmlDomModel(NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation location, Uri relativeUriForVI)
      : base(location, relativeUriForVI)
    {
    }

    protected override void SetPanelSizeOnFrontPanelSection(
      ControlPanelModel frontPanel,
      HtmlNode frontPanelSection)
    {
      // HTML panels keep their own sizing and get no inline size.
      if (frontPanel.IsHtmlPanel)
        return;
      // The (int) cast truncates the size before serializing, so a width of 300.7 is written as
      // 300.
      string positionString1 = JsonModelDataTypeSerializer.SerializePositionString((float) (int) frontPanel.Width);
      string positionString2 = JsonModelDataTypeSerializer.SerializePositionString((float) (int) frontPanel.Height);
      HtmlNode htmlNode = this.HtmlDocument.DocumentNode.SelectSingleNode("//ni-front-panel");
      // When there is no ni-front-panel element, the document is left unchanged.
      if (htmlNode == null)
        return;
      // Replaces any existing style attribute as a whole rather than merging with it.
      htmlNode.SetAttributeValue("style", string.Format("width: {0}; height: {1};", (object) positionString1, (object) positionString2));
    }

    protected override void UpdateBodyAttributes(
      HtmlNode body,
      HtmlNode webAppElement,
      QualifiedName absoluteName,
      NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation location)
    {
      webAppElement.SetAttributeValue("engine", "NATIVE");
      // In every other location, any remote-address attribute already present is removed.
      if (location == NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.WebBrowserLiveEdit || location == NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.WebBrowserPreview)
        webAppElement.SetAttributeValue("remote-address", ":8181/remotepanel");
      else
        webAppElement.Attributes.Remove("remote-address");
    }

    public override Uri GetRelativeUriForStaticResource(
      HtmlResource resource,
      NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation location)
    {
      // Preview and any unlisted location use the root prefix. Example: a resource path "a.js"
      // becomes "/a.js" in preview and "ni-webvi-resource-v0/a.js" in the execution engine or live
      // edit.
      string path = "/";
      switch (location)
      {
        case NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.ExecutionEngineFrontPanel:
        case NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.WebBrowserLiveEdit:
          path = "ni-webvi-resource-v0/";
          break;
        case NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation.WebBrowserPreview:
          break;
      }
      return new Uri(path + resource.Path, UriKind.Relative);
    }

    public override IReadOnlyList<HtmlResource> GetStaticResources(
      NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation location)
    {
      // The resource set comes from NativeVIHtmlResources for the given location.
      return (IReadOnlyList<HtmlResource>) NativeVIHtmlResources.Instance.ForConfiguration(location);
    }
  }
}
