/*
 * Lays out root hardware only when it uses one of the parts-view facades, then realizes the views
 * of its moveable terminals.
 */
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class SystemHardwareRootLayoutable : SystemHardwareLayoutable
    {
        public SystemHardwareRootLayoutable(SystemHardware hardware, LayoutPolicy policy) : base(hardware, policy) { }

        /// <inheritdoc/>
        protected override float LayoutCore(LayoutableData layoutableData)
        {
            if (Hardware is not null &&
                (Hardware.Facade == SystemHardwareConstants.PartsViewFacadeName ||
                Hardware.Facade == SystemHardwareConstants.PartsViewLeafFacadeName))
            {
                base.LayoutCore(layoutableData);
                // Terminal views are realized immediately after the base layout has run.
                var moveableTerminals = Hardware.Terminals.OfType<MoveableTerminal>();
                foreach (var terminal in moveableTerminals)
                {
                    terminal.EnsureView(EnsureViewHints.ImmediatelyRealize | EnsureViewHints.UpdateVisuals);
                }
            }

            // For other facades no layout happens and the current height is returned; null
            // hardware gives 0.
            return Hardware?.Height ?? 0;
        }
    }
}
