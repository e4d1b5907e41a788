using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for an EventParameterTerminal
    /// </summary>
    public sealed class EventParameterTerminalViewModel : NodeTerminalViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="terminal">Terminal for which this ViewModel is being created</param>
        public EventParameterTerminalViewModel(EventParameterTerminal terminal) : base(terminal)
        {
        }

        /// <summary>
        /// Changing the event name only makes sense on the source, but we use the reverse terminal for
        /// terminology reasons.
        /// </summary>
        public override IEnumerable<ICommandEx> SwitchCommands
        {
            // Always empty, so this terminal offers no switch commands of its own.
            get { return Enumerable.Empty<ICommandEx>(); }
        }

        ///<summary>
        /// Gets the EventParameterTerminal
        ///</summary>
        public EventParameterTerminal EventParameterTerminal
        {
            get { return (EventParameterTerminal)Terminal; }
        }
        
        /// <summary>
        /// Handle ModelPropertyChanged
        /// </summary>
        /// <param name="modelElement">The model element that was modified.</param>
        /// <param name="propertyName">The name of the property that was modified.</param>
        /// <param name="transactionItem">The <see cref="NationalInstruments.SourceModel.TransactionItem">TransactionItem</see> that represents this change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base runs first so its own updates happen before the name refresh below.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
			
            // Only a ParameterName change on this terminal's own model changes the displayed name;
            // changes to other elements and properties pass through.
            if (modelElement == Model && propertyName == "ParameterName")
            {
                NotifyPropertyChanged("Name");
                ((ViewElementViewModel)(ParentViewModel as NodeViewModel))?.InvalidateRender();
            }
        }
    }
}
