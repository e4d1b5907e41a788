using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Represents the visual for a WireSegment model element.
	/// </summary>
	public class WireSegmentViewModel : ElementViewModel
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="WireSegmentViewModel"/> class.
        /// </summary>
        /// <param name="element">The element for which this is the view model.</param>
        public WireSegmentViewModel(WireSegment element) : base(element)
		{
        }

        /// <summary>
        ///   Gets the wire segment model element.
        /// </summary>
        /// <value>The wire segment model element.</value>
        public WireSegment Segment
        {
            // The cast throws if Element is not a WireSegment; the constructor only accepts a
            // WireSegment, so this holds unless Element is replaced elsewhere.
            get { return (WireSegment)Element; }
        }

        /// <summary>
        /// Gets the bounds.
        /// </summary>
        /// <value>The bounds.</value>
        public System.Windows.Rect Bounds
        {
            get { return Segment.Bounds; }
        }

        /// <summary>
        /// Called when the controller is finished manipulating a model with user changes.
        /// </summary>
        protected override void UserModificationComplete()
        {
            // The base runs first so that the deferred Bounds notification is raised only after
            // the base completion work is done.
            base.UserModificationComplete();
            // Several Bounds changes during one user modification collapse into this single
            // notification.
            if (this._boundsChanged)
            {
                NotifyBoundsChanged();
            }
        }

        private bool _boundsChanged;
        /// <summary>
        /// Responds to changes in this element that occur outside the law of the Model.
        /// </summary>
        /// <param name="sender">The element that was changed.</param>
        /// <param name="propertyName">The name of the element property that was changed.</param>
        protected override void ViewElementPropertyChanged(object sender, string propertyName)
        {
            base.ViewElementPropertyChanged(sender, propertyName);
            // During a user modification the notification is deferred and sent once from
            // UserModificationComplete; outside one it is raised at once.
            if (propertyName == "Bounds")
            {
                if (InUserModification)
                {
                    _boundsChanged = true;
                    // Requests the UserModificationComplete callback that flushes the pending
                    // flag.
                    NeedUserModificationComplete();
                }
                else
                {
                    NotifyBoundsChanged();
                }
            }
        }

        void NotifyBoundsChanged()
        {
            // The flag is cleared before notifying, so a handler that changes Bounds again starts
            // a fresh pending state instead of being lost.
            _boundsChanged = false;
            NotifyPropertyChanged("Bounds");
        }
	}
}
