using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Class to handle tracking match state changes on hardware in an sct when they
    /// might not be caught by the hardware matchmaker base class. This can
    /// occur when changes on the labview project content or pinning changes before
    /// the update hardware chassis wizard is run. An exampel of a scenario that
    /// requires this is when a user adds one of all supported modules to a target
    /// while having the target pinned against a different model of PXI chassis.
    /// </summary>
    internal class SctRowContentMatchStateHelper : IModelObserver
    {
        private readonly SystemDocumentSctRowContent _rowContent;
        private readonly IHardwareMatchmaker _matchmaker;
        private readonly Action _customMatchStateChangeAction;

        public SctRowContentMatchStateHelper(SystemDocumentSctRowContent rowContent)
            : this(rowContent, null)
        {
        }

        public SctRowContentMatchStateHelper(SystemDocumentSctRowContent rowContent, Action customMatchStateChangeAction)
        {
            // The observer is added before the early return, so it is registered even for
            // unmanaged systems and must be removed with RemoveObservers.
            _rowContent = rowContent;
            ((Element)_rowContent.SystemModelContent).Definition.AddObserver(this);
            _customMatchStateChangeAction = customMatchStateChangeAction;
            _matchmaker = _rowContent.DataSource.SystemDiagramDefinition.Matchmaker;

            // In the case of unmanaged systems, just do nothing.
            if (_matchmaker == null)
                return;

            //Trigger an update of this row to properly sync up with the match state
            _rowContent.UpdateCachedColumnValue(HardwareSctColumnDefinitions.HardwareMatchStateColumn, GetMatchStateValue());
        }

        /// <summary>
        /// Gets the matching discovery content for the hardware.
        /// </summary>
        /// <returns></returns>
        public ISystemModelContent GetMatchingDiscoveryContent()
        {
            HardwareMatchType matchResult;

            // Calling this on an unmanaged system, where the matchmaker is null, throws.
            return _matchmaker.GetMatchingDiscoveryContent<SystemModelContent>(_rowContent.SystemModelContent,out matchResult);
        }

        /// <summary>
        /// Notifies an update to the match state of the hardware.
        /// </summary>
        public void NotifyMatchStateChanged()
        {
            // In the case of unmanaged systems, just do nothing.
            if (_matchmaker == null)
                return;

            HardwareMatchStates matchState = GetMatchStateValue();

            var oldValue = _rowContent.GetValue(HardwareSctColumnDefinitions.HardwareMatchStateColumn);

            // A null cached value always counts as a change, so the first notification always
            // fires.
            if (oldValue == null || matchState != (HardwareMatchStates)oldValue)
            {
                // The custom action runs before the cached value changes, so it still sees the old
                // match state.
                _customMatchStateChangeAction?.Invoke();

                // Only the first active row index is reported; FirstOrDefault gives 0 when there
                // are no active rows.
                var rowIndex = _rowContent.DataSource.ActiveRowIndices.FirstOrDefault();
                // The cache is updated before listeners are notified, so a handler that reads the
                // column gets the new state.
                _rowContent.UpdateCachedColumnValue(HardwareSctColumnDefinitions.HardwareMatchStateColumn, matchState);
                _rowContent.DataSource.NotifyRowColumnValueChanged(_rowContent, rowIndex, HardwareSctColumnDefinitions.HardwareMatchStateColumn, oldValue, matchState);
            }
        }

        /// <summary>
        /// Removes the observer on the system model content for the dataSourceItem.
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
        /// NotifyMatchStateChanged when the key properties that affect matches change. This
        /// might not be caught by the base hardware matchmaker due
        /// to ordering of model change notification.
        /// </summary>
        /// <param name="modelElement"></param>
        /// <param name="propertyName"></param>
        /// <param name="transactionItem"></param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only notifications raised on the definition that owns this row's system model
            // content are acted on.
            if (modelElement == ((Element)_rowContent.SystemModelContent).Definition)
            {
                // These property names are exact strings; a name that does not match exactly
                // causes the notification to be ignored.
                if (propertyName == "HardwareMatchesChanged" ||
                    propertyName == "DiagramChangeAffectedMatches" ||
                    propertyName == "DiscoveryChangeAffectedMatches" ||
                    propertyName == "MatchedDiscoveryContentChanged")
                {
                    NotifyMatchStateChanged();
                }
            }
        }
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public bool ModelDetached(Element modelElement)
        {
            // Returning true here signals that the observer accepts being detached.
            return true;
        }
    }
}
