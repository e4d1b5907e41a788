/*
 * Wraps a data element so that a UI can edit whether it is included in capture before the change
 * is applied. The constructor copies IncludeInCapture from the element's first ICaptureSettings
 * service. Edits change only the local copy and raise PropertyChanged. CommitSettings later writes
 * the local copy back to the service. Name, DataType, Icon and Enabled are read from the element
 * each time they are accessed.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using MenuItems = NationalInstruments.Controls.Design.MenuItems;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Graphs.Design;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.SourceModel;

#pragma warning disable 1591

namespace NationalInstruments.DataManagement.Design
{
    internal class ElementWrapper : INotifyPropertyChanged
    {
        #region Constructors
        /// <summary>
        /// Reads the capture setting once. Changes made to the service after this point are not
        /// picked up by the IncludeInCapture getter.
        /// </summary>
        public ElementWrapper(IDataElement dataElement, ITransactionManager transactionManager)
        {
            _dataElement = dataElement;
            // An element with no ICaptureSettings service defaults to being included.
            bool includeInCapture = true;
            var settings = _dataElement.QueryService<ICaptureSettings>().FirstOrDefault();
            if (settings != null)
            {
                includeInCapture = settings.IncludeInCapture;
            }
            _includeInCapture = includeInCapture;
            TransactionManager = transactionManager;
        }
        #endregion

        #region Properties
        public string Name => _dataElement.Name;

        public string DataType => _dataElement.DataType.ToDisplayString(TypeStringFormat.PublicApiSource);

        public ImageSource Icon => _dataElement.DataType.GetSmallWideImage();

        /// <summary>
        /// Queries the service on every read, so this turns false as soon as the element stops
        /// offering ICaptureSettings.
        /// </summary>
        public bool Enabled => _dataElement.QueryService<ICaptureSettings>().FirstOrDefault() != null;

        public bool IncludeInCapture
        {
            get { return _includeInCapture; }
            // Raises PropertyChanged even when the value does not change. Nothing reaches the data
            // element until CommitSettings is called.
            set
            {
                _includeInCapture = value;
                OnPropertyChanged("IncludeInCapture");
            }
        }

        public ITransactionManager TransactionManager { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Does nothing when the element has no ICaptureSettings service. In that case the local
        /// edit is dropped.
        /// </summary>
        public void CommitSettings()
        {
            var settings = _dataElement.QueryService<ICaptureSettings>().FirstOrDefault();
            if (settings != null)
            {
                settings.IncludeInCapture = IncludeInCapture;
            }
        }
        #endregion


        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copies the handler into a local before testing it, so a handler removed between the
            // check and the call cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        private IDataElement _dataElement;
        private bool _includeInCapture;
    }
}
