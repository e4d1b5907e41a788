using System;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using NationalInstruments.Core;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    internal class HtmlVIDomModel : DomModel
    {
        private readonly HtmlFrontPanelExecutionEngine _executionEngine;

        internal HtmlVIDomModel(HtmlFrontPanelExecutionEngine engine, HtmlFrontPanelLocation location, Uri relativeUriForVI, CommonModel.PanelIdGeneratorForRuntime idGeneratorForRuntime) :
            base(location, relativeUriForVI, idGeneratorForRuntime)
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

        public override IReadOnlyList<Uri> GetRelativeUrisForStaticResources(HtmlFrontPanelLocation location)
        {
            // The engine is passed by its enum name. Each resource name r becomes the relative URI
            // ControllerName + "/" + r.
            return HtmlVIHtmlResources.Instance.ForConfiguration(location, _executionEngine.ToString())
                .Select(r => new Uri(StaticResourceController.ControllerName + "/" + r, UriKind.Relative))
                .ToList().AsReadOnly();
        }
    }
}
