// Written new: declared nowhere in the tree. The polar angular axis and its component manager (and 362's designer)
// create it as the angular axis's major divisions.
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Labeled range divisions whose labels are angles: by default they are written by an <see cref="AngularValueFormatter"/>,
    /// which follows the scale kind of the polar angular axis that they label.
    /// </summary>
    public class AngularRangeLabeledDivisions : RangeLabeledDivisions
    {
        static AngularRangeLabeledDivisions()
        {
            LabelPresenterProperty.OverrideMetadata(typeof(AngularRangeLabeledDivisions), new PropertyMetadata(new AngularValueFormatter()));
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            return new AngularRangeLabeledDivisions();
        }
    }
}
