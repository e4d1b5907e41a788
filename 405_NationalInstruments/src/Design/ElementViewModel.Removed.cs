using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: what every element's view model is told of and adds in the designer (309's type definition and data
    // item editors, 341's and 362's view models override it): its configuration pane header, and its leaving the designer.
    public partial class ElementViewModel
    {
        /// <summary>Adds the view model's header to the configuration pane; nothing by default.</summary>
        /// <param name="context">The pane's content.</param>
        public virtual void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
        }

        /// <summary>Called when the element left the designer: the view model stops observing its model.</summary>
        public virtual void Removed()
        {
            Element?.RemoveObserver(this);
            StopListeningToTransactionStates();
            if (Element != null)
            {
                RemoveElement(Element);
            }
            foreach (var tracked in _trackedElements)
            {
                tracked.RemoveObserver(this);
            }
            _trackedElements.Clear();
        }

        /// <summary>Called when the view model lets go of its model element (it left the designer), the counterpart of
        /// <see cref="AddElement"/>; derived view models stop watching what they watched of it. Nothing by default.</summary>
        /// <param name="element">The model element.</param>
        protected virtual void RemoveElement(Element element)
        {
        }
    }
}
