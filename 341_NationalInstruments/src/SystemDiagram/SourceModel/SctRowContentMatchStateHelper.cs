using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Class which helps simplify the process of shared handling of match state behavior.
    /// </summary>
    internal sealed class SctRowContentMatchStateHelper :  IModelObserver
    { 
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rowContent">The row to help.</param>
        public SctRowContentMatchStateHelper(
            SystemDocumentSctRowContent rowContent) : this(rowContent, null) { }
        /// <summary>
        /// Constructor with custom match change action
        /// </summary>
        public SctRowContentMatchStateHelper(
            SystemDocumentSctRowContent rowContent,
            Action customMatchStateChangeAction)
        {
            // The observer is attached before the matchmaker check, so it is registered even when
            // no matchmaker exists.
            _rowContent = rowContent;
            ((Element)_rowContent.SystemModelContent).Definition.AddObserver(this);

            _customMatchStateChangeAction = customMatchStateChangeAction;
            // A null matchmaker turns off every match-state update. NotifyMatchStateChanged checks
            // this too, but GetMatchingDiscoveryContent does not.
            _matchmaker = _rowContent.DataSource.SystemDiagramDefinition.Matchmaker;

            if (_matchmaker == null)
            {
                return;
            }

            // Seeds the cell so that later changes can be compared against a cached value.
            _rowContent.UpdateCachedColumnValue(
                HardwareSctColumnDefinitions.HardwareMatchStateColumn,
                GetMatchStateValue());
        }

        private readonly SystemDocumentSctRowContent _rowContent;
        private readonly IHardwareMatchmaker _matchmaker;
        private readonly Action _customMatchStateChangeAction;

        /// <summary>
        /// Gets the discovered content matching the current hardware (if any)
        /// </summary>
        public ISystemModelContent GetMatchingDiscoveryContent()
        {
            HardwareMatchType matchType;
            return _matchmaker.GetMatchingDiscoveryContent<SystemModelContent>(
                _rowContent.SystemModelContent, out matchType);
        }

        /// <summary>
        /// Notified that we should update our match state
        /// </summary>
        public void NotifyMatchStateChanged()
        {
            if (_matchmaker is null)
            {
                return;
            }

            var newMatchState = GetMatchStateValue();
            var oldMatchState = _rowContent.GetValue(
                HardwareSctColumnDefinitions.HardwareMatchStateColumn);

            // A null old value counts as a change, so the first notification always updates the
            // cell.
            if (oldMatchState is null || newMatchState != (HardwareMatchStates)oldMatchState)
            {
                // The custom action runs before the cached value is updated.
                _customMatchStateChangeAction?.Invoke();
                // Reports the data source's first active row index, or 0 when none is active, not
                // necessarily this row's own index.
                var rowIndex = _rowContent.DataSource.ActiveRowIndices.FirstOrDefault();
                _rowContent.UpdateCachedColumnValue(HardwareSctColumnDefinitions.HardwareMatchStateColumn, newMatchState);
                _rowContent.DataSource.NotifyRowColumnValueChanged(
                    _rowContent,
                    rowIndex,
                    HardwareSctColumnDefinitions.HardwareMatchStateColumn,
                    oldMatchState,
                    newMatchState);
            }
        }

        /// <summary>
        /// Removes the observers attached to the content
        /// </summary>
        public void RemoveObservers()
        {
            ((Element)_rowContent?.SystemModelContent)?.Definition?.RemoveObserver(this);
        }

        private HardwareMatchStates GetMatchStateValue()
        {
            return HardwareMatchmaker.GetMatchState(_rowContent.Content);
        }

        /// <summary>
        /// Called when a model element has changed.
        /// </summary>
        /// <param name="modelElement">The element that had its values change</param>
        /// <param name="propertyName">The name of the value that changed</param>
        /// <param name="transactionItem">A value indicating whether this is apart of an Undo/redo operation</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only changes on this row's definition are handled; only the four match-related names
            // below trigger a refresh.
            if (modelElement == ((Element)_rowContent.SystemModelContent).Definition)
            {
                if (propertyName == "HardwareMatchesChanged"
                    || propertyName == "DiagramChangeAffectedMatches"
                    || propertyName == "DiscoveryChangeAffectedMatches"
                    || propertyName == "MatchedDiscoveryContentChanged")
                {
                    NotifyMatchStateChanged();
                }
            }            
        }

        /// <summary>
        /// Not used
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, 
            int insertedAtIndex, TransactionItem transactionItem){ }

        /// <summary>
        /// Not used
        /// </summary>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem){ }

        /// <summary>
        /// Not used
        /// </summary>
        public bool ModelDetached(Element modelElement) { return true; }
    }
}
