using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.LabVIEW.Primitives;
using NationalInstruments.Controls.Shapes;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Library;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Code-behind for interacting with <see cref="ColorScalePropertyEditor"/>.
    /// </summary>
    internal class ColorScalePropertyEditorInteractor : IAsyncTransactionCreator
    {
        #region Fields

        private ColorScalePropertyEditor _editor;
        private ITransactionManager _manager;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorScalePropertyEditorInteractor"/> class.
        /// </summary>
        public ColorScalePropertyEditorInteractor(ColorScalePropertyEditor editor)
        {
            _editor = editor;
        }

        /// <summary>
        /// Add a marker to the ColorDataScale.
        /// </summary>
        public void AddMarker()
        {
            ColorScaleMarkerCollection markerCollection = CreateCollectionForEditing();
            // Spacing defaults to zero, so with one marker the new marker lands on the same value
            // as the last one, and with no markers it lands at 0.
            double middling = 0;
            double nextMarker = 0;
            if (_editor.ColorScale != null && _editor.ColorScale.Markers != null && _editor.ColorScale.Markers.Count > 0)
            {
                // With two or more markers the new marker keeps the gap of the first two: markers
                // 0, 10, 20 give a gap of 10 and a new marker at 30.
                if (_editor.ColorScale.Markers.Count >= 2)
                {
                    // This is done to maintain the interval between markers.
                    middling = (_editor.ColorScale.Markers[1].Value - _editor.ColorScale.Markers[0].Value);
                }
                nextMarker = _editor.ColorScale.Markers[_editor.ColorScale.Markers.Count - 1].Value + middling;
            }
            ColorScaleMarker newMarker = new ColorScaleMarker(nextMarker, Colors.White);
            markerCollection.Add(newMarker);
            // The scale is swapped for a fresh copy instead of changed in place, so the ColorScale
            // property change fires and the bindings are set up again.
            _editor.ColorScale = CopyColorScale(markerCollection);
        }

        /// <summary>
        /// Delete a marker.
        /// </summary>
        /// <param name="marker">The marker to be deleted.</param>
        public void DeleteMarker(ColorScaleMarker marker)
        {
            // Deletion is refused while two or fewer markers remain, so the scale always keeps at
            // least two markers through this path.
            if (_editor.ColorScale.Markers.Count > 2)
            {
                ColorScaleMarkerCollection markerCollection = CreateCollectionForEditing();
                markerCollection.Remove(marker);
                _editor.ColorScale = CopyColorScale(markerCollection);
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Copies the contents of a <see cref="ColorDataScale"/> into a new one for editing
        /// without causing change notifications on the old (current) object.
        /// </summary>
        /// <returns>A copy of the current <see cref="ColorDataScale"/></returns>
        internal ColorDataScale CopyColorScale()
        {
            // Only Adjuster, Range and the two colors are copied; markers are left for the caller
            // to add.
            ColorDataScale newScale = new ColorDataScale();
            if (_editor.ColorScale != null)
            {
                newScale.Adjuster = _editor.ColorScale.Adjuster;
                newScale.Range = _editor.ColorScale.Range;
                newScale.HighColor = _editor.ColorScale.HighColor;
                newScale.LowColor = _editor.ColorScale.LowColor;
            }

            return newScale;
        }

        /// <summary>
        /// Copies the contents of a <see cref="ColorScaleMarkerCollection"/> into a new
        /// <see cref="ColorDataScale"/>.
        /// </summary>
        /// <param name="markers">The <see cref="ColorScaleMarkerCollection"/>.</param>
        /// <returns>A new <see cref="ColorDataScale"/> with the given markers added.</returns>
        internal ColorDataScale CopyColorScale(ColorScaleMarkerCollection markers)
        {
            // The copy starts with no markers, so adding the given markers does not duplicate any.
            ColorDataScale newScale = CopyColorScale();

            newScale.Markers.AddRange(markers);

            return newScale;
        }

        /// <summary>
        /// Creates a <see cref="ColorScaleMarkerCollection"/> based on the current scale to
        /// be used in marker changes.  This swallows all marker change notifications to avoid
        /// setting up a MarkerChanged event relay on the editor.
        /// </summary>
        /// <returns>A copy of the current <see cref="ColorDataScale"/>'s markers.</returns>
        internal ColorScaleMarkerCollection CreateCollectionForEditing()
        {
            ColorScaleMarkerCollection markers = new ColorScaleMarkerCollection();

            // A null scale gives an empty collection, so adding a marker still works before any
            // scale is set.
            if (_editor.ColorScale != null)
            {
                foreach (ColorScaleMarker marker in _editor.ColorScale.Markers)
                {
                    markers.Add(marker);
                }
            }

            return markers;
        }

        /// <summary>
        /// Completes the active transaction started by this interactor.
        /// </summary>
        /// <param name="cancel">Whether the transaction should be canceled or completed.
        /// Pass true to cancel; false otherwise.</param>
        public void CompleteTransaction(bool cancel)
        {
            ITransactionManager manager = TransactionManager;
            // Only a transaction that this interactor owns is ended; a transaction started by
            // anything else is left alone.
            if (manager.ActiveTransactionOwner == this)
            {
                manager.EndAsyncTransaction(this, cancel);
            }
        }

        #endregion

        /// <summary>
        /// Called when attempting to start a new transaction when one is already in progress.
        /// Interactors can use this method to determine what to do with a new transaction
        /// request.
        /// </summary>
        /// <param name="newTransaction">The new <see cref="IAsyncTransactionCreator"/> that is
        /// requesting the transaction manager's attention while there is another active
        /// transaction.</param>
        /// <returns>Returns a <see cref="TransactionTransferPolicy"/> that specifies whether
        /// the new transaction can start, whether it should disregard the request for
        /// a new transaction and continue the old one, or whether it should finish the old
        /// transaction and start the new one.</returns>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // None is returned for every request, whatever the new transaction is.
            return TransactionTransferPolicy.None;
        }

        /// <summary>
        /// The manager for all transactions that the interactor starts. If no manager has been
        /// set, the transaction manager of the edited graph model is used.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get
            {
                // A manager set directly wins over the graph's manager; with neither, the result
                // is null and CompleteTransaction would fail on it.
                if (_manager != null)
                {
                    return _manager;
                }
                else if (_editor.GraphModel != null)
                {
                    return _editor.GraphModel.TransactionManager;
                }
                return null;
            }
            set
            {
                _manager = value;
            }
        }
    }
}
