/*
 * Supplies the diagram view model for a case-structure tunnel, choosing the images that draw it
 * and redrawing when its state changes. The constructor subscribes the view model to the tunnel's
 * inner terminals, its outer terminal and the owning structure, so their property changes reach
 * ModelPropertyChanged. RenderData draws a case selector one way and any other tunnel another.
 * ModelPropertyChanged adds a redraw when the owner's IgnoreUpperLowerCase property changes, since
 * that flag picks the selector image.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model associated with a given <see cref="CaseTunnel"/>.
    /// </summary>
    public class CaseTunnelViewModel : StackedStructureTunnelViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="CaseTunnelViewModel"/> for the given <see cref="NationalInstruments.VI.SourceModel.CaseTunnel"/>.
        /// </summary>
        /// <param name="element"><see cref="NationalInstruments.VI.SourceModel.CaseTunnel"/> to create a <see cref="CaseTunnelViewModel"/> for.</param>
        public CaseTunnelViewModel(NationalInstruments.VI.SourceModel.CaseTunnel element) : base(element)
        {
            // Each primary inner terminal is observed, so terminal changes such as wiring reach
            // this view model and can change the chosen tunnel image.
            foreach (var innerTerminal in Tunnel.PrimaryInnerTerminals)
            {
                NotificationManager.AddObserver(innerTerminal, this);
            }
            NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
            // The owner is observed because the ignore-case flag lives on the case structure, not
            // on the tunnel, and the selector image depends on it.
            NotificationManager.AddObserver(Element.Owner, this);
        }

        /// <summary>
        /// Gets the <see cref="CaseTunnel"/> associated with this <see cref="CaseTunnelViewModel"/>.
        /// </summary>
        public new CaseTunnel CaseTunnel => (CaseTunnel)Element;

        /// <inheritdoc/>
        protected override bool IsFormalPartOfStructure => Tunnel is CaseSelector;

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // A case selector is drawn as a frame stretched with 5-unit slicing, using the
                // ignore-case image when ignore-case mode is on and the filled image otherwise.
                if (Tunnel is CaseSelector selector)
                {
                    var uri = selector.InIgnoreCaseMode ? "Resources/Diagram/StructureTerminals/CaseSelectorTunnelIgnoreCase" : "Resources/Diagram/StructureTerminals/CaseSelectorTunnelFilled";

                    yield return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommonResource), uri),
                        Slicing = new SMThickness(5),
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Stretch
                    };

                    // The selector overlay, tinted by MaskBrush, is added only outside ignore-case
                    // mode, so the ignore-case selector is one image and the normal selector is
                    // two.
                    if (!selector.InIgnoreCaseMode)
                    {
                        yield return new ViewModelImageData(this)
                        {
                            ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/CaseSelectorTunnel"), 
                            MaskBrush = MaskBrush
                        };
                    }
                    // Ending here keeps the selector from also getting the plain tunnel images
                    // below.
                    yield break;
                }

                yield return BackgroundImageData;
                ResourceUri uri2;
                // The combined test must come first: an unwired tunnel with a default value takes
                // the filled block, an unwired tunnel without one takes the empty block, and a
                // satisfied tunnel takes the standard image.
                if (InputsNotSatisfied && DefaultIfUnwired)
                {
                    uri2 = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/FilledBlockTunnel");
                }
                else if (InputsNotSatisfied)
                {
                    uri2 = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/EmptyBlockTunnel");
                }
                else
                {
                    uri2 = new ResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/Tunnel");
                }

                yield return new ViewModelImageData(this)
                {
                    ImageUri = uri2,
                    Slicing = new SMThickness(4),
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    MaskBrush = MaskBrush
                };
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Base handling runs first, then changes from elements that are not attached are
            // ignored.
            if (modelElement.State != ElementState.Attached)
            {
                return;
            }

            if (propertyName == nameof(NationalInstruments.VI.SourceModel.CaseStructure.IgnoreUpperLowerCase))
            {
                // Re-render the tunnel to reflect the new state of the IgnoreCase property
                InvalidateRender();
            }
        }
    }
}
