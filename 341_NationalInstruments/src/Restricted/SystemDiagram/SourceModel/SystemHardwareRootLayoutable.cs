using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Layouts <see cref="SystemHardware"/> that is the root of hardware stack.
    /// </summary>
    internal class SystemHardwareRootLayoutable : SystemHardwareLayoutable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hardware">Associated hardware.</param>
        /// <param name="policy">Layout policy to use.</param>
        public SystemHardwareRootLayoutable(SystemHardware hardware, LayoutPolicy policy) : base(hardware, policy)
        {
        }

        protected override float LayoutCore(LayoutableData layoutableData)
        {
            if (Hardware != null)
            {
                // Only parts view facades are laid out; for any other facade the root's bounds are
                // left as they are.
                if (Hardware.Facade == SystemHardwareConstants.PartsViewFacadeName ||
                    Hardware.Facade == SystemHardwareConstants.PartsViewLeafFacadeName)
                {
                    // If not visible, the following calls will handle it
                    // If visible, this code will handle issues when nodes are removed
                    // from the scope layout and multiple nodes have the same parent
                    base.LayoutCore(layoutableData);
                    // Refreshing terminal views after relayout keeps placed wire terminals fixed
                    // as devices in the scope move.
                    foreach (var moveableTerminal in Hardware.Terminals.OfType<MoveableTerminal>())
                    {
                        // Ensure views so that placed wire terminal stays
                        // fixed when devices in the scope in parts view are relayed out.
                        moveableTerminal.EnsureView(EnsureViewHints.UpdateData |
                                               EnsureViewHints.UpdateExternalData);
                    }
                }
            }

            // A null hardware yields 0 height.
            return Hardware?.Height ?? 0;
        }
    }
}
