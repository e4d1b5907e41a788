using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Property Editor for the ChartAxis
    /// </summary>
    public partial class AxisPropertyEditor : UserControl
    {
        #region Member Variables
        private XamlElement _axisModel;
        private XamlElement _graphModel;

        /// <summary>
        /// Separate Interactor class to handle update events.
        /// </summary>
        internal AxisPropertyEditorInteractor Interactor;
        #endregion

        #region Construction
        /// <summary>
        /// Constructs a new AxisPropertyEditor
        /// </summary>
        public AxisPropertyEditor()
        {
            InitializeComponent();
            Interactor = new AxisPropertyEditorInteractor(this);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Launches the AxesDialog
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Interactor.LaunchDialog();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the AxisModel being edited
        /// </summary>
        internal XamlElement AxisModel { get { return _axisModel; } }
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Axis Dependency Property
        /// </summary>
        public static readonly DependencyProperty AxisProperty
            = DependencyProperty.Register("Axis", typeof(DoubleAxis), typeof(AxisPropertyEditor), new PropertyMetadata(OnAxisChanged));

        /// <summary>
        /// Axis Dependency Property
        /// </summary>
        public DoubleAxis Axis
        {
            get { return (DoubleAxis)GetValue(AxisProperty); }
            set { SetValue(AxisProperty, value); }
        }

        /// <summary>
        /// Initializes the Editor with the correct editable chart
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Dependency propertyEventArgs</param>
        private static void OnAxisChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            AxisPropertyEditor Editor = sender as AxisPropertyEditor;
            if (null != Editor)
            {
                var designerEditSite = DocumentEditSite.GetEditSite(Editor);
                var native = designerEditSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
                // Only intensity graphs in the current selection are collected.
                var graphEditors = (from item in native.ActiveSelection
                                   where item.Model is Controls.LabVIEW.Design.Modeling.IntensityGraphModelElement
                                   select item.View).ToList();
                 int count = graphEditors.Count();
                // With more than one such graph, editing is hidden in favour of a message, and
                // _graphModel keeps its previous value.
                if (count > 1)
                {
                    Editor._editButton.Visibility = Visibility.Collapsed;
                    Editor._mixedMessage.Visibility = Visibility.Visible;
                }
                else
                {
                    Editor._editButton.Visibility = Visibility.Visible;
                    Editor._mixedMessage.Visibility = Visibility.Collapsed;
                    Editor._graphModel = count == 1 ? DesignerNodeHelpers.GetModelForVisual(graphEditors[0]) as XamlElement : null;
                }
                if (null != Editor._graphModel)
                {
                    // Plain graphs edit their currently selected axis. Intensity graphs take the
                    // horizontal or vertical axis according to the orientation of the bound Axis.
                    if (Editor._graphModel is GraphModelElement)
                    {
                        Editor._axisModel = ((Modeling.GraphModelElement)(Editor._graphModel)).SelectedAxis;
                    }
                    else if (Editor._graphModel is IntensityGraphModelElement && Editor.Axis != null)
                    {
                        if (Editor.Axis.Orientation == Orientation.Horizontal)
                        {
                            Editor._axisModel = Editor._graphModel.GetReferenceProperty(new PropertyIdentifier("HorizontalAxis"));
                        }
                        else
                        {
                            Editor._axisModel = Editor._graphModel.GetReferenceProperty(new PropertyIdentifier("VerticalAxis"));
                        }
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Interactor for the AxisPropertyEditor Class
    /// </summary>
    class AxisPropertyEditorInteractor : IAsyncTransactionCreator
    {
        #region Construction
        /// <summary>
        /// Constructs a new AxisPropertyEditorInteractor
        /// </summary>
        /// <param name="editor">Editor to interact with</param>
        public AxisPropertyEditorInteractor(AxisPropertyEditor editor)
        {
            _editor = editor;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Pops up the dialog to change the axis options.
        /// </summary>
        public void LaunchDialog()
        {
            if (_editor.AxisModel != null && _editor.AxisModel.TransactionManager != null)
            {
                // The transaction begins before the dialog opens so that every model edit made in
                // the dialog belongs to it. The close handler ends it, either committing or
                // cancelling.
                TransactionManager.BeginAsyncTransaction("Configuring axis options", this);
                _dialog = new EditAxisDialog(_editor.AxisModel);
                _dialog.ShowModal(_editor, AxesDialogCloseHandler, _editor.Axis);
            }
        }

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        /// <param name="cancel">Whether or not the dialog is canceled.</param>
        public void CloseDialog(bool cancel)
        {
            if (_dialog != null)
            {
                _dialog.DialogOK = !cancel;
                _dialog.Close();
            }
        }

        /// <summary>
        /// Logic to handle the dialog closing
        /// </summary>
        /// <param name="who">UI object</param>
        /// <param name="userState">user EventArgs</param>
        private void AxesDialogCloseHandler(NationalInstruments.Core.Platform.BaseWindow who, Object userState)
        {
            // A dialog that did not finish with OK cancels the transaction, discarding the edits
            // made in it.
            if (!_dialog.DialogOK)
            {
                CompleteTransaction(true);
                return;
            }
            CompleteTransaction(false);
        }

        /// <summary>
        /// Complete the transaction.
        /// </summary>
        /// <param name="cancel">Whether or not the transaction should cancel.</param>
        public void CompleteTransaction(bool cancel)
        {
            ITransactionManager manager = TransactionManager;
            // The transaction is ended only while this object still owns it. If another
            // transaction has displaced it, there is nothing left to end.
            if (manager.ActiveTransactionOwner == this)
            {
                manager.EndAsyncTransaction(this, cancel);
            }
        }
        #endregion

        #region IAsyncTransactionCreator Interface Methods
        /// <summary>
        /// Logic for handling a new transaction
        /// </summary>
        /// <param name="newTransaction"></param>
        /// <returns></returns>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // When another transaction starts, this one is cancelled rather than handed over, so
            // pending axis edits are dropped.
            return TransactionTransferPolicy.Cancel;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the transaction manager for the current element model.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get
            {
                // An explicitly assigned manager takes precedence. Otherwise the axis model's
                // manager is used, or null when there is no axis.
                if (_manager != null)
                {
                    return _manager;
                }
                return _editor.AxisModel != null ? _editor.AxisModel.TransactionManager : null;
            }
            set { _manager = value; }
        }
        #endregion

        #region Member Variables
        private AxisPropertyEditor _editor;
        private EditAxisDialog _dialog;
        private ITransactionManager _manager;
        #endregion
    }

    /// <summary>
    /// Property Value Editor for the designer platform.
    /// </summary>
    [NationalInstruments.PropertyEditing.Design.SupportedPropertyType(typeof(Primitives.ICartesianAxis))]
    [System.ComponentModel.Composition.Export(typeof(PropertyValueEditor))]
    public partial class AxisPropertyValueEditor : PropertyValueEditor
    {
        #region Construction
        /// <summary>
        /// Creates a new instance of AxisPropertyValueEditor
        /// </summary>
        public AxisPropertyValueEditor()
        {
            InitializeComponent();
        }
        #endregion
    }
}
