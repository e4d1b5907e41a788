using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Layouts <see cref="SystemHardwareGroupDiagram"/>
    /// </summary>
    internal class SystemHardwareGroupDiagramLayoutable : SystemHardwareDiagramLayoutable
    {
        private readonly SystemHardwareGroupDiagram _diagram;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram">Associated diagram.</param>
        /// <param name="policy">Layout policy to use.</param>
        public SystemHardwareGroupDiagramLayoutable(SystemHardwareGroupDiagram diagram, LayoutPolicy policy) : base(diagram, policy)
        {
            _diagram = diagram;
        }

        /// <summary>
        /// Returns the height of the header.
        /// </summary>
        public override float GetHeaderHeight()
        {
            // Named groups show a 15 unit header; the default group has none.
            return _diagram.Group != SystemHardwareConstants.DefaultSystemHardwareGroup ? 15 : 0;
        }

        /// <summary>
        /// Returns the height of the footer.
        /// </summary>
        public override float GetFooterHeight()
        {
            float footerHeight = 0;

            if(_diagram.ShouldShowAddButton)
            {
                // A visible group add button needs 22 units, otherwise 25; an accessory slot adds
                // 5 more, giving 27 or 30.
                footerHeight += LayoutableUtilities.HasVisibleGroupAddButton(_diagram) ? 22 : 25;
                
                if(_diagram.IsAccessorySlot)
                {
                    footerHeight += 5;
                }
            }

            return footerHeight;
        }
    }
}
