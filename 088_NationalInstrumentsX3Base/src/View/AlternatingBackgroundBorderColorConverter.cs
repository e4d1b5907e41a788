using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Converter that can be used with alternating row colors in a ListView or ListBox.
    /// </summary>
    public class AlternatingBackgroundBorderColorConverter : IndexBasedValueConverter<ItemsControl, Border, Brush>
    {
        /// <summary>
        /// The brush to use when an index is NOT divisible by Alternating Number.
        /// </summary>
        public Brush Alternating
        { get; set; }

        /// <summary>
        /// Sets the Background property of a Border container to either the
        /// <see cref="Default"/> or <see cref="Alternating"/> brush.
        /// </summary>
        protected override void SetValue(Border border, int index, int collectionSize)
        {
            // Even rows take Default and odd rows take Alternating; row 0 always uses Default.
            border.Background = index % 2 == 0 ? this.Default : this.Alternating;
            return;
        }
    }
}
