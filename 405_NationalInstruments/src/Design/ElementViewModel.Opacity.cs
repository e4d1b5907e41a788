namespace NationalInstruments.Design
{
    // Written new: moved up from ShapeViewModel (341's arrows fade parts of their view with it; 212's compare view dims
    // the elements that did not change).
    public partial class ElementViewModel
    {
        private double _opacity = 1.0;

        /// <summary>Gets or sets the opacity of the element's whole view (not saved); fully opaque at first.</summary>
        public double Opacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                var view = View.AsUIElement;
                if (view != null)
                {
                    view.Opacity = value;
                }
                NotifyPropertyChanged(nameof(Opacity));
            }
        }
    }
}
