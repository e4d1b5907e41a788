using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Defines the <see cref="DesignerItem"/> core functionalities.
    /// </summary>
    public static class DesignerItemExtensions
    {
        /// <summary>
        /// Determines if a designer item is a slave.
        /// </summary>
        /// <param name="designerItem">Designer item to check.</param>
        /// <returns>True if this is a slave element.</returns>
        public static bool IsISelectableSlave(this DesignerItem designerItem)
        {
            return designerItem.GetISelectableMaster() != null;
        }

        /// <summary>
        /// Gets the master for a given ISelectableSlaveElement.
        /// </summary>
        /// <param name="designerItem">Designer Item.</param>
        /// <returns>Master designer item.</returns>
        public static DesignerItem GetISelectableMaster(this DesignerItem designerItem)
        {
            var slaveElement = designerItem.Model as ISelectableSlaveElement;
            if (slaveElement != null)
            {
                var designer = DesignerEditControl.GetActiveDesigner(designerItem.View);
                return new DesignerItem(slaveElement.SelectableMasterElement, designer);
            }
            return null;
        }
    }
}
