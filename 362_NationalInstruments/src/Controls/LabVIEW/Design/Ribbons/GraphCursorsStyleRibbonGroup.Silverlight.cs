/*
 * Provides the ribbon controls that style the graph's selected cursor: its crosshair color, dash
 * pattern and width, its point fill and size, and its label colors. Each color picker only records
 * the picked brush and shows it in a swatch, and the matching ribbon button then applies that
 * brush to the selected CursorViewModel. The three combo boxes are synced from the selected cursor
 * whenever the view model is replaced, the graph model raises PropertyChanged, or a cursor raises
 * a matching property change. The _initializing flag is raised during every sync so the
 * selection-changed handlers do not write the synced values back. Weak listeners watch the cursor
 * collection and each cursor, and the dialog launcher opens a modal cursor dialog whose result
 * ends any async transaction this group owns.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using System.Collections.Specialized;
using Divelements.SandRibbon;

using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// This is a control for Graph Cursors-related styling options in the ribbon
    /// </summary>
    public class GraphCursorsStyleRibbonGroup : 
        RibbonGroup,
        IAsyncTransactionCreator,
        IWeakEventListener
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the GraphCursorsViewModel dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty GraphCursorsViewModelProperty = System.Windows.DependencyProperty.Register("GraphCursorsViewModel", typeof(GraphCursorsViewModel), typeof(GraphCursorsStyleRibbonGroup), new System.Windows.PropertyMetadata(OnGraphCursorsViewModelChanged));

        #endregion

        private PropertyIdentifier _foregroundPropIdent = new PropertyIdentifier("Foreground");
        private PropertyIdentifier _backgroundPropIdent = new PropertyIdentifier("Background");
        
        /// <summary>
        /// Kept after the dialog is shown so the close handler can read DialogOK.
        /// </summary>
        private NationalInstruments.Controls.LabVIEW.Design.PropertyEditing.EditCursorDialog _dlg;

        private GraphModelElement _graphModel;
        /// <summary>
        /// Last brush picked in each color picker, which the matching Activate handler applies;
        /// point fill and line color stay null until the user first picks one, because the
        /// constructor seeds only the label brushes.
        /// </summary>
        private Brush _recentLabelForeground;
        private Brush _recentLabelBackground;
        private Brush _recentPointFillBrush;
        private Brush _recentLineColorBrush;
        /// <summary>
        /// True while the selectors are being set from the view model, so the selection-changed
        /// handlers ignore those changes; it starts true so selection changes raised while the XAML
        /// loads are ignored until the first view model has been synced.
        /// </summary>
        private bool _initializing = true;
        /// <summary>
        /// Set when a cursor is added to the collection; the next graph model property change then
        /// re-registers the property listener on the selected cursor and clears it.
        /// </summary>
        private bool _newCursor = true;

        /// <summary>
        /// Named XAML elements, assigned by InitializeComponent; they are null until it runs.
        /// </summary>
        internal System.Windows.Controls.Grid LayoutRoot;
        internal NationalInstruments.ShellControls.Ribbon.RibbonButton _cursorStyleSelector;
        internal System.Windows.Shapes.Rectangle _pointFillRect;
        internal NationalInstruments.ShellControls.RibbonColorPicker _pointFillColorPicker;
        internal NationalInstruments.ShellControls.Ribbon.RibbonComboBox _cursorPointSizeSelector;
        internal NationalInstruments.ShellControls.Ribbon.RibbonButton _recentLineColor;
        internal System.Windows.Shapes.Rectangle _lineColorRect;
        internal NationalInstruments.ShellControls.RibbonColorPicker _lineStrokeColorPicker;
        internal NationalInstruments.ShellControls.Ribbon.RibbonComboBox _cursorLineStyleSelector;
        internal NationalInstruments.ShellControls.Ribbon.RibbonComboBox _cursorLineWidthSelector;
        internal NationalInstruments.ShellControls.Ribbon.RibbonButton _recentCursorForeground;
        internal NationalInstruments.ShellControls.RibbonColorPicker _labelForegroundColorPicker;
        internal System.Windows.Shapes.Rectangle _labelForegroundRect;
        internal NationalInstruments.ShellControls.Ribbon.RibbonButton _recentCursorBackground;
        internal NationalInstruments.ShellControls.RibbonColorPicker _labelBackgroundColorPicker;
        internal System.Windows.Shapes.Rectangle _labelBackgroundRect;
        /// <summary>
        /// Guards InitializeComponent so the XAML is loaded at most once.
        /// </summary>
        private bool _contentLoaded;

        public GraphCursorsStyleRibbonGroup(
            GraphModelElement graphModel,
            GraphCursorsViewModel graphCursorsVM)
        {
            // The setter subscribes to the model's PropertyChanged and enables the group only when
            // a cursor is selected; graphModel must not be null because SelectedCursor is read
            // from it below.
            this.GraphModel = graphModel;
            
            InitializeComponent();

            // Assigned after InitializeComponent because the change callback syncs the combo
            // boxes, which exist only once the XAML is loaded; the value must not be null since
            // the callback reads its Collection.
            this.GraphCursorsViewModel = graphCursorsVM;

            this.ShowDialogLauncher = (this.GraphModel.SelectedCursor != null);

            // The label foreground starts black, while the background keeps whatever brush the
            // picker got from the XAML; both seed the recent brushes and swatches.
            _labelForegroundColorPicker.Brush = Brushes.Black;
            _recentLabelForeground = _labelForegroundColorPicker.Brush;
            _recentLabelBackground = _labelBackgroundColorPicker.Brush;
            
            _labelForegroundRect.Fill = _recentLabelForeground;
            _labelForegroundColorPicker.BrushPicked += new EventHandler<BrushEventArgs>(LabelForegroundColorPicker_BrushPicked);
            _labelBackgroundRect.Fill = _recentLabelBackground;
            _labelBackgroundColorPicker.BrushPicked += new EventHandler<BrushEventArgs>(LabelBackgroundColorPicker_BrushPicked);
            _lineStrokeColorPicker.BrushPicked += new EventHandler<BrushEventArgs>(LineStrokeColorPicker_BrushPicked);
            _pointFillColorPicker.BrushPicked += new EventHandler<BrushEventArgs>(PointFillColorPicker_BrushPicked);
        }
        
        /// <summary>
        /// Picking a color does not change the cursor; it only stores the brush and previews it,
        /// and the recent line color button applies it.
        /// </summary>
        private void LineStrokeColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            _recentLineColorBrush = _lineStrokeColorPicker.Brush;
            _lineColorRect.Fill = _recentLineColorBrush;
        }
        
        private void PointFillColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            _recentPointFillBrush = _pointFillColorPicker.Brush;
            _pointFillRect.Fill = _recentPointFillBrush;
        }
        
        private void LabelForegroundColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            _recentLabelForeground = _labelForegroundColorPicker.Brush;
            _labelForegroundRect.Fill = _recentLabelForeground;
        }

        private void LabelBackgroundColorPicker_BrushPicked(object sender, BrushEventArgs e)
        {
            _recentLabelBackground = _labelBackgroundColorPicker.Brush;
            _labelBackgroundRect.Fill = _recentLabelBackground;
        }

        /// <summary>
        /// Applies the remembered line brush to the selected cursor's crosshair and does nothing
        /// when the selection is not a CursorViewModel.
        /// </summary>
        private void RecentLineColor_Activate(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            CursorViewModel vm = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;
            if (vm != null)
            {
                vm.CrosshairBrush = _recentLineColorBrush;
            }
        }
        
        private void RecentPointFill_Activate(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            CursorViewModel vm = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;
            if (vm != null)
            {
                vm.TargetBrush = _recentPointFillBrush;
            }
        }

        private void RecentLabelForeground_Activate(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            CursorViewModel vm = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;
            if (vm != null)
            {
                vm.Foreground = _recentLabelForeground;
            }
        }
        
        private void RecentLabelBackground_Activate(object sender, Divelements.SandRibbon.ActivateEventArgs e)
        {
            CursorViewModel vm = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;
            if (vm != null)
            {
                vm.Background = _recentLabelBackground;
            }
        }

        /// <summary>
        /// Maps the cursor's target height to a combo index: 4 gives 0, 6 gives 1, 8 gives 2, and
        /// any other height gives 3, so a height of 5 selects index 3; only Height is compared.
        /// </summary>
        private void InitializePointSizeSelector()
        {
            if (this.GraphCursorsViewModel.SelectedItem != null)
            {
                Size currentSize = ((CursorViewModel)this.GraphCursorsViewModel.SelectedItem).TargetSize;

                if (currentSize.Height == 4.0)
                {
                    _cursorPointSizeSelector.SelectedIndex = 0;
                }
                else if (currentSize.Height == 6.0)
                {
                    _cursorPointSizeSelector.SelectedIndex = 1;
                }
                else if (currentSize.Height == 8.0)
                {
                    _cursorPointSizeSelector.SelectedIndex = 2;
                }
                else
                {
                    _cursorPointSizeSelector.SelectedIndex = 3;
                }
            }
        }

        /// <summary>
        /// Maps crosshair thickness to a combo index: 1 gives 0, 2 gives 1, 4 gives 2, 6 gives 3;
        /// any other width, such as 3, leaves the current selection unchanged, unlike the point
        /// size mapping.
        /// </summary>
        private void InitializeLineWidthSelector()
        {
            if (this.GraphCursorsViewModel.SelectedItem != null)
            {
                double currentWidth = ((CursorViewModel)this.GraphCursorsViewModel.SelectedItem).CrosshairThickness;
                
                if (currentWidth == 1.0)
                {
                    _cursorLineWidthSelector.SelectedIndex = 0;
                }
                else if (currentWidth == 2.0)
                {
                    _cursorLineWidthSelector.SelectedIndex = 1;
                }
                else if (currentWidth == 4.0)
                {
                    _cursorLineWidthSelector.SelectedIndex = 2;
                }
                else if (currentWidth == 6.0)
                {
                    _cursorLineWidthSelector.SelectedIndex = 3;
                }
            }    
        }

        /// <summary>
        /// Writes the chosen size to the cursor only for user changes; the combo items must be Size
        /// values because the selected item is unboxed to Size.
        /// </summary>
        private void PointSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.GraphCursorsViewModel.SelectedItem != null)
            {
                CursorViewModel vm = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;

                if (!_initializing)
                {
                    vm.TargetSize = (Size)_cursorPointSizeSelector.SelectedItem;
                }                
            }
        }

        /// <summary>
        /// The line width combo items must be doubles because the selected item is unboxed to
        /// double.
        /// </summary>
        private void LineWidth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.GraphCursorsViewModel.SelectedItem != null)
            {
                CursorViewModel vm = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;

                if (!_initializing)
                {
                    vm.CrosshairThickness = (double)_cursorLineWidthSelector.SelectedItem;
                }
            }
        }

        /// <summary>
        /// A null cursor dash array selects the first line with no dashes or an empty one;
        /// otherwise it selects the first line whose dashes equal the cursor's element by element,
        /// so {2,2} matches a Line with StrokeDashArray {2,2}, and with no match the selection is
        /// left as it is.
        /// </summary>
        private void InitializeLineStyleSelector()
        {
            if (this.GraphCursorsViewModel.SelectedItem != null)
            {
                var vm = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;

                DoubleCollection rendererDashes = vm.CrosshairDashArray;
                
                if (object.ReferenceEquals(rendererDashes, null))
                {
                    _cursorLineStyleSelector.SelectedItem =
                        _cursorLineStyleSelector.Items.Cast<Line>().FirstOrDefault(l => object.ReferenceEquals(l.StrokeDashArray, null) ||
                                                                                        (l.StrokeDashArray.Count == 0));
                }
                else
                {
                    var dashLines = _cursorLineStyleSelector
                        .Items
                        .Cast<Line>()
                        .Where(l => !object.ReferenceEquals(l.StrokeDashArray, null));
                    
                    Line selectedLine = dashLines.FirstOrDefault(l => l.StrokeDashArray.SequenceEqual(rendererDashes));
                    
                    if (!object.ReferenceEquals(selectedLine, null))
                    {
                        _cursorLineStyleSelector.SelectedItem = selectedLine;
                    }
                }
            }
        }

        /// <summary>
        /// The combo items are Line shapes, and the newly added line's StrokeDashArray becomes the
        /// cursor's dash array, with null meaning a solid line.
        /// </summary>
        private void LineStyle_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.GraphCursorsViewModel.SelectedItem != null)
            {
                CursorViewModel vm = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;
                Line line = e.AddedItems[0] as Line;

                if (!_initializing)
                {
                    vm.CrosshairDashArray = line.StrokeDashArray;
                }
            }
        }

        public GraphCursorsViewModel GraphCursorsViewModel
        {
            get { return (GraphCursorsViewModel)this.GetValue(GraphCursorsViewModelProperty); }
            set { this.SetValue(GraphCursorsViewModelProperty, value); }
        }
        
        /// <summary>
        /// Raises _initializing and makes the view model the DataContext for the XAML bindings. It
        /// then moves the collection listener and the per-cursor property listeners from the old
        /// view model to the new one, syncs the three selectors and lowers the flag.
        /// </summary>
        static private void OnGraphCursorsViewModelChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            GraphCursorsStyleRibbonGroup rg = sender as GraphCursorsStyleRibbonGroup;

            rg._initializing = true;

            rg.DataContext = rg.GraphCursorsViewModel;

            var oldVal = args.OldValue as GraphCursorsViewModel;
            
            // The new value must not be null, since its Collection is dereferenced here.
            CollectionChangedEventManager.AddListener(rg.GraphCursorsViewModel.Collection, rg);
            
            if (oldVal != null)
            {
                CollectionChangedEventManager.RemoveListener(oldVal.Collection, rg);

                foreach (CursorViewModel vm in oldVal.Collection)
                {
                    // An empty property name subscribes to or unsubscribes from changes of every
                    // property, so ReceiveWeakEvent sees all of the cursor's changes.
                    PropertyChangedEventManager.RemoveListener(vm, rg, string.Empty);
                }
            }
            
            foreach (CursorViewModel vm in rg.GraphCursorsViewModel.Collection)
            {
                PropertyChangedEventManager.AddListener(vm, rg, string.Empty);
            }

            rg.InitializeLineStyleSelector();
            rg.InitializePointSizeSelector();
            rg.InitializeLineWidthSelector();

            rg._initializing = false;
        }

        /// <summary>
        /// Enables the group and its dialog launcher only while the graph has a selected cursor,
        /// and resyncs the selectors from it; when no cursor is selected it disables both.
        /// </summary>
        private void GraphModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (GraphModel != null && GraphModel.SelectedCursor != null)
            {
                this.ShowDialogLauncher = true;
                this.IsEnabled = true;
                var cursorViewModel = this.GraphCursorsViewModel.SelectedItem as CursorViewModel;
                if (_newCursor && cursorViewModel != null)
                {
                    // Removing before adding keeps the selected cursor from being registered twice
                    // when it already had a listener from the collection sync.
                    PropertyChangedEventManager.RemoveListener(cursorViewModel, this, string.Empty);
                    PropertyChangedEventManager.AddListener(cursorViewModel, this, string.Empty);
                    _newCursor = false;
                }

                // The flag keeps the selectors' change handlers from pushing the synced values
                // back to the cursor.
                _initializing = true;
                InitializeLineStyleSelector();
                InitializePointSizeSelector();
                InitializeLineWidthSelector();
                _initializing = false;
            }
            else
            {
                this.IsEnabled = false;
                this.ShowDialogLauncher = false;
            }
        }

        /// <summary>
        /// Opens the cursor dialog modally for the graph's selected cursor, and
        /// CursorsDialogCloseHandler runs when it closes.
        /// </summary>
        private void RibbonGroupLaunchDialog(object sender, EventArgs e)
        {
            if (this.GraphModel != null)
            {
                FrameworkElement element = (FrameworkElement)sender;

                _dlg = new NationalInstruments.Controls.LabVIEW.Design.PropertyEditing.EditCursorDialog(this.GraphModel.SelectedCursor);
                _dlg.ShowModal(this, new DialogCloseHandler(CursorsDialogCloseHandler), null);
            }
        }

        /// <summary>
        /// Handles a close event from the Cursors dialog.
        /// </summary>
        private void CursorsDialogCloseHandler(BaseWindow who, object userState)
        {
            // Cancels when the dialog was not confirmed and commits otherwise; either way only a
            // transaction this group owns is ended.
            if (!_dlg.DialogOK)
            {
                this.CompleteTransaction(true);
            }
            else
            {
                this.CompleteTransaction(false);
            }
        }

        #region IAsyncTransactionCreator Members

        /// <summary>
        /// Gets or sets the Graph being styled
        /// </summary>
        public GraphModelElement GraphModel
        {
            get 
            { 
                return _graphModel; 
            }
            set
            {
                // Setting the same model again does nothing. Otherwise the old model is unhooked
                // and the new one hooked, and the enabled state follows whether it has a selected
                // cursor; setting null only unhooks and leaves IsEnabled as it was.
                if (_graphModel != value)
                {
                    if (_graphModel != null)
                    {
                        _graphModel.PropertyChanged -= new PropertyChangedEventHandler(GraphModel_PropertyChanged);
                    }

                    _graphModel = value;

                    if (_graphModel != null)
                    {
                        _graphModel.PropertyChanged += new PropertyChangedEventHandler(GraphModel_PropertyChanged);

                        if (_graphModel.SelectedCursor == null)
                        {
                            IsEnabled = false;
                        }
                        else
                        {
                            IsEnabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ends the current async transaction if one is started and the
        /// transaction is owned by this object.
        /// </summary>
        /// <param name="cancel">True if the transaction must be canceled, false
        /// if any available transaction should be committed, moved, or closed.</param>
        public void CompleteTransaction(bool cancel)
        {
            // Requires GraphModel to be set, since TransactionManager returns null without it.
            ITransactionManager manager = this.TransactionManager;
            if (manager.ActiveTransactionOwner == this)
            {
                manager.EndAsyncTransaction(this, cancel);
            }
        }

        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // Returns Commit for every new transaction, whichever creator starts it.
            return TransactionTransferPolicy.Commit;
        }

        public ITransactionManager TransactionManager
        {
            get 
            {
                if (GraphModel != null)
                {
                    return GraphModel.TransactionManager;
                }

                return null;
            }
        }

        #endregion

        /// <summary>
        /// Handles events from both weak event managers: a cursor property change resyncs the one
        /// matching selector with _initializing raised, and a collection Add marks _newCursor. It
        /// returns true for those two managers and false for any other, which reports the event as
        /// unhandled.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool ret = false;

            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs args = (PropertyChangedEventArgs)e;

                _initializing = true;
                
                switch (args.PropertyName)
                {
                    // Only these three property names trigger a resync; any other property change
                    // is accepted without updating the selectors.
                    case "TargetSize":
                        InitializePointSizeSelector();
                        break;
                    case "LineStyle":
                        InitializeLineStyleSelector();
                        break;
                    case "LineWidth":
                        InitializeLineWidthSelector();
                        break;
                    default:
                        break;
                }

                _initializing = false;

                ret = true;
            }
            else if (managerType == typeof(CollectionChangedEventManager))
            {
                NotifyCollectionChangedEventArgs args = (NotifyCollectionChangedEventArgs)e;

                // Only additions set the flag, so removals, moves and resets leave the pending
                // re-registration state unchanged.
                if (args.Action == NotifyCollectionChangedAction.Add)
                {
                    _newCursor = true;
                }

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Loads the XAML once, then looks up each named element and casts it to its field's type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/Ribbons/GraphCursorsStyl" +
                        "eRibbonGroup.Silverlight.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this._cursorStyleSelector = ((NationalInstruments.ShellControls.Ribbon.RibbonButton)(this.FindName("_cursorStyleSelector")));
            this._pointFillRect = ((System.Windows.Shapes.Rectangle)(this.FindName("_pointFillRect")));
            this._pointFillColorPicker = ((NationalInstruments.ShellControls.RibbonColorPicker)(this.FindName("_pointFillColorPicker")));
            this._cursorPointSizeSelector = ((NationalInstruments.ShellControls.Ribbon.RibbonComboBox)(this.FindName("_cursorPointSizeSelector")));
            this._recentLineColor = ((NationalInstruments.ShellControls.Ribbon.RibbonButton)(this.FindName("_recentLineColor")));
            this._lineColorRect = ((System.Windows.Shapes.Rectangle)(this.FindName("_lineColorRect")));
            this._lineStrokeColorPicker = ((NationalInstruments.ShellControls.RibbonColorPicker)(this.FindName("_lineStrokeColorPicker")));
            this._cursorLineStyleSelector = ((NationalInstruments.ShellControls.Ribbon.RibbonComboBox)(this.FindName("_cursorLineStyleSelector")));
            this._cursorLineWidthSelector = ((NationalInstruments.ShellControls.Ribbon.RibbonComboBox)(this.FindName("_cursorLineWidthSelector")));
            this._recentCursorForeground = ((NationalInstruments.ShellControls.Ribbon.RibbonButton)(this.FindName("_recentCursorForeground")));
            this._labelForegroundColorPicker = ((NationalInstruments.ShellControls.RibbonColorPicker)(this.FindName("_labelForegroundColorPicker")));
            this._labelForegroundRect = ((System.Windows.Shapes.Rectangle)(this.FindName("_labelForegroundRect")));
            this._recentCursorBackground = ((NationalInstruments.ShellControls.Ribbon.RibbonButton)(this.FindName("_recentCursorBackground")));
            this._labelBackgroundColorPicker = ((NationalInstruments.ShellControls.RibbonColorPicker)(this.FindName("_labelBackgroundColorPicker")));
            this._labelBackgroundRect = ((System.Windows.Shapes.Rectangle)(this.FindName("_labelBackgroundRect")));
        }
    }
}
