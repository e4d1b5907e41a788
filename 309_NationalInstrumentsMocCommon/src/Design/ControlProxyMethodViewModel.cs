using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

#if NETCOREAPP3_1_OR_GREATER
#nullable enable
#endif

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ControlProxyMethod View model
    /// </summary>
    public class ControlProxyMethodViewModel : NodeViewModel, ICustomizeTerminalVisuals
    {
        /// <summary>
        /// Create ControlProxyMethodViewModel
        /// </summary>
        /// <param name="node">Node that this view model represents.</param>
        public ControlProxyMethodViewModel(ControlProxyMethod node) : base(node)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri => new ResourceUri(Element.GetType(), "/Designer/Resources/BlockDiagram/" + Element.GetType().Name);

        /// <inheritdoc/>
        public bool ShouldShowTerminalNames => true;

        /// <summary>
        /// Creates the visual for given terminal
        /// </summary>
        /// <param name="terminal">terminal to create visual onto.</param>
        /// <returns>Returns a <see cref="NationalInstruments.Core.ViewModelView"/> type visual for the terminal.</returns>
        public PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Creates the visual for given wire joint.
        /// </summary>
        /// <param name="joint">Wire joint to create the visual onto.</param>
        /// <returns>Returns a <see cref="NationalInstruments.Core.ViewModelView"/> type visual for the wire joint.</returns>
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Decides whether to show default value for the given terminal.
        /// </summary>
        /// <param name="terminal">terminal to create visual onto.</param>
        /// <returns>Returns a boolean whether to show default value for the given terminal.</returns>
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            // A Wireable Terminal should show default value as long as the
            // type is not encapsulated (and therefore not configurable)
            return terminal.DataType.IsEncapsulated() == false;
        }
    }
}
