/*
 * Wraps one data element as a dialog row. It exposes the element's name, a display string for its
 * type and an icon, and keeps a working copy of its capture flag. The copy starts from the
 * element's capture settings and changes freely without touching the element. CommitSettings
 * writes the copy back. The row is enabled only when the element offers capture settings.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System.Windows.Media;
using System.Linq;

namespace NationalInstruments.DataManagement.Design
{
    internal class ElementWrapper : INotifyPropertyChanged
    {
        private IDataElement _dataElement;
        private bool _includeInCapture;

        public ElementWrapper(IDataElement dataElement, ITransactionManager transactionManager)
        {
            _dataElement = dataElement;
            // An element without capture settings starts as included.
            bool isEnabled = true;
            var captureSettings = dataElement.QueryService<ICaptureSettings>().FirstOrDefault();
            if (captureSettings != null)
            {
                isEnabled = captureSettings.IncludeInCapture;
            }
            _includeInCapture = isEnabled;
            TransactionManager = transactionManager;

        }

        public string Name => ((IDataElementInfo)_dataElement).Name;

        public string DataType => TypeToUserDisplayableStringConverter.ToDisplayString(((IDataElementInfo)_dataElement).DataType, TypeStringFormat.Identifier);

        public ImageSource Icon => StockDiagramUIResources.GetSmallWideImage(((IDataElementInfo)_dataElement).DataType);

        public bool Enabled
        {
            get
            {
                // Enabled looks up the capture settings again on every read rather than storing
                // the result.
                var captureSettings = _dataElement.QueryService<ICaptureSettings>().FirstOrDefault();
                return captureSettings != null;
            }
        }

        public bool IncludeInCapture
        {
            get => _includeInCapture;
            set
            {
                // The notification is raised even when the value is unchanged.
                _includeInCapture = value;
                OnPropertyChanged(nameof(IncludeInCapture));
            }
        }

        public void CommitSettings()
        {
            // Elements without capture settings are skipped, so their working flag is never saved.
            var setting = _dataElement.QueryService<ICaptureSettings>().FirstOrDefault();
            if (setting != null)
            {
                setting.IncludeInCapture = IncludeInCapture;
            }
        }

        public ITransactionManager TransactionManager { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
