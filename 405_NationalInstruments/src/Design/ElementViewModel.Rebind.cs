using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (members 362's graph and axis view models, 381's and 351's tunnel and array-subset view models and 267's
    // text node override): the rebinding of a view model whose model element was replaced by another, and the adorners an
    // element shows while it is soft or hard selected.
    public partial class ElementViewModel
    {
        /// <summary>
        /// Called when the model element the view model shows was replaced by another (its view keeps showing the new
        /// one); the view model stops observing the old element and observes the new one.
        /// </summary>
        /// <param name="oldElement">The element replaced.</param>
        /// <param name="newElement">The element that replaced it.</param>
        protected virtual void Rebind(Element oldElement, Element newElement)
        {
            oldElement?.RemoveObserver(this);
            newElement?.AddObserver(this);
        }

        /// <summary>Gets the adorners shown while the element is soft selected (hovered); none by default.</summary>
        /// <returns>The adorners.</returns>
        public virtual IEnumerable<Adorner> GetSoftSelectAdorners()
        {
            return Enumerable.Empty<Adorner>();
        }

        /// <summary>Gets the adorners shown while the element is selected; none by default.</summary>
        /// <returns>The adorners.</returns>
        public virtual IEnumerable<Adorner> GetHardSelectAdorners()
        {
            return Enumerable.Empty<Adorner>();
        }
    }
}
