using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Data model for the CursorWatchedPlotsDataView
    /// </summary>
    public class CursorWatchedPlotsDataViewModel : INotifyPropertyChanged, NationalInstruments.SourceModel.IModelObserver
    {
        #region Private members
        /// <summary>
        /// The cursor is fixed for the life of this view model; plot entries are rebuilt from it
        /// whenever its allowed plot set changes.
        /// </summary>
        private readonly CursorModel _cursorModel;
        private IEnumerable<WatchablePlotModelEntry> _watchablePlots;
        #endregion Private members

        #region Private methods
        /// <summary>
        /// Creates the view models for the plot models.
        /// </summary>
        private void UpdateWatchablePlots()
        {
            var plots = new List<WatchablePlotModelEntry>();
            // A cursor not owned by a graph, or a graph with no plot collection, yields an empty
            // list rather than null.
            var graphModel = _cursorModel.Owner as GraphBaseModel;
            // Create a view model for all the PlotBaseModels inside the Graph.
            if (graphModel != null && graphModel.Plots != null)
            {
                // Hashed once so each plot's membership check is constant time instead of
                // rescanning the allowed set.
                var allowablePlots = _cursorModel.AllowablePlots.ToHashSet();
    
                // Entries follow the graph's plot order, not the order of the allowed set; allowed
                // plots missing from the graph get no entry.
                foreach (var plot in graphModel.Plots)
                {
                    var watched = allowablePlots.Contains(plot);

                    var wpme = new WatchablePlotModelEntry(_cursorModel, graphModel, plot, watched);
                    plots.Add(wpme);
                }
            }
            // A new list replaces the old one, so every entry is a fresh instance and the setter
            // raises a change notification on each rebuild.
            WatchablePlots = plots;
        }
        #endregion Private methods

        #region Public API
        /// <summary>
        /// Gets the data model for entries of plots which can be watched
        /// </summary>
        /// <value>
        /// The data model for entries of plots which can be watched
        /// </value>
        public IEnumerable<WatchablePlotModelEntry> WatchablePlots
        {
            //note: do not make this into an observable collection since it regenerates all of the instances and so the designer restricted view will not hold its own
            get
            {
                return _watchablePlots;
            }
            private set
            {
                // Assignment always raises the notification, even when the new sequence matches
                // the old.
                _watchablePlots = value; 
                RaisePropertyChanged("WatchablePlots");
            }
        }

        /// <summary>
        /// Initializes a new instance of CursorWatchedPlotsDataViewModel
        /// </summary>
        /// <param name="cursorViewModel">The cursor view model.</param>
        public CursorWatchedPlotsDataViewModel(CursorViewModel cursorViewModel)
        {
            // The cursor model is captured before observer registration so the update below and
            // later callbacks can use it.
            _cursorModel = cursorViewModel.CursorModel;
            _cursorModel
                .GetModelNotificationManager()
                .AddObserver(_cursorModel, this);

            // Populates the entries immediately so the view has data before any model change
            // arrives.
            UpdateWatchablePlots();
        }
        #endregion Public API

        #region INotifyPropertyChanged
        /// <summary>
        /// Event that is raised when properties change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion INotifyPropertyChanged

        #region IModelObserver
        /// <summary>
        /// Invoked when a model is attached to the model store.
        /// </summary>
        /// <param name="owner">model that was attached</param>
        /// <param name="newComponent">model that was attached</param>
        /// <param name="insertedAtIndex">index where it was inserted</param>
        /// <param name="transactionItem">model event details</param>
        void IModelObserver.ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }
        /// <summary>
        /// Invoked when a model is detached
        /// </summary>
        /// <param name="owner">Owning model</param>
        /// <param name="oldComponent">model that was detached</param>
        /// <param name="transactionItem">model event details</param>
        void IModelObserver.ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Invoked when a property of a model changes
        /// </summary>
        /// <param name="modelElement">Model whose property changed.</param>
        /// <param name="propertyName">Name of the property that changed.</param>
        /// <param name="transactionItem">Model event details.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A change to the allowed set alters which entries are watched, so the entries are
            // regenerated.
            if (propertyName == "AllowablePlots")
            {
                UpdateWatchablePlots();
            }
            else if (propertyName == "SnapToData" || propertyName == "SnapToWatchedPlotsOnly")
            {
                // Snap settings do not change plot membership, so the existing entries are kept
                // and only a refresh is signalled.
                RaisePropertyChanged("WatchablePlots");
            }
        }

        /// <summary>
        /// Invoked when a model is detached
        /// </summary>
        /// <param name="modelElement">Model that was detached.</param>
        /// <returns>true to mark observer for removal; false leave observer attached</returns>
        public bool ModelDetached(Element modelElement)
        {
            // Any detach removes this observer; it never stays attached afterwards.
            return true;
        }
        #endregion IModelObserver

        #region Private helpers
        private void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // cause a null dereference.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Private helpers
    }
}
