using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.WebServer;

namespace NationalInstruments.HtmlVI.SourceModel
{
    internal class HtmlVIDomModel : DomModel
    {
        private readonly HtmlFrontPanelExecutionEngine _executionEngine;

        // Written new: the page's engine attributes, which no part declares. "engine" and "NATIVE" are the ones 318's
        // and 351's DOM models write; the Vireo engine's value and its source attribute follow them.
        private const string HtmlEngineAttribute = "engine";
        private const string HtmlVireoSourceAttribute = "vireo-source";
        private const string NativeEngine = "NATIVE";
        private const string VireoEngine = "VIREO";

        internal HtmlVIDomModel(HtmlFrontPanelExecutionEngine engine, HtmlFrontPanelLocation location, Uri relativeUriForVI) :
            base(location, relativeUriForVI)
        {
            _executionEngine = engine;
        }

        protected override void UpdateBodyAttributes(HtmlNode body, HtmlNode webAppElement, QualifiedName absoluteName, HtmlFrontPanelLocation location)
        {
            // The engine attribute is always written, whatever the location.
            webAppElement.SetAttributeValue(HtmlEngineAttribute, SerializeEngine(_executionEngine));
            
            // Outside the source location, the Vireo source points at the encoded via file name
            // built from the last part of the VI's name. At the source location the attribute is
            // removed.
            if (location != HtmlFrontPanelLocation.SourceName)
            {
                var relativeUri = ViaFileNameGenerator.GetEncodedViaFileName(absoluteName.Last);
                webAppElement.SetAttributeValue(HtmlVireoSourceAttribute, relativeUri);
            }
            else
            {
                webAppElement.Attributes.Remove(HtmlVireoSourceAttribute);
            }
        }

        private static string SerializeEngine(HtmlFrontPanelExecutionEngine engine)
        {
            switch (engine)
            {
                case HtmlFrontPanelExecutionEngine.Native:
                    return NativeEngine;
                case HtmlFrontPanelExecutionEngine.Vireo:
                    return VireoEngine;
                default:
                    // Only Native and Vireo can be serialized. Any other value, such as a cast
                    // integer, throws.
                    throw new ArgumentOutOfRangeException(nameof(engine), engine, LocalizationHelpers.NotLocalized("Invalid HtmlFrontPanelExecutionEngine"));
            }
        }

        public override IReadOnlyList<HtmlResource> GetStaticResources(HtmlFrontPanelLocation location)
        {
            // The engine is passed by its enum name. The resource list takes the older location enum, whose four
            // members have the same names and numbers as the first four here.
            return HtmlVIHtmlResources.Instance.ForConfiguration((VI.SourceModel.HtmlFrontPanelLocation)location, _executionEngine.ToString())
                .Select(r => new HtmlResource(r, null, defer: false, noModule: false, shippedInRte: false))
                .ToList().AsReadOnly();
        }

        public override Uri GetRelativeUriForStaticResource(HtmlResource resource, HtmlFrontPanelLocation location)
        {
            // Each resource r becomes the relative URI ControllerName + "/" + r.
            return new Uri(StaticResourceController.ControllerName + "/" + resource.Path, UriKind.Relative);
        }
    }
}
