using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Represents a VI capture configuration.
    /// </summary>
    internal class CaptureSettingsDialogViewModel
    {
        private CaptureSettingsDialogViewModel(Document document)
        {
            _document = document;
            // A null document, envoy or definition leaves _vi null without an error; only a
            // definition that is not a VirtualInstrument throws. A later call that needs _vi then
            // throws NullReferenceException.
            if (document?.Envoy?.ReferenceDefinition != null)
            {
                _vi = document.Envoy.ReferenceDefinition as VirtualInstrument;
                if (_vi == null)
                {
                    throw new InvalidOperationException("Cannot show dialog on a non-vi document");
                }
            }
        }

        /// <summary>
        /// Returns CaptureSettingsDialogViewModel based on the specified document
        /// </summary>
        /// <param name="document">The document to create this view of</param>
        /// <returns>A new CaptureSettingsDialogViewModel</returns>
        public static CaptureSettingsDialogViewModel CreateDialog(Document document)
        {
            return new CaptureSettingsDialogViewModel(document);
        }

        /// <summary>
        /// Perform the OK clickhandling for this dialog
        /// This copies the data from the dialog to the underlying model
        /// while creating a transaction for the current user
        /// </summary>
        /// <param name="dialogResult">True if user selected OK. False if user selected cancel.</param>
        internal void HandleDialogResult(bool dialogResult)
        {
            if (dialogResult)
            {
                // All wrapped settings are committed in one user transaction on the VI, so OK can
                // be undone in a single step. Cancel changes nothing.
                using (var transaction = _vi.TransactionManager.BeginTransaction("Capture Settings", TransactionPurpose.User))
                {
                    UpdateData();
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Create the underlying data model of items to display. Must be called during initialization.
        /// </summary>
        internal void InitializeData()
        {
            // The document must implement IDataCaptureSource, otherwise this cast throws. Calling
            // this twice adds every element again.
            foreach (var dataElement in ((IDataCaptureSource)_document).DataElementsForCapture)
            {
                // Each wrapper is given the front panel's transaction manager, whereas
                // HandleDialogResult opens its transaction on the VI's.
                _dataElements.Add(new ElementWrapper(dataElement, _vi.FrontPanel.TransactionManager));
            }
        }

        /// <summary>
        /// Gets the Elements to display in the dialog.
        /// </summary>
        public IEnumerable<ElementWrapper> DataElements
        {
            get { return _dataElements; }
        }

        /// <summary>
        /// Copy the dialog data back to the model before saving.
        /// </summary>
        private void UpdateData()
        {
            _dataElements.ForEach(element => element.CommitSettings());
        }

        /// <summary>
        /// Invoked by dialog's select all button
        /// </summary>
        internal void SelectAll()
        {
            // Select All and Clear All change only the wrappers; nothing reaches the model until
            // OK calls CommitSettings.
            _dataElements.ForEach(element => element.IncludeInCapture = true);
        }

        /// <summary>
        /// Invoked by the dialog's clear all button
        /// </summary>
        internal void DeselectAll()
        {
            _dataElements.ForEach(element => element.IncludeInCapture = false);
        }

        private readonly List<ElementWrapper> _dataElements = new List<ElementWrapper>();
        private VirtualInstrument _vi;
        private Document _document;
    }
}
