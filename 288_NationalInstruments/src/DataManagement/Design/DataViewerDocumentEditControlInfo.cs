using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Defines a document edit control info for data viewer
    /// </summary>
    /// <typeparam name="T">A document edit control</typeparam>
    internal sealed class DataViewerDocumentEditControlInfo<T> : DocumentEditControlInfo<T>, INotifyPropertyChanged where T : DocumentEditControl, new()
    {
        /// <summary>
        /// Images and Modes come from this factory, so it must not be null when LargeImage,
        /// SmallImage or ImageSource is read.
        /// </summary>
        private readonly IDataViewFactory _factory;
        private IDataViewerViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataViewerDocumentEditControlInfo{T}" /> class.
        /// </summary>
        /// <param name="uniqueId">A unique identifier.</param>
        /// <param name="document">The document that this editor will be open for.</param>
        /// <param name="dataPaneItem">The dataValue object that represents this control info.</param>
        /// <param name="name">The name of this editor.</param>
        /// <param name="factory">The factory object that created a control info, after creating a dataset and a viewer.</param>
        /// <param name="supportLevel">The capability for showing this data.</param>
        public DataViewerDocumentEditControlInfo(string uniqueId, Document document, TDMSBaseProjectItemInfo dataPaneItem, string name, IDataViewFactory factory, DataViewSupportLevel supportLevel)
            : base(uniqueId, document, null, name, string.Empty, string.Empty, string.Empty)
        {
            // Modes is taken from the factory once, here. Factories without modes give an empty
            // sequence rather than null, so callers can use Any() safely. First() still needs a
            // non-empty check.
            _factory = factory;
            DataPaneItem = dataPaneItem;
            // The base gets no editor type and empty strings, so this info is identified by
            // uniqueId and name only.
            Modes = factory is IDataViewWithModesFactory ? ((IDataViewWithModesFactory)factory).Modes : Enumerable.Empty<ModeInfo>();
            // Read by CanSetActiveDocumentEditor as flags. NotSupportedBigData disables this
            // editor in the selector.
            SupportLevel = supportLevel;
        }

        /// <summary>
        /// Gets the support level.
        /// </summary>
        public DataViewSupportLevel SupportLevel
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the modes available. Empty if no modes available
        /// </summary>
        public IEnumerable<ModeInfo> Modes
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the view model
        /// </summary>
        public IDataViewerViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                OnPropertyChanged("ViewModel");
            }
        }

        /// <summary>
        /// Gets the dataValue object that owns this control info.
        /// </summary>
        public TDMSBaseProjectItemInfo DataPaneItem
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the data viewer plugin.
        /// </summary>
        public IDataViewFactory Factory
        {
            get { return _factory; }
        }

        /// <inheritdoc />
        public override PlatformImage LargeImage
        {
            get { return _factory.LargeImage; }
        }

        /// <inheritdoc />
        public override PlatformImage SmallImage
        {
            get { return _factory.SmallImage; }
        }

        /// <summary>
        /// Gets the icon for this data viewer
        /// </summary>
        public ImageSource ImageSource
        {
            // Same image as LargeImage, exposed as an ImageSource for binding.
            get { return _factory.LargeImage; }
        }

        /// <summary>
        /// Gets the current text
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler is not null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
