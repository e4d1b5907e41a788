using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the members of the element's place that the panel view models of part 318 read.
    public partial class ViewElementViewModel
    {
        /// <summary>Gets the left position of the element: its view element's.</summary>
        public float Left => ViewElement?.Left ?? 0;

        /// <summary>Gets or sets the place and size of the view element (empty when there is none).</summary>
        public virtual SMRect Bounds
        {
            get
            {
                return ViewElement?.Bounds ?? default(SMRect);
            }

            set
            {
                if (ViewElement != null)
                {
                    ViewElement.Bounds = value;
                }
            }
        }

        /// <summary>Gets the top position of the element: its view element's.</summary>
        public float Top => ViewElement?.Top ?? 0;

        /// <summary>Gets the width of the element: its view element's.</summary>
        public virtual float Width => ViewElement?.Width ?? 0;

        /// <summary>Gets the height of the element: its view element's.</summary>
        public virtual float Height => ViewElement?.Height ?? 0;

        /// <summary>Gets the dimensions the element's view sizes itself: none by default.</summary>
        public virtual ViewSizeMode ViewSizeMode => ViewSizeMode.None;
    }
}
