namespace NationalInstruments.Design
{
    // Written new: the view entry of a visual view model, which the panel and menu view models of part 318 read.
    public partial class VisualViewModel
    {
        private ViewEntry _entry;

        /// <summary>Gets or sets how the view is kept and its visuals (bound when the view is made); a view model's own
        /// entry unless another is set.</summary>
        public ViewEntry Entry
        {
            get { return _entry ?? (_entry = new ViewEntry(false)); }
            set { _entry = value; }
        }
    }
}
