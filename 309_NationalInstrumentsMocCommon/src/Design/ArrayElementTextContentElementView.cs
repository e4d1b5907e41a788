namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// This is a content control we can use to set some specific properties for
    /// elements within an array.
    /// </summary>
    public class ArrayElementTextContentElementView : NationalInstruments.Design.TextContentElementView
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ArrayElementTextContentElementView() : base()
        {
            // Picks up the style keyed to this type rather than the inherited text content style,
            // so array elements can be styled on their own.
            DefaultStyleKey = typeof(ArrayElementTextContentElementView);
        }

        /// <summary>
        /// Overridden to bypass data content setting.
        /// </summary>
        protected override bool SetDataContextOnBind
        {
            get
            {
                // Returning false leaves the DataContext alone on bind, so the cell data context
                // the array supplies is kept.
                return false;
            }
        }
    }
}
