/*
 * Supplies the fixed header and footer heights for a group diagram, based on whether its name is
 * hidden and whether it shows add buttons.
 */
namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class SystemHardwareGroupDiagramLayoutable : SystemHardwareDiagramLayoutable
    {
        private readonly SystemHardwareGroupDiagram _diagram;

        public SystemHardwareGroupDiagramLayoutable(SystemHardwareGroupDiagram diagram, LayoutPolicy policy) : base(diagram, policy)
        {
            _diagram = diagram;
        }

        public override float GetHeaderHeight()
        {
            return _diagram.ShouldHideName
                ? 0f
                : 15f; // Static value because diagram height has to be kept static to ensure tree view alignment.
        }

        public override float GetFooterHeight()
        {
            float footerHeight = 0f;
            if (_diagram.ShouldShowAddButton)
            {
                // For example, an accessory slot whose group add button is not visible gets 25
                // plus 5, so 30; without an add button the footer is 0.
                footerHeight += LayoutableUtilities.HasVisibleGroupAddButton(_diagram) ? 22f : 25f;

                if (_diagram.IsAccessorySlot)
                {
                    footerHeight += 5f;
                }
            }
            return footerHeight;
        }
    }
}
