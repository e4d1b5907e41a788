using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core.Restricted;
namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Create alternating background colors for ComboBoxes.
    /// 
    /// This adornment adds a Border co ntrol above the ComboBox element.
    /// </summary>
    public class ComboBoxAlternatingBackgroundBorderColorConverter : IndexBasedValueConverter<ComboBox, Border, Brush>
    {
        /// <summary>
        /// The brush to use when an index is NOT divisible by Alternating Number.
        /// </summary>
        public Brush Alternating
        { get; set; }

        /// <summary>
        /// Sets the Background property of a Border container to either the <see cref="Default"/> brush
        /// or the <see cref="Alternating"/> Brush.
        /// </summary>
        protected override void SetValue(Border border, int index, int collectionSize)
        {
            // The index comes from the position among the StackPanel's visual children, so any
            // non-item child also shifts the alternation.
            border.Background = index % 2 == 0 ? this.Default : this.Alternating;
            return;
        }
    }
}
