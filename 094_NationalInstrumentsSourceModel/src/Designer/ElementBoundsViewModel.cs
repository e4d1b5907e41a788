using NationalInstruments.SourceModel.Modeling;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// ElementViewModel that is specific to all IViewElements that represent a Modgel on a
    /// canvas based designer.
    /// </summary>
    public class ElementBoundsViewModel : ElementPositionViewModel
    {
        /// <summary>
        /// Constructs an ElementBoundsViewModel over a single view element.
        /// </summary>
        /// <param name="viewElement"> The view element to bind to. </param>
        public ElementBoundsViewModel(Element viewElement)
            : base(viewElement)
        {
            // Seeded so that notifications fire only for a real change in size.
            _lastHeight = Height;
            _lastWidth = Width;
        }

        /// <summary>
        /// Constructs an ElementBoundsViewModel over many view elements.
        /// </summary>
        /// <param name="elements"> The view element to bind to. </param>
        public ElementBoundsViewModel(IEnumerable<Element> elements)
            : base(elements)
        {
            _lastHeight = Height;
            _lastWidth = Width;
        }

        /// <summary>
        /// Gets the Width of the MSElement
        /// </summary>
        public double Width
        {
            get
            {
                if (IsSingleViewModel) { return ((IViewElement)Element).Width; }
                // When the elements disagree this yields 0. For widths of 40 and 60 the result is
                // 0.
                return ConvertToDefault((double?)GetProperty<IViewElement>(viewElement => viewElement.Width));
            }
        }

        /// <summary>
        /// Gets the Height of the ModelElement.
        /// </summary>
        public double Height
        {
            get
            {
                if (IsSingleViewModel) { return ((IViewElement)Element).Height; }
                return ConvertToDefault((double?)GetProperty<IViewElement>(viewElement => viewElement.Height));
            }
        }

        /// <summary>
        /// Rebind is called when a different view element is being wrapped up in the current
        /// ElementWrapper.
        /// </summary>
        /// <param name="oldElement">The old ViewElement being removed from binding.</param>
        /// <param name="newElement">The new ViewElement being bound into this wrapper</param>
        protected override void Rebind(Element oldElement, Element newElement)
        {
            base.Rebind(oldElement, newElement);
            // Size is never animated, so the new element's values are applied immediately.
            NotifyWidthChanged();
            NotifyHeightChanged();
        }

        /// <summary>
        /// Called when the View Elements property has changed in the ModelElement.
        /// </summary>
        /// <param name="sender"> The element. </param>
        /// <param name="propertyName"> The property name that changed. </param>
        protected override void ViewElementPropertyChanged(object sender, string propertyName)
        {
            base.ViewElementPropertyChanged(sender, propertyName);

            if (propertyName == "Width")
            {
                // NeedUserModificationComplete also requests OutermostTransactionComplete, so a
                // resize during an atomic action ends in a position finalize as well.
                if (InUserModification)
                {
                    NeedUserModificationComplete();
                }
                else
                {
                    NotifyWidthChanged();
                }
            }
            else if (propertyName == "Height")
            {
                if (InUserModification)
                {
                    NeedUserModificationComplete();
                }
                else
                {
                    NotifyHeightChanged();
                }
            }
        }

        /// <summary>
        /// Called when a user modification is complete.
        /// </summary>
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            NotifyWidthChanged();
            NotifyHeightChanged();
        }

        private void NotifyWidthChanged()
        {
            // Exact comparison, so an unchanged size raises nothing.
            if (_lastWidth != Width)
            {
                _lastWidth = Width;
                NotifyPropertyChanged("Width");
            }
        }

        private void NotifyHeightChanged()
        {
            if (_lastHeight != Height)
            {
                _lastHeight = Height;
                NotifyPropertyChanged("Height");
            }
        }

        private double _lastWidth;
        private double _lastHeight;
    }
}
