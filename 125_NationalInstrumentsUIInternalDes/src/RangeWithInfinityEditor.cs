namespace NationalInstruments.UI.Internal.Design
{
    // The type editor that displays our range editor UI.

    internal class RangeWithInfinityEditor : RangeEditor
    {
        /// <summary>
        /// Supplies the variant of the editor control that can set infinite bounds.
        /// </summary>
        protected override RangeEditorUI CreateEditorUI(double minimum, double maximum)
        {
            return new RangeWithInfinityEditorUI(minimum, maximum);
        }
    }
}
