/*
 * Holds the editable capture state for the dialog as one wrapper per data element that the
 * document offers for capture. InitializeData fills the wrapper list, and Select All, Deselect All
 * and the row check boxes change only those wrappers. HandleDialogResult writes the wrapper states
 * back to each element's capture settings, but only when the dialog was accepted. The write-back
 * runs inside a single transaction on the VI, so it forms one undoable change.
 */
using System.Collections.Generic;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    internal class CaptureSettingsDialogViewModel
    {
        private VirtualInstrument _vi;
        private Document _document;

        private readonly List<ElementWrapper> _dataElements = new List<ElementWrapper>();

        /// <summary>
        /// The VI is read from the document's envoy reference definition. If the document, its
        /// envoy or that definition is null, the field stays null.
        /// </summary>
        private CaptureSettingsDialogViewModel(Document document)
        {
            _document = document;
            if (document?.Envoy?.ReferenceDefinition != null)
            {
                _vi = (VirtualInstrument)document.Envoy.ReferenceDefinition;
            }
        }

        public static CaptureSettingsDialogViewModel CreateDialog(NationalInstruments.Shell.Document document)
        {
            return new CaptureSettingsDialogViewModel(document);
        }

        /// <summary>
        /// When the result is false, the wrapper edits are simply dropped and the elements keep
        /// their settings.
        /// </summary>
        internal void HandleDialogResult(bool dialogResult)
        {
            if (dialogResult)
            {
                using (var transaction = _vi.TransactionManager.BeginTransaction("Capture Settings"))
                {
                    UpdateData();
                    transaction.Commit();
                }
            }
        }

        internal void InitializeData()
        {
            // The document must implement IDataCaptureSource, or this cast throws an
            // InvalidCastException.
            var dataSource = (IDataCaptureSource)_document;
            foreach (var element in dataSource.DataElementsForCapture)
            {
                // Each wrapper is given the front panel's transaction manager, not the VI's.
                _dataElements.Add(new ElementWrapper(element, _vi.FrontPanel.TransactionManager));
            }

        }

        public IEnumerable<ElementWrapper> DataElements
        {
            get => _dataElements;
        }

        private void UpdateData()
        {
            _dataElements.ForEach(element => element.CommitSettings());
        }

        /// <summary>
        /// The wrapper's setter raises PropertyChanged, so every bound check box updates at once.
        /// </summary>
        internal void SelectAll()
        {
            _dataElements.ForEach(element => element.IncludeInCapture = true);
        }

        internal void DeselectAll()
        {
            _dataElements.ForEach(element => element.IncludeInCapture = false);
        }
    }
}
