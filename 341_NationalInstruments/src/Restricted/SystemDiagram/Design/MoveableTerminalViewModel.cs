using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// A view model for a moveable terminal.
    /// </summary>
    public class MoveableTerminalViewModel : SystemDocumentViewElementViewModel
    {
        private readonly Lazy<IDiagramPolicy> _diagramPolicy;
        /// <summary>
        /// Creates an instance of the MoveableTerminalViewModel class.
        /// </summary>
        /// <param name="moveableTerminal">The model associated with this view model.</param>
        public MoveableTerminalViewModel(MoveableTerminal moveableTerminal) : base(moveableTerminal)
        {
            // The policy is resolved lazily because EditControl is not usable during construction;
            // the first access to DiagramPolicy must come after the view model is attached to an
            // editor.
            _diagramPolicy = new Lazy<IDiagramPolicy>(() => NationalInstruments.MetaDiagram.Design.DiagramPolicy.GetAttachedPolicy<IDiagramPolicy>((SystemDiagramEditControl)EditControl.DocumentEditor));
        }

        /// <summary>
        /// Gets the model for the view model.
        /// </summary>
        public MoveableTerminal MoveableTerminal => (MoveableTerminal)Element;

        /// <summary>
        /// Gets a value indicating whether this item can be reparented.
        /// </summary>
        public override bool Reparentable => false;

        /// <summary>
        /// Gets a value indicating whether this item can be resized.
        /// </summary>
        public override bool Resizable => false;

        /// <inheritdoc />
        public override bool Moveable => DiagramPolicy.SupportsWireSelectingAndMoving;

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only these two properties change what RenderData yields, so only they force a
            // redraw; everything else goes to the base handler.
            if (propertyName == nameof(MoveableTerminal.ConnectedTerminal) ||
                propertyName == nameof(MoveableTerminal.Hotspot))
            {
                InvalidateRender();
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <inheritdoc />
        public override bool IsSelectable(NationalInstruments.Core.PlatformVisual source)
        {
            // Hit testing ignores the source visual: a terminal is selectable only when the policy
            // allows wire selecting and the terminal is connected.
            return Selectable;
        }

        /// <summary>
        /// Gets a list of RenderData that describe how this view model should be rendered.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Terminals owned by anything other than SystemHardware, or unconnected ones,
                // render nothing at all.
                if (MoveableTerminal.Owner is SystemHardware && Selectable)
                {
                    yield return PlugPluggedInImageData;
                }
            }
        }

        /// <summary>
        /// Gets the image data drawn for a plugged-in terminal.
        /// </summary>
        protected virtual NationalInstruments.Core.NineGridData PlugPluggedInImageData
        {
            get
            {
                var imageData = new NineGridData()
                {
                    Slicing = new SMThickness(3),
                    Height = (float)Height,
                    Width = (float)Width,
                    VectorSource = SystemDiagramDesignImages.ClickHandle.Value,
                };

                return imageData;
            }
        }

        /// <summary>
        /// Does not create any context help services.
        /// </summary>
        public override void CreateContextHelpServices()
        {
        }

        private IDiagramPolicy DiagramPolicy => _diagramPolicy.Value;

        /// <summary>
        /// Both conditions are read on every call, so a change to Connected takes effect at the
        /// next render or hit test.
        /// </summary>
        private bool Selectable => DiagramPolicy.SupportsWireSelectingAndMoving && MoveableTerminal.Connected;
    }
}
