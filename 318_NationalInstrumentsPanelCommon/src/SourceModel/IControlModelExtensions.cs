using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Exposes extension methods for <see cref="IControlModel"/>.
    /// </summary>
    public static class IControlModelExtensions
    {
        /// <summary>
        /// Determines whether the <see cref="IControlModel"/> is a combo box
        /// </summary>
        /// <param name="controlModel">the model for the control</param>
        /// <returns>true if the control is a <see cref="IComboBoxSelectorModel"/>[Restricted]</returns>
        public static bool IsComboBox(this IControlModel controlModel)
        {
            // True for any model implementing the combo box selector interface, including types
            // that implement other selector interfaces too.
            return (controlModel is IComboBoxSelectorModel);
        }

        /// <summary>
        /// Determines whether the <see cref="IControlModel"/> is a Ring
        /// </summary>
        /// <param name="controlModel">the model for the control</param>
        /// <returns>true if the control is a <see cref="IRingSelectorModel"/>[Restricted]</returns>
        public static bool IsRing(this IControlModel controlModel)
        {
            // A null model gives false, since an "is" test on null is false.
            return (controlModel is IRingSelectorModel);
        }

        /// <summary>
        /// Determines whether the <see cref="IControlModel"/> is a Data Grid
        /// </summary>
        /// <param name="controlModel">the model for the control</param>
        /// <returns>true if the control is a <see cref="IDataGridModel"/>[Restricted]</returns>
        public static bool IsDataGrid(this IControlModel controlModel)
        {
            // Only the data grid interface is checked; this is a type test with no other
            // condition.
            return (controlModel is IDataGridModel);
        }
    }
}
