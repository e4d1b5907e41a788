/*
 * Defines a placeholder visual model that is parsed from its own XML element in the panel-common
 * namespace. The factory initializes a new instance and turns off its panel label. Each read of
 * RenderData builds a nine-grid from a vector placeholder image. The replacement merge script is
 * taken from the originating envoy's merge-script data.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents a visual placeholder for a control created via the project explorer in the UI
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This was an existing violation that has been suppressed on the class to avoid code analysis noise.")]
    public class TransientPlaceholderControlModel : DragDropPlaceholderVisualModel
    {
        private const string ElementName = "TransientPlaceholderControl";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        /// <summary>
        /// Create a new transient placeholder control.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the placeholder.</param>
        /// <returns>The newly created placeholder control.</returns>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        public static TransientPlaceholderControlModel Create(IElementCreateInfo elementCreateInfo)
        {
            var control = new TransientPlaceholderControlModel();
            control.Initialize(elementCreateInfo);
            // Runs after Initialize and marks the new control so it does not get a panel label.
            PanelLabel.SetShouldGetLabel(control, false);
            return control;
        }

        /// <inheritdoc/>
        public override RenderDataCollection RenderData
        {
            // A new collection is built on every get, so the vector image is loaded again each
            // time the property is read.
            get => new RenderDataCollection
            {
                new NineGridData
                {
                    VectorSource = NineGridParsing.LoadVectorImage(
                        typeof(PlatformFrameworkResourceKey),
                        "Image;Resources/Panel/PlaceholderControl.xml")
                }
            };
        }

        /// <inheritdoc/>
        public override string GetReplacementMergeScript()
        {
            var originatingEnvoy = OriginatingEnvoy;
            // Takes the first merge-script entry whose clipboard format equals this placeholder's
            // ClipboardDataFormat; FirstOrDefault yields null when no entry matches.
            var mergeScript = ProvideMergeScriptDataHelpers.GetMergeScriptData(originatingEnvoy).FirstOrDefault(data => data.ClipboardDataFormat == ClipboardDataFormat);
            // The null-conditional returns null, rather than throwing, when no matching entry was
            // found.
            return mergeScript?.MergeText;
        }
    }
}
