/*
 * Draws a case structure tunnel and redraws it when a case selector's case-sensitivity setting
 * changes. The constructor subscribes this view model to the tunnel's inner and outer terminals
 * and its owning structure, so their property changes reach ModelPropertyChanged. RenderData
 * returns a stack of images whose order sets the layering: selector tunnels get a filled or
 * ignore-case image plus an optional mask layer, and other tunnels get the background plus one
 * tunnel image chosen by wiring state.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a Case Structure Tunnel
    /// </summary>
    public class CaseTunnelViewModel : StackedStructureTunnelViewModel
    {
        /// <summary>
        /// Ctor of the CaseTunnelViewModel
        /// </summary>
        /// <param name="element">The case tunnel model</param>
        public CaseTunnelViewModel(CaseTunnel element) : base(element)
        {
            // Each primary inner terminal, the outer terminal and the owner are observed so that
            // changes on any of them call ModelPropertyChanged, not just changes on the tunnel
            // itself.
            foreach (var terminal in Tunnel.PrimaryInnerTerminals)
                NotificationManager.AddObserver(terminal, this);
            NotificationManager.AddObserver(Tunnel.PrimaryOuterTerminal, this);
            NotificationManager.AddObserver(Element.Owner, this);
        }

        /// <summary>
        /// Case Tunnel Accessor
        /// </summary>
        public CaseTunnel CaseTunnel
        {
            get { return (CaseTunnel)Element; }
        }

        /// <summary>
        /// Render Data as Background Image with backdrop fill
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // A selector tunnel is drawn entirely by this branch and never reaches the
                // block-tunnel images below.
                if (Tunnel is CaseSelector)
                {
                    var selector = Tunnel as CaseSelector;
                    // The ignore-case image replaces the filled image, so a user can see the
                    // selector's case-sensitivity mode on the diagram.
                    var renderPath = selector.InIgnoreCaseMode
                        ? "Resources/Diagram/StructureTerminals/CaseSelectorTunnelIgnoreCase"
                        : "Resources/Diagram/StructureTerminals/CaseSelectorTunnelFilled";
                    yield return new ViewModelImageData(this)
                    {
                        Slicing = new SMThickness(5f),
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        ImageUri = new ResourceUri(typeof(MocCommonResource), renderPath)
                    };

                    // The masked overlay is added only in the normal mode, so an ignore-case
                    // selector shows its single image without the mask brush.
                    if (!selector.InIgnoreCaseMode)
                    {
                        //Put the mask tunnel on top of everything, otherwise our colors wind up getting overwritten.
                        yield return new ViewModelImageData(this)
                        {
                            ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/CaseSelectorTunnel"),
                            MaskBrush = MaskBrush,
                        };
                    }
                    // Ends the sequence here so the generic background and tunnel images are not
                    // stacked on the selector images.
                    yield break;
                }

                yield return BackgroundImageData;
                ResourceUri tunnelUri;
                // The combined test must come first: if InputsNotSatisfied were tested alone
                // first, a tunnel that defaults when unwired would get the empty image. For
                // example, InputsNotSatisfied true and DefaultIfUnwired false falls to the second
                // branch and uses EmptyBlockTunnel.
                if (InputsNotSatisfied && DefaultIfUnwired)
                {
                    tunnelUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/FilledBlockTunnel");
                }
                else if (InputsNotSatisfied)
                {
                    tunnelUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/EmptyBlockTunnel");
                }
                else
                {
                    tunnelUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "SourceModel/Design/Resources/Tunnel");
                }
                yield return new ViewModelImageData(this)
                {
                    ImageUri = tunnelUri,
                    Slicing = new SMThickness(4f),
                    MaskBrush = MaskBrush,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch
                };
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Ignores changes on elements whose State is anything other than Added.
            if (modelElement.State != ElementState.Added) return;
            // Only the IgnoreUpperLowerCase property affects the selector image, so only that
            // change forces a redraw.
            if (propertyName == nameof(CaseSelector.IgnoreUpperLowerCase))
                InvalidateRender();
        }
    }
}
