namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.SourceModel;
    using System.Windows;

    /// <summary>
    /// Represents the view model for an EventDiagram.
    /// </summary>
    public sealed class EventDiagramViewModel : ViewElementParentViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventDiagramViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public EventDiagramViewModel(EventDiagram element)
            : base(element)
        {
        }

        /// <summary>
        /// Get the event diagram.
        /// </summary>
        public EventDiagram EventDiagram => (EventDiagram)Element;

        /// <summary>
        /// Gets the formatted name to display for the EventDiagram as a Pattern.
        /// </summary>
        public string Pattern
        {
            get
            {
                // The text is read from the model on each call and is never cached, so it always
                // shows the current index prefix.
                return ((EventDiagram)Model).IndexPrefixedPattern;
            }

            // The setter does nothing, which leaves the grid binding able to write back while the
            // model is not changed.
            set
            {
                // Nothing to do here.
            }
        }

        /// <summary>
        /// Gets the margin for the view model.
        /// </summary>
        public Thickness Margin => (Thickness)EventDiagram.Structure.OuterBorderThickness;

        /// <summary>
        /// Gets a value indicating whether is right rail cases list editor read only.
        /// </summary>
        public bool IsRightRailCasesListEditorReadOnly => true;

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // When the index changed, so does the pattern for the diagram.
            // Occurs when the event dropdown is changed with this case and another.
            if (propertyName == "IndexPrefixedPattern" ||
                propertyName == "AttachedEvents" ||
                propertyName == nameof(Pattern))
            {
                // Any of these three changes can alter the index prefix, so bound views must read
                // Pattern again.
                NotifyPropertyChanged(nameof(Pattern));
            }
        }
    }
}
