using NationalInstruments.GuidedHelpFramework.Interfaces;
using System.ComponentModel.Composition;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls;

namespace NationalInstruments.X3.ActivityEditor.Design
{
    /// <summary>
    /// This class represents the control type of the associated control in the drag-n-drop panel. It is necessary here to allow this control type 
    /// to be exported from this design assembly and thus be available to the Design mode of X3
    /// </summary>
    [Export(typeof (ISimpleControlType))]
    [Export(typeof (ISimpleControlButtonSelectorsType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "DataTable")]
    public sealed class SimpleDataTableControlType : SimpleControlType<SimpleDataTableControl>,
        ISimpleControlButtonSelectorsType
    {
        public SimpleDataTableControlType()
        {
            Name = NationalInstruments.X3.Localization.ActivityEditor.SimpleControlNameDataTable;
            ContextHelpKey = "ContentEditorSlideTypePickerTable";
            SelectorImagePath = "Resources/simple-control-data-table.png";
            // Sort weight of this entry among the palette buttons.
            Weight = 7.0;
        }

        /// <summary>
        /// Explicit implementation so ISimpleControlButtonSelectorsType reads the same Weight set
        /// in the constructor; changing one value changes both.
        /// </summary>
        double ISimpleControlButtonSelectorsType.Weight
        {
            get { return Weight; }
        }
    }
}
