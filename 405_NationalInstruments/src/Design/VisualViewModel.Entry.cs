namespace NationalInstruments.Design
{
    // Written new: the view entry of a visual view model, which the panel and menu view models of part 318 read, and the
    // binding of their children to a view made apart (part 318's ClusterViewModel).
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

        /// <summary>Binds the view models of the children to the visuals of a view made apart from them (in XAML);
        /// nothing to bind by default, the view models make their children's views.</summary>
        public virtual void BindChildViewsToViewModels()
        {
        }

        /// <summary>Lets go of the view an entry holds (the view model left the designer); 362's selectors also clear
        /// what they gave their view.</summary>
        /// <param name="entry">The entry.</param>
        public virtual void DoRemoveProxiedObject(ViewEntry entry)
        {
            entry?.BindToView(null, null);
        }
    }
}
