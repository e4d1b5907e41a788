/*
 * Presents an array constant on the diagram as an editable array viewer whose cells are drawn from
 * a DataTemplate generated out of the single element literal nested inside the array model. The
 * view model keeps two things in step: the array's stored Data and fixed size, and the element
 * model's Data and position. It reaches the array settings, such as rows, columns, orientation and
 * scroll bars, through the IArrayBehavior service on the literal, and re-raises that behavior's
 * model changes as its own property changes so the bindings made in CreateVisualControl refresh.
 * When the element view model is added or removed, HandleElementTemplateChange marks the template
 * dirty and regenerates it, with a bounded loop for nested requests. Reparenting, context menu,
 * adorner and size members let an element be dropped into, resized inside or dragged out of the
 * array, and the one-dimensional helpers grow, shrink and write the Data array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using DragDrop = NationalInstruments.Core.DragDrop;
using MarkupExtension = NationalInstruments.SourceModel.MarkupExtension;
using ArrayElementIndex = NationalInstruments.DataValues.ArrayElementIndex;
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides a design representation for a X where X is a Self defining non primitive type.
    /// Eg - Arrays of enum, clusters etc.
    /// </summary>
    public class ArrayConstantViewModel : LiteralParentViewModel,
        ILiteralModelXamlGeneratorHelper,
        IArrayAdornerTarget,
        IArrayViewerViewModel,
        IViewElementParentView,
        IElementTemplateSchedulerTarget,
        IProvideChildDataContext,
        ISizeBehavior,
        IParentCanObscureChild,
        IEnableChildResizeAdorner,
        ICustomizeSoftSelectionRect
    {
        /// <summary>
        /// Binds the generated cell views to the element view model; its Target follows the bound
        /// ArrayViewer in OnBoundViewChanged, and SizeElementToContent asks it to bind before
        /// measuring.
        /// </summary>
        private readonly BindToArrayElementBehavior _elementBindingBehavior;
        /// <summary>
        /// Lazily built cell template; RegenerateDataTemplate clears it so the next read of
        /// ElementTemplate rebuilds it from the current element model.
        /// </summary>
        private DataTemplate _elementTemplate;
        /// <summary>
        /// Shared by all instances through DefaultTemplate, parsed once and then reused.
        /// </summary>
        private static DataTemplate _defaultTemplate;
        /// <summary>
        /// The sole child view model (the array element), set by AddChild and cleared by
        /// RemoveChild; labels never land here.
        /// </summary>
        private IViewElementViewModel _arrayElementViewModel;
        /// <summary>
        /// Caps the loop in HandleElementTemplateChange; since the counter is compared before it is
        /// incremented, counts 0 through 10 pass and at most 11 regenerations run per call.
        /// </summary>
        private static readonly int _maximumAllowableCyclicalTemplateRegenerationCount = 10;
        /// <summary>
        /// Listens for value changes on the bound viewer; it is replaced whenever a new ArrayViewer
        /// is bound, after the old handler is detached.
        /// </summary>
        private ArrayViewerValueListener _arrayValueListener;
        /// <summary>
        /// Cached selection adorner, created on first request once a viewer is bound.
        /// </summary>
        private PlatformVisual _selectionVisual;
        /// <summary>
        /// True between BeginResize and EndResize; while set, RegenerateDataTemplate pushes cell
        /// size and template straight onto the viewer instead of raising notifications.
        /// </summary>
        private bool _userResizing;
        /// <summary>
        /// Scheduler that watches the element model and calls back into
        /// IElementTemplateSchedulerTarget.RegenerateDataTemplate; the predicate limits it to
        /// elements that are Literal.
        /// </summary>
        private readonly ArrayElementTemplateScheduler _behavior;
        /// <summary>
        /// Set only for the duration of OnBoundViewChanged so template regeneration requests
        /// arriving then are ignored unless forced.
        /// </summary>
        private bool _boundViewChanging;
        /// <summary>
        /// Context-menu target for the size-to-data command, held weakly so the menu does not keep
        /// that view model alive.
        /// </summary>
        private WeakReference _targetSizeToContentElement;

        /// <summary>
        /// Maps the bool scroll bar settings to ScrollBarVisibility: true gives Visible, anything
        /// else falls back to Hidden.
        /// </summary>
        private static readonly MatchedValueConverter _scrollbarVisibilityConverter =
            new MatchedValueConverter
        {
            DefaultValue = false,
            DefaultResult = ScrollBarVisibility.Hidden,
            Matches =
                {
                    new MatchPair{Value = true, Result = ScrollBarVisibility.Visible}
                }
        };

        /// <summary>
        /// Maps the source model orientation to the WPF orientation; an unmatched value falls back
        /// to Vertical.
        /// </summary>
        private static readonly MatchedValueConverter _smOrientationToOrientationConverter =
            new MatchedValueConverter
        {
            DefaultValue = SMOrientation.Vertical,
            DefaultResult = System.Windows.Controls.Orientation.Vertical,
            Matches =
                {
                    new MatchPair{Value = SMOrientation.Vertical, Result = System.Windows.Controls.Orientation.Vertical},
                    new MatchPair{Value = SMOrientation.Horizontal, Result = System.Windows.Controls.Orientation.Horizontal}
                }
        };

        /// <summary>
        /// Maps SMVisibility to WPF Visibility one to one, defaulting to Visible for an unmatched
        /// value.
        /// </summary>
        private static readonly MatchedValueConverter _smVisibilityToVisibilityConverter =
            new MatchedValueConverter
        {
            DefaultValue = SMVisibility.Visible,
            DefaultResult = Visibility.Visible,
            Matches =
                {
                    new MatchPair{Value = SMVisibility.Visible, Result = Visibility.Visible},
                    new MatchPair{Value = SMVisibility.Collapsed, Result = Visibility.Collapsed},
                    new MatchPair{Value = SMVisibility.Hidden, Result = Visibility.Hidden}
                }
        };

        /// <summary>
        /// Cell width and height returned when there is no element model that is an IViewElement to
        /// size cells from.
        /// </summary>
        private const double DefaultCellSize = double.PositiveInfinity;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayConstantViewModel"/> class.
        /// </summary>
        /// <param name="element">Element to which this ViewModel will bind.</param>
        public ArrayConstantViewModel(ILiteralModel element)
            : base(element)
        {
            // The element must implement IArrayModel, because ArrayModel casts Model to that
            // interface and most members depend on it.
            Verifier.VerifyArgumentIsOfType<IArrayModel>(element, nameof (element));

            // The behavior is a queried service and may be absent; only when present is this view
            // model registered to observe it, which is what routes its changes into
            // ModelPropertyChanged.
            if (ArrayBehavior != null)
            {
                NotificationManager.AddObserver(ArrayBehavior as Element, this);
            }

            _elementBindingBehavior = new BindToArrayElementBehavior(this);
            _behavior = new ArrayElementTemplateScheduler(this, (element1) => element1 is Literal);
        }

        /// <summary>
        /// Copies the value of the viewer's focused cell into the element model's Data, so the
        /// element shown for editing reflects the cell the user is on. Nothing is done during drag
        /// and drop, with no viewer or element model, or with no focused cell.
        /// </summary>
        internal void UpdateArrayElementModelValue()
        {
            if (BoundArrayViewer != null && ArrayElementModel != null && !DragDrop.InDragDrop)
            {
                var selectedIndex = BoundArrayViewer.FocusedLogicalCellIndex;
                if (selectedIndex.HasValue)
                {
                    var rowIndex = selectedIndex.Value.RowIndex;
                    var colIndex = selectedIndex.Value.ColumnIndex;
                    // The value providers are re-raised before the copy so the viewer re-reads
                    // element type and default value even when the value is unchanged.
                    NotifyPropertyChanged(nameof(this.ArrayElementValueProvider));
                    NotifyPropertyChanged(nameof(this.ArrayElementTypeValueProvider));
                    var value = BoundArrayViewer.GetCellValue(rowIndex, colIndex);
                    // A null cell value or one already equal to the element data causes no model
                    // write and so no transaction.
                    if (value != null && !value.Equals(ArrayElementModel.Data))
                    {
                        // Opens a new named transaction when allowed, writes inside the already
                        // open one when one is active, and for any other state leaves the model
                        // untouched.
                        switch (TransactionManager.ShouldBeginTransaction())
                        {
                            case BeginTransactionState.Allowed:
                            case BeginTransactionState.AllowedAndDestinationDirty:
                                using (var t = TransactionManager.BeginTransaction(SR.ArrayUpdateArrayElementValue_TransactionName))
                                {
                                    ArrayElementModel.Data = value;
                                    t.Commit();
                                }
                                break;
                            case BeginTransactionState.ActiveTransactionFound:
                                ArrayElementModel.Data = value;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// set the width to indexWidth in pixels.
        /// </summary>
        public double IndexEditorWidth
        {
            get
            {
                return ArrayBehavior.IndexEditorWidth;
            }
            set
            {
                ArrayBehavior.IndexEditorWidth = value;
            }
        }

        /// <summary>
        /// set the visibility of the horizontal scroll bar.
        /// </summary>
        public bool HorizontalScrollBarVisibility
        {
            get
            {
                return ArrayBehavior.HorizontalScrollBarVisibility;
            }
            set
            {
                ArrayBehavior.HorizontalScrollBarVisibility = value;
            }
        }

        /// <summary>
        /// set the visibility of the vertical scroll bar.
        /// </summary>
        public bool VerticalScrollBarVisibility
        {
            get
            {
                return ArrayBehavior.VerticalScrollBarVisibility;
            }
            set
            {
                ArrayBehavior.VerticalScrollBarVisibility = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the number of rows visible in the view.
        /// </summary>
        public int VisibleRows
        {
            get
            {
                return ArrayBehavior.VisibleRows;
            }
            set
            {
                ArrayBehavior.VisibleRows = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the as the number of columns visible in the array view by the user.
        /// </summary>
        public int VisibleColumns
        {
            get
            {
                return ArrayBehavior.VisibleColumns;
            }
            set
            {
                ArrayBehavior.VisibleColumns = value;
            }
        }               

        /// <summary>
        /// Gets the type of elements in the array if the backing data is an array
        /// </summary>
        public Type ElementType
        {
            get
            {
                if (!ArrayModel.RepresentationType.IsArray())
                {
                    return null;
                }
                return PFTypes.ValriTorToRuntimeType(ArrayModel.RepresentationType.GetElementType());
            }
        }

        /// <summary>
        /// Gets whether the array is an Array type with a valid element type
        /// </summary>
        public bool HasValidElementType
        {
            get
            {
                return ArrayModel.RepresentationType.IsArray() && !ArrayModel.RepresentationType.GetElementType().IsVoid();
            }
        }

        /// <summary>
        /// Sets the element ViewModel's ViewSizeMode to ControlDriven to suspend its ViewControlsSizeBehavior
        /// and marks ourself as resizing
        /// </summary>
        public void BeginResize()
        {
            _userResizing = true;
            if (SizeBehavior != null)
            {
                SizeBehavior.ViewSizeMode = ViewSizeMode.ControlDriven;
            }
        }

        /// <summary>
        /// Restores the element ViewModel's ViewSizeMode to make the element behave as normal
        /// and snaps the element to whatever size it is after resizing, updating the model.
        /// </summary>
        public void EndResize()
        {
            _userResizing = false;
            if (SizeBehavior != null)
            {
                // Layout is forced first so BoundView.Width and Height reflect the final drag
                // before they are compared with the node.
                BoundView.UpdateLayout();
                SizeBehavior.ViewSizeMode = ViewSizeMode;

                var nodeModel = Element as Node;
                if (BoundView != (FrameworkElement)null && (nodeModel.Width != BoundView.Width || nodeModel.Height != BoundView.Height))
                {
                    // A zero or negative width or height leaves the model size as it was.
                    if (BoundView.Width > 0)
                    {
                        if (BoundView.Height > 0)
                        {
                            nodeModel.TransactionManager.TransactViewControlsSizeBehavior(
                        "Update Model Bounds after array resize",
                            UpdateModelWidthAndHeight);
                        }
                    }
                }
            }
        }

        #region IArrayAdornerTarget members
        /// <summary>
        /// Gets a value specifying whether 1D arrays should support a horizontal layout
        /// 
        /// Currently, this is always true.
        /// </summary>
        public bool AllowHorizontal1DArrays => true;

        /// <summary>
        /// Gets or sets the orientation to show index display or bind to one, theoretically
        /// </summary>
        public SMOrientation Orientation
        {
            get
            {
                return ArrayBehavior.Orientation;
            }
            set
            {
                ArrayBehavior.Orientation = value;
            }
        }


        /// <summary>
        /// Gets or sets the visibility to show index display or bind to one, theoretically
        /// </summary>
        public SMVisibility IndexVisibility
        {
            get
            {
                return ArrayBehavior.IndexVisibility;
            }
            set
            {
                ArrayBehavior.IndexVisibility = value;
            }
        }
        #endregion
        #region Model Change Responses
        /// <summary>
        /// The model has changed. Respond to any changes that will impact this viewmodel.
        /// </summary>
        /// <param name="modelElement">The model that has changed</param>
        /// <param name="propertyName">The name of the property that has changed</param>
        /// <param name="transactionItem">A transaction item that can be used for undo/redo</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // A data type change from any observed element refreshes the background image, whose
            // mask brush is chosen from the data type.
            if (propertyName == SharedPropertyStrings.DataType)
            {
                NotifyPropertyChanged(SharedPropertyStrings.BackgroundImageData);
            }

            if (modelElement == ArrayBehavior)
            {
                switch (propertyName)
                {
                    case SharedPropertyStrings.HorizontalScrollBarVisibility:
                    case SharedPropertyStrings.VerticalScrollBarVisibility:
                    case SharedPropertyStrings.VisibleRows:
                    case SharedPropertyStrings.VisibleColumns:
                    case SharedPropertyStrings.IndexEditorWidth:
                    case SharedPropertyStrings.Orientation:
                    case SharedPropertyStrings.IndexVisibility:
                        NotifyPropertyChanged(propertyName);
                        break;
                    case SharedPropertyStrings.DefaultElementValue:
                        NotifyPropertyChanged(nameof(this.ArrayElementValueProvider));
                        break;
                }
            }
            else if (modelElement == ArrayModel)
            {
                switch (propertyName)
                {
                    case SharedPropertyStrings.DataType:
                        NotifyPropertyChanged(nameof(this.ArrayRank));
                        NotifyPropertyChanged(nameof(this.FixedSize));
                        NotifyPropertyChanged(nameof(this.ArrayElementValueProvider));
                        NotifyPropertyChanged(nameof(this.ArrayElementTypeValueProvider));
                        NotifyPropertyChanged(nameof(this.TypedefImageData));
                        NotifyPropertyChanged(nameof(this.EditableUnallocatedCells));
                        NotifyPropertyChanged(nameof(this.ElementType));
                        break;
                    case SharedPropertyStrings.TypeDefinitionTargets:
                    case SharedPropertyStrings.TypeAppearanceProperty:
                        NotifyPropertyChanged(SharedPropertyStrings.BackgroundImageData);
                        break;
                }
            }
        }

        /// <summary>
        /// Notify that a Property has changed.
        /// </summary>
        /// <param name="name">Name of the Property that Changed.</param>
        protected override void NotifyPropertyChanged(string name)
        {
            // Need to tell the array adorner to recompute the NubVisibility
            if (BoundArrayViewer != null)
            {
                if (name == nameof(this.ShowNub))
                {
                    BoundArrayViewer.UpdateNubVisibility();
                }

                if (name == nameof(this.ArrayElementViewModel) || name == nameof(this.ParentViewModel))
                {
                    BoundArrayViewer.UpdatePanelMargin();
                }
            }
            //  Any changes to the element view model can be sent as property changes to the model.
            base.NotifyPropertyChanged(name);
        }
        #endregion
        #region Exported properties
        /// <summary>
        /// Gets the rank of the display array. This is used for choosing the length of the list of FixedSizes.
        /// </summary>
        public int ArrayRank
        {
            get
            {
                return DataType.IsArray() ? DataType.GetRank() : 1;
            }
        }

        /// <summary>
        /// Gets the computed FixedSize from the fixed size of the array type, if available.
        /// </summary>
        public ArrayElementIndex FixedSize
        {
            get
            {
                return DataType.IsFixedSizeArray()
                    ? new ArrayElementIndex(DataType.TryGetRankSizes().Select(l => (int)l).ToArray())
                    : ArrayElementIndex.Empty;
            }
        }

        /// <summary>
        /// Gets a bool specifying what cells should appear as editable regardless of fixed size. Cells in fixed
        /// size arrays in a TD, for example, should not be editable.
        /// </summary>
        public bool EditableUnallocatedCells
        {
            get
            {
                return (!TypeDefinitionSupport.HasTypeDefinitionDependency(Element) || this.FixedSize.IsEmpty);
            }
        }

        /// <summary>
        /// Gets the FixedCellSize that the ArrayLiteralControl should use as CellWidth
        /// </summary>
        public double CellWidth
        {
            get
            {
                // model is a border, which has a 1 point unfilled outline
                if (this.ArrayElementModel is IViewElement ave)
                {
                    return Math.Ceiling(ave.Width + 2);
                }

                return DefaultCellSize;
            }
        }

        /// <summary>
        /// Gets the FixedCellSize that the ArrayLiteralControl should use as CellHeight
        /// </summary>
        public double CellHeight
        {
            get
            {
                // model is a border, which has a 1 point unfilled outline
                if (this.ArrayElementModel is IViewElement ave)
                {
                    return Math.Ceiling(ave.Height + 2);
                }

                return DefaultCellSize;
            }
        }

        /// <summary>
        /// Gets the element template.
        /// </summary>
        public DataTemplate ElementTemplate
        {
            get
            {
                if (this._elementTemplate == null)
                {
                    this._elementTemplate = this.GenerateTemplateFromArrayElementModel();
                }

                return this._elementTemplate;
            }
        }

        /// <summary>
        /// Gets the default value to use for new array elements.
        /// </summary>
        /// <remarks>
        /// Returns a <see cref="ArrayLiteralDefaultValueProvider"/> with the <see cref="IValueProvider.ElementType"/>
        /// of <see cref="ILiteralModel.DataType"/> and the <see cref="ArrayLiteralDefaultValueProvider.ElementDefaultValue"/>
        /// of <see cref="IArrayBehavior.DefaultElementValue"/> on the <see cref="ArrayElementModel"/> or null if no
        /// element model is present.
        /// </remarks>
        public IValueProvider ArrayElementValueProvider
        {
            get
            {
                if (ArrayElementModel == null)
                {
                    return null;
                }
                // The default value comes from the behavior when it exists, otherwise null.
                object defaultValue = ArrayBehavior != null ? ArrayBehavior.DefaultElementValue : null;
                return new ArrayLiteralDefaultValueProvider
                    {
                        ElementType = ArrayElementModel.DataType,
                        ElementDefaultValue = defaultValue,
                    };
            }
        }

        /// <summary>
        /// Gets the default type value to use for new array elements.
        /// </summary>
        /// <remarks>
        /// Returns a <see cref="ArrayLiteralDefaultValueProvider"/> with the <see cref="IValueProvider.ElementType"/>
        /// of <see cref="ILiteralModel.DataType"/> and the <see cref="ArrayLiteralDefaultValueProvider.ElementDefaultValue"/>
        /// of <see langword="null"/> on the <see cref="ArrayElementModel"/> or null if no
        /// element model is present.
        /// </remarks>
        public IValueProvider ArrayElementTypeValueProvider
        {
            get
            {
                if (ArrayElementModel == null)
                {
                    return null;
                }
                return new ArrayLiteralDefaultValueProvider
                {
                    ElementType = ArrayElementModel.DataType,
                    ElementDefaultValue = null,
                };
            }
        }

        /// <summary>
        /// Gets the <see cref="ViewSizeMode.None"/>
        /// </summary>
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.None;

        /// <summary>
        /// Gets the <see cref="ViewControlsSizeBehavior"/>
        /// </summary>
        public ViewControlsSizeBehavior SizeBehavior
        {
            get;
            private set;
        }

        #endregion
        #region Utility methods

        /// <summary>
        /// Gets a value indicating whether the model can be arrayed.
        /// </summary>
        public override bool IsArrayable
        {
            get
            {
                return false;
            }
        }
        #region Selection
        /// <summary>
        /// Gets the selection visual for this primitive.
        /// </summary>
        /// <returns>Selection visual.</returns>
        public override PlatformVisual GetSelectionVisual()
        {
            if (this._selectionVisual == PlatformVisual.NullVisual && this.BoundArrayViewer != null)
            {
                this._selectionVisual = new ArraySelectionAdorner(this, this.ArrayBehavior as Element, this.BoundArrayViewer);
            }

            return _selectionVisual;
        }

        /// <summary>
        /// Gets a value indicating whether the standard selection adorner is shown for this class.
        /// </summary>
        public override bool ShowStandardSelectionAdorner
        {
            get
            {
                return false;
            }
        }
        #endregion
        /// <summary>
        /// Called when BoundView changes
        /// </summary>
        /// <param name="oldView">the view that was previously bound to this ViewModel</param>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            // Suppresses template regeneration while the base class swaps the view;
            // HandleElementTemplateChange ignores requests until the flag is cleared at the end.
            _boundViewChanging = true;
            base.OnBoundViewChanged(oldView);

            if (BoundView != PlatformVisual.NullVisual)
            {
                // The old size behavior is stopped before a new one is set up for the new view so
                // two behaviors never drive the same model.
                SizeBehavior?.Stop();
                SetupSizeBehavior();
            }

            // Null when the new view is not an ArrayViewer, which also clears the binding
            // behavior's target.
            var boundArrayViewer = BoundView.AsPlatformSpecificView as ArrayViewer;

            this._elementBindingBehavior.Target = boundArrayViewer;

            // The old listener's handler is detached first; a new listener exists only if the new
            // view is an ArrayViewer.
            if (this._arrayValueListener != null)
            {
                this._arrayValueListener.ValueChanged -= ArrayValueListener_ValueChanged;
            }

            if (boundArrayViewer != null)
            {
                this._arrayValueListener = new ArrayViewerValueListener(boundArrayViewer);
                this._arrayValueListener.ValueChanged += ArrayValueListener_ValueChanged;
            }

            // The visibility handler moves from the old view to the new one.
            if (oldView != null)
                oldView.AsFrameworkElement.IsVisibleChanged -= HandleIsVisibleChanged;
            if (View != null)
                View.AsFrameworkElement.IsVisibleChanged += HandleIsVisibleChanged;
            _boundViewChanging = false;
        }

        /// <summary>
        /// Starts the size behavior when the view becomes visible and stops it when hidden, so a
        /// hidden view does not drive the model size.
        /// </summary>
        private void HandleIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var ape = (FrameworkElement)sender;
            if (ape.IsVisible)
            {
                if (!SizeBehavior.IsEnabled)
                    SizeBehavior.Start();
            }
            else
            {
                SizeBehavior.Stop();
            }
        }
        /// <summary>
        /// The behavior starts in this view model's size mode and immediately writes the view's
        /// bounds to the model in a transaction.
        /// </summary>
        private void SetupSizeBehavior()
        {
            SizeBehavior = new ViewControlsSizeBehavior(BoundView);
            SizeBehavior.ViewSizeMode = ViewSizeMode;
            SizeBehavior.Start();
            SizeBehavior.TransactUpdateModelBounds();
        }

        /// <summary>
        /// When the viewer's value changes shape, a fixed-size literal takes the new dimensions as
        /// its fixed size; then the focused cell's value is copied to the element model.
        /// </summary>
        void ArrayValueListener_ValueChanged(object sender, System.EventArgs e)
        {
            var data = BoundArrayViewer.Value as Array;
            var literal = (Model as ArrayLiteral);
            // With fixed size 3 and new data of length 4 the shapes differ and the fixed size
            // becomes 4; matching shapes or a null or non-array value skip the update.
            if (data != null && literal.IsFixedSize && !CheckFixedSizeMatchArrayData(literal.FixedSize, data))
            {
                switch (TransactionManager.ShouldBeginTransaction())
                {
                    case BeginTransactionState.Allowed:
                    case BeginTransactionState.AllowedAndDestinationDirty:
                        using (var t = TransactionManager.BeginTransaction("Update array fixed size from value change", TransactionPurpose.User))
                        {
                            UpdateArrayModelFixedSizeFromValue(literal, data);
                            t.Commit();
                        }
                        break;
                    case BeginTransactionState.ActiveTransactionFound:
                        UpdateArrayModelFixedSizeFromValue(literal, data);
                        break;
                }
            }
            this.UpdateArrayElementModelValue();
        }

        /// <summary>
        /// True only when ranks match and every dimension length equals the stored size; fixed size
        /// 2 by 3 against a 2 by 4 array fails on the second dimension.
        /// </summary>
        private static bool CheckFixedSizeMatchArrayData(ArrayElementIndex fixedSize, Array arrayData)
        {
            if (fixedSize.Rank == arrayData.Rank)
            {
                for (int i = 0; i < arrayData.Rank; i++)
                {
                    if (fixedSize.IndexData[i] != arrayData.GetLength(i))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads each dimension's length, so a 2 by 5 array gives a fixed size of 2 by 5.
        /// </summary>
        private static void UpdateArrayModelFixedSizeFromValue(ArrayLiteral arrayLiteral, Array arrayData)
        {
            var lengths = new int[arrayData.Rank];
            for (int i = 0; i < arrayData.Rank; i++)
            {
                lengths[i] = arrayData.GetLength(i);
            }
            arrayLiteral.FixedSize = new ArrayElementIndex(lengths);
        }
        
        /// <summary>
        /// Creates an explicit context menu with supported commands and any commands from the base class.
        /// </summary>
        /// <param name="args">The arguments used to configure the context menu.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // In read-only mode the menu is left unchanged, including the base class items.
            if (EditSite.EditControl.IsReadOnly)
            {
                return;
            }

            var viewModelSource = args.ViewModelSource as IViewElementViewModel;

            var isArrayElementTarget = false;

            if (ArrayElementViewModel != null)
            {
                // The source counts as an element target when it is the element view model itself
                // or any descendant of the element.
                isArrayElementTarget = viewModelSource != null &&
                                       (viewModelSource == ArrayElementViewModel ||
                                        ArrayElementViewModel.Element.IsAncestorOf(viewModelSource.Element));
            }

            if (isArrayElementTarget)
            {
                args.Remove(ChangeToControlCommand);
                args.Remove(ChangeToIndicatorCommand);
                args.Remove(LiteralCommands.ChangeToArrayCommand);
                args.Remove(LiteralCommands.ChangeToScalarCommand);
            }

            base.OnCreateContextMenu(args);

            // The previous target is dropped on every menu build so a stale target cannot be used
            // later.
            _targetSizeToContentElement = null;
            if (ArrayElementModel != null && ArrayElementViewModel != null)
            {                
                if (isArrayElementTarget)
                {
                    // Added only if no command with the same id is already present, and the
                    // clicked view model is remembered as its target.
                    if (!args.CurrentCommands.Any(x => x.UniqueId.Equals(MocCommonArrayCommands.SizeElementToDataCommand.UniqueId)))
                    {
                        _targetSizeToContentElement = new WeakReference(viewModelSource);
                        args.Add(MocCommonArrayCommands.SizeElementToDataCommand);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the type of control that wraps this literal.
        /// </summary>
        /// <value>
        /// The type of control that wraps this literal.
        /// This may be null if no control is used to wrap the literal.
        /// </value>
        protected override Type ControlType => null;

        /// <summary>
        /// Called to create the view when the <see cref="ViewElement.ControlTemplate"/> is
        /// either null or is of type <see cref="NationalInstruments.Controls.DefaultTemplateImplementation"/>.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <returns>Returns a new instance of a <see cref="NationalInstruments.Core.PlatformVisual"/>.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            var literal = new ArrayLiteralControl();

            literal.SetBinding(ArrayViewer.OrientationProperty,
                new Binding(SharedPropertyStrings.Orientation)
            {
                Converter = _smOrientationToOrientationConverter,
            });

            literal.SetBinding(ArrayViewer.IndexVisibilityProperty,
                new Binding(SharedPropertyStrings.IndexVisibility)
                {
                    Converter = _smVisibilityToVisibilityConverter,
                });

            literal.SetBinding(ArrayViewer.ValueProperty,
                new Binding("Data")
                {
                    Mode = BindingMode.TwoWay
                });

            literal.SetBinding(ArrayViewer.ArrayRankProperty, new Binding(nameof(this.ArrayRank)));
            literal.SetBinding(ArrayViewer.FixedSizeProperty, new Binding(nameof(this.FixedSize)));
            literal.SetBinding(ArrayViewer.ElementTemplateProperty, new Binding(nameof(this.ElementTemplate)));
            literal.SetBinding(ArrayViewer.VisibleColumnsProperty, new Binding(nameof(this.VisibleColumns)));
            literal.SetBinding(ArrayViewer.VisibleRowsProperty, new Binding(nameof(this.VisibleRows)));
            literal.SetBinding(ArrayViewer.IndexEditorWidthProperty, new Binding(nameof(this.IndexEditorWidth)));
            literal.SetBinding(ArrayViewer.HorizontalScrollBarVisibilityProperty,
                new Binding(nameof(this.HorizontalScrollBarVisibility))
                {
                    Converter = _scrollbarVisibilityConverter,
                });
            literal.SetBinding(ArrayViewer.VerticalScrollBarVisibilityProperty,
                new Binding(nameof(this.VerticalScrollBarVisibility))
                {
                    Converter = _scrollbarVisibilityConverter,
                });
            literal.SetBinding(ArrayViewer.ElementDefaultValueProviderProperty, new Binding(nameof(this.ArrayElementValueProvider)));
            literal.SetBinding(ArrayViewer.ElementTypeDefaultValueProviderProperty, new Binding(nameof(this.ArrayElementTypeValueProvider)));
            literal.SetBinding(ArrayLiteralControl.ElementViewModelProperty, new Binding(nameof(this.ArrayElementViewModel)));
            literal.SetBinding(ArrayViewer.CellWidthProperty, new Binding(nameof(this.CellWidth)));
            literal.SetBinding(ArrayViewer.CellHeightProperty, new Binding(nameof(this.CellHeight)));
            literal.SetBinding(ArrayViewer.EditableUnallocatedCellsProperty, new Binding(nameof(this.EditableUnallocatedCells)));
            literal.SetBinding(ArrayViewer.ElementTypeProperty, new Binding(nameof(this.ElementType)));
            ArrayLiteralContextMenuManager.SetAttachContextMenu(literal, true);

            // Cell rendering follows the editor zoom through a binding whose source is the
            // document editor, not this view model.
            literal.SetBinding(VirtualizedGrid.ScaleFactorProperty,
                new Binding(nameof(this.DocumentEditor.WindowZoom))
                {
                    Source = this.DocumentEditor,
                });

            return literal;
        }

        /// <summary>
        /// Gets the content for this presenter.
        /// </summary>
        /// <value>
        /// The content for this presenter.  This property is used by the Library Editor to get content for this presenter
        /// for the xaml used in the global resources.  If the presenter needs more dynamic content than what is available
        /// at design time, this should return null.
        /// </value>
        public override object Content => null;

        /// <inheritdoc />
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                var backgroundURI = "Resources/Diagram/Nodes/ArrayConfigPaneBackground";
                var foregroundURI = "Resources/Diagram/Nodes/ArrayConfigPaneForeground";
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), backgroundURI),
                    MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, this.DataType)
                };
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), foregroundURI),
                };
            }
        }

        /// <inheritdoc />
        public override NineGridData BackgroundImageData
        {
            get
            {
                var backgroundURI = "Resources/Diagram/Constants/ArrayLiteralShell";
                return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), backgroundURI),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    MaskBrush = Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, this.DataType),
                    Slicing = LiteralLayoutData.BackgroundSlicing
                };
            }
        }

        /// <inheritdoc />
        public override NineGridData ForegroundImageData
        {
            get
            {
                var backgroundURI = "Resources/Diagram/Constants/ArrayForegroundShell";
                return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), backgroundURI),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = LiteralLayoutData.ArrayLiteralMaskNoNubSlicing
                };
            }
        }

        /// <summary>
        /// Gets the image data for the typedef node.  If the ViewModel doesn't support the black typedef node, the data will be null.
        /// </summary>
        public NineGridData TypedefImageData
        {
            get
            {
                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    return new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/ArrayTypeDef_Source"),
                        HorizontalAlignment = HorizontalAlignment.Right,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        Slicing = LiteralLayoutData.BackgroundSlicing
                    };
                }
                return null;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                foreach (var data in base.RenderData)
                {
                    yield return data;
                }
                yield return TypedefImageData;
            }
        }

        #region IParentViewModel Members

        /// <summary>
        /// Gets the reparenting style highlight that should be displayed when reparenting
        /// nodes to this view model.
        /// </summary>
        public override ReparentingStyle ReparentingStyle
        {
            get
            {
                return ReparentingStyle.DripFocus;
            }
        }

        /// <summary>
        /// Indicates that we should actually prefer a clicked on element when the 
        /// element is IsArrayable, even if that element is a child of ours.
        /// </summary>
        public override bool FavorChildSelection
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Determines if this viewmodel can add the passed in children.
        /// </summary>
        /// <param name="infos">The element or elements to add.</param>
        /// <returns>True if the viewmodel can add the given children.</returns>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // An empty set of items is never accepted.
            if (!infos.Any())
            {
                return false;
            }

            if (infos.HasExactly(1))
            {
                if (ArrayElementModel == null)
                {
                    return IsItemAcceptableForDrop(infos.First());
                }

                var vm = (infos.First()).ViewModel;
                if (vm != null && vm.ParentViewModel == this)
                {
                    return false;
                }
            }
            ArrayViewModelAcceptChildHelper.MoveElementForReparentingInformation(infos, (ArrayViewer)BoundArrayViewer);

            return false;
        }

        /// <summary>
        /// Creates the configuration pane content for this array constant.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    using (context.AddGroup(NodeCommands.LabelSubgroupCommand))
                    {
                        context.Add(NodeCommands.ToggleLabelVisibleCommand);
                        NodeCommands.AddLabelLocationContent(context);
                        context.Add(NodeCommands.AutoSizeLabelCommand, CheckBoxFactory.ForConfigurationPane);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(ArrayViewerCommands.SetOrientationTypeCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(ArrayViewerCommands.VisibleRowsCommand, new NumericTextBoxFactory(SolvaNia.Int32, new Range<int>(1, int.MaxValue)));
                    context.Add(ArrayViewerCommands.VisibleColumnsCommand, new NumericTextBoxFactory(SolvaNia.Int32, new Range<int>(1, int.MaxValue)));
                    context.Add(MocCommonArrayCommands.HorizontalScrollBarVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(MocCommonArrayCommands.VerticalScrollBarVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(MocCommonArrayCommands.IndexVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                    context.Add(
                        ArrayViewerCommands.SetArrayIndexEditorWidthCommand,
                        new NumericTextBoxFactory(
                            SolvaNia.Double,
                            new Range<double>(ArrayBehavior.IndexEditorMinimumWidth, StockDiagramGeometries.MaximumSize.Width)));
                }

                ArrayViewerCommands.AddDimensionsAndSizeSection(context);
            }
        }

        /// <summary>
        /// Copies the view's current width and height into the model; used inside the transaction
        /// opened by EndResize.
        /// </summary>
        private void UpdateModelWidthAndHeight()
        {
            var viewElement = (IViewElement)Model;
            if (viewElement != null)
            {
                viewElement.Width = View.Width;
                viewElement.Height = View.Height;
            }
        }

        /// <summary>
        /// Accepts only literal models whose view model reports itself arrayable and whose view can
        /// be turned into cell XAML.
        /// </summary>
        private bool IsItemAcceptableForDrop(ReparentingInformation info)
        {
            if (!(info.Element is ILiteralModel))
            {
                return false;
            }

            var arrayable = info.ViewModel.QueryService<IArrayable>().FirstOrDefault();
            if (arrayable == null || !arrayable.IsArrayable)
            {
                return false;
            }

            return CanGenerateXaml(info.ViewModel);
        }
        #endregion
        /// <summary>
        /// Labels are accepted as is; other view models must implement the XAML generator
        /// interface, and for a parent every child must pass the same check recursively.
        /// </summary>
        private bool CanGenerateXaml(IElementViewModel viewModel)
        {
            if (viewModel is DiagramLabelViewModel)
            {
                return true;
            }
            if (!(viewModel is ILiteralModelXamlGeneratorHelper))
            {
                return false;
            }
            var viewElementParent = viewModel as ViewElementParentViewModel;
            return viewElementParent == null || viewElementParent.ChildViewModels.All(child => CanGenerateXaml(child));
        }

        #region IAdditionTarget Members

        /// <inheritdoc />
        public override void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            if (ArrayElementModel == null && infos.HasExactly(1))
            {
                var data = infos.First();

                (data.Element as Connectable)?.Disconnect();
                // The dropped element is disconnected from any wires first, then becomes the
                // array's element.
                ArrayModel.ArrayElement = data.Element;

                // The element is placed at point (1,1) of the tabular part, translated into the
                // control's coordinates, so it sits at the first cell.
                var owner = View.AsFrameworkElement as Control;
                var tabInnerViewer = owner.Template.FindName("PART_TabularView", owner) as Control;
                var p = tabInnerViewer.TranslatePoint(new Point(1,1), owner);

                if (data.ViewModel is IViewElementViewModel vm)
                {
                    vm.SetElementPosition(p);
                }
            }
        }
        #endregion

        #region IRemovalTarget Members

        /// <inheritdoc />
        public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            return true;
        }

        /// <inheritdoc />
        public override void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            var data = infos.First();
            if (ArrayElementModel != null && data.Element == ArrayElementModel)
            {
                var arrayViewer = BoundArrayViewer;
                if (arrayViewer != null)
                {
                    var selectedIndex = arrayViewer.FocusedLogicalCellIndex;
                    if (selectedIndex.HasValue)
                    {
                        var rowIndex = selectedIndex.Value.RowIndex;
                        var colIndex = selectedIndex.Value.ColumnIndex;
                        var value = arrayViewer.GetCellValue(rowIndex, colIndex);
                        if (value != null)
                        {
                            ArrayElementModel.Data = value;
                        }
                    }
                }

                if (ArrayElementViewModel != null)
                {
                    // before we destroy the element, set the Left and Top back to where it was so the user maintains
                    // the position relative to the array viewer...somewhat unpredictable upon a sibling rearrange, though
                    if (BoundArrayViewer != null)
                    {
                        var element = BoundArrayViewer.GetFocusedLogicalCell();
                        if (element != null)
                        {
                            // The targeted element should be a child of us
                            Point transformedPoint = element.TransformToVisual(View.AsFrameworkElement).Transform(new Point(0, 0));
                            var ave = ArrayElementModel as IViewElement;
                            if (ave != null)
                            {
                                // Top and Left come from the cell's origin transformed into this
                                // view, so the dragged-out element starts where the cell was.
                                ave.Top = (float) transformedPoint.Y;
                                ave.Left = (float) transformedPoint.X;
                            }
                        }
                    }
                    ArrayElementViewModel.ForceDisposeView();
                }

                ArrayElementModel = null;
                ArrayBehavior.VisibleRows = 1;
                ArrayBehavior.VisibleColumns = 1;
            }

            // force to not show the revert button
            data.MovementContext.CanRevertLastMovement = false;
            data.MovementContext.SnapHelper.BeginSnapMoveElements(data.MovementContext.InitialMovePoint, infos.Select(info => info.ViewModel).OfType<IViewElementViewModel>());
        }

        /// <inheritdoc />
        public override void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <inheritdoc />
        public override void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {

        }
        #endregion

        #region Array UI
        /// <summary>
        /// The SoftSelect Adorners this ViewModel would like shown.
        /// </summary>
        public override IEnumerable<Adorner> GetSoftSelectAdorners()
        {
            var ret = new List<Adorner>();

            var baseret = base.GetSoftSelectAdorners();
            if (baseret != null)
            {
                ret.AddRange(baseret);
            }

            var selectionTool = SelectionToolViewModel.GetSelectionTool(this);
            if (BoundArrayViewer != null && (bool)BoundArrayViewer.GetValue(DesignerNodeProperties.UseAdornerThumbsProperty)
                && BoundArrayViewer.GetModelForVisual() != null
                && selectionTool != null)
            {
                var boundManager = AdornerManager.GetAdornerManager(BoundArrayViewer);

                var growAdorner = boundManager.GetElementAdorner<ArrayGrowAdorner>(selectionTool, BoundArrayViewer) ??
                                  new ArrayGrowAdorner(this, this.ArrayBehavior as Element, this.Element.TransactionManager, BoundArrayViewer);
                ret.Add(growAdorner);

                var elementResizeAdorner = boundManager.GetElementAdorner<ArrayElementResizeAdorner>(selectionTool, BoundArrayViewer) ??
                                           new ArrayElementResizeAdorner(this, this.ArrayBehavior as Element, this.TransactionManager, BoundArrayViewer);
                ret.Add(elementResizeAdorner);

                var indexAdorner = boundManager.GetElementAdorner<ArrayIndexAdorner>(selectionTool, BoundArrayViewer) ??
                                   new ArrayIndexAdorner(this, this.Element.TransactionManager, BoundArrayViewer);
                ret.Add(indexAdorner);
            }

            return ret;
        }

        /// <summary>
        /// Marks the template dirty and regenerates it until it stays clean or the cap is reached.
        /// Requests during OnBoundViewChanged are ignored unless forced. A request that arrives
        /// while cell XAML is being generated only sets the dirty flag and returns, so the outer
        /// loop runs one more pass.
        /// </summary>
        private void HandleElementTemplateChange(bool force = false)
        {            
            if (!_boundViewChanging || force)
            {
                _templateIsDirty = true;
                if (_regeneratingElementTemplate)
                    return;

                int cycleCounter = 0;
                while (_templateIsDirty && cycleCounter++ <= _maximumAllowableCyclicalTemplateRegenerationCount)
                {
                    RegenerateDataTemplate();
                }
            }
        }
        
        /// <summary>
        /// Clears the dirty flag and cached template. Normally it raises notifications so bindings
        /// re-read cell size and template. While the user is resizing it sets the values directly
        /// on the viewer with SetCurrentValue, which leaves the bindings in place.
        /// </summary>
        private void RegenerateDataTemplate()
        {
            _templateIsDirty = false;
            _elementTemplate = null;
            
            if (!_userResizing)
            {
                NotifyPropertyChanged(nameof(this.CellWidth));
                NotifyPropertyChanged(nameof(this.CellHeight));
                NotifyPropertyChanged(nameof(this.ElementTemplate));
                return;
            }

            BoundArrayViewer.SetCurrentValue(ArrayViewer.CellWidthProperty, CellWidth);
            BoundArrayViewer.SetCurrentValue(ArrayViewer.CellHeightProperty, CellHeight);
            BoundArrayViewer.SetCurrentValue(ArrayViewer.ElementTemplateProperty, ElementTemplate);
        }

        /// <summary>
        /// Parsed from DefaultTemplateXaml on first use and then shared by every instance.
        /// </summary>
        private static DataTemplate DefaultTemplate
        {
            get
            {
                if (_defaultTemplate == null)
                {
                    _defaultTemplate = XamlReader.Parse(DefaultTemplateXaml.ToString()) as DataTemplate;
                }
                return _defaultTemplate;
            }
        }

        /// <summary>
        /// Builds a DataTemplate holding a 70 by 70 rectangle with a fixed fill; a new element tree
        /// is built on each read.
        /// </summary>
        private static TypelessXamlElement DefaultTemplateXaml
        {
            get
            {
                var template = XamlGenerationHelper.CreateTypelessElementForType(typeof(DataTemplate));
                var rect = XamlGenerationHelper.CreateTypelessElementForType(typeof(Rectangle));
                rect.AttributePropertyValues.Add(new NameWithNamespace("Width", string.Empty), 70d);
                rect.AttributePropertyValues.Add(new NameWithNamespace("Height", string.Empty), 70d);
                rect.AttributePropertyValues.Add(new NameWithNamespace("Fill", string.Empty), "#00FF0000");
                template.ContentObjects.Add(rect);

                return template;
            }
        }

        /// <summary>
        /// The array model's element as a literal, or null; the setter writes only when the value
        /// differs, so setting the same element causes no model change.
        /// </summary>
        private ILiteralModel ArrayElementModel
        {
            get
            {
                return ArrayModel.ArrayElement as ILiteralModel;
            }
            set
            {
                if (value != ArrayElementModel)
                {
                    ArrayModel.ArrayElement = value as Element;
                }
            }
        }

        private IArrayModel ArrayModel
        {
            get
            {
                return Model as IArrayModel;
            }
        }

        private ILiteralModel LiteralModel
        {
            get
            {
                return this.Model as ILiteralModel;
            }
        }

        /// <summary>
        /// Null while no view is bound or when the bound view is not an ArrayLiteralControl.
        /// </summary>
        private ArrayLiteralControl BoundArrayViewer
        {
            get
            {
                if (this.BoundView == PlatformVisual.NullVisual)
                {
                    return null;
                }

                return this.BoundView.AsPlatformSpecificView as ArrayLiteralControl;
            }
        }

        /// <summary>
        /// Gets the child ArrayViewer of the root.
        /// </summary>
        private ArrayViewer FindArrayViewer(DependencyObject parent)
        {
            var childCount = VisualTreeHelper.GetChildrenCount(parent);
            if (childCount > 0)
            {
                for (int i = 0; i < childCount; i++)
                {
                    var child = VisualTreeHelper.GetChild(parent, i);
                    var av = child as ArrayViewer;
                    if (av != null)
                    {
                        return av;
                    }
                    av = this.FindArrayViewer(child);
                    if (av != null)
                    {
                        return av;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Falls back to the shared default template when there is no element; otherwise parses
        /// freshly generated XAML.
        /// </summary>
        private DataTemplate GenerateTemplateFromArrayElementModel()
        {
            if (ArrayElementModel == null)
            {
                return DefaultTemplate;
            }

            return XamlReader.Parse(GenerateArrayElementDataTemplateXaml().ToString()) as DataTemplate;
        }

        /// <summary>
        /// True while GenerateArrayElementDataTemplateXaml runs; HandleElementTemplateChange reads
        /// it to defer nested requests.
        /// </summary>
        private bool _regeneratingElementTemplate;
        /// <summary>
        /// Set by each regeneration request and cleared at the start of each regeneration; the loop
        /// in HandleElementTemplateChange repeats while it is set.
        /// </summary>
        private bool _templateIsDirty;

        /// <summary>
        /// Builds the cell template from the element view model's own XAML with its value bound to
        /// Value. If the element view model does not implement the generator interface, the
        /// template has no content.
        /// </summary>
        private TypelessXamlElement GenerateArrayElementDataTemplateXaml()
        {
            if (ArrayElementModel == null)
            {
                return DefaultTemplateXaml;
            }

            _regeneratingElementTemplate = true;
            //  Define the XAML Template.
            var template = new TypelessXamlElement(new NameWithNamespace(typeof(DataTemplate).Name, typeof(DataTemplate).GetXmlnsFromType()));            
            var generateDataBindingExtension = XamlGenerationHelper.CreateDataBindingExtension("Value");

            template.SuggestNamespacePrefix(typeof (ArrayElement).GetXmlnsFromType(), "ae");          
            var arrayElementViewModel = ArrayElementViewModel as ILiteralModelXamlGeneratorHelper;

            if (arrayElementViewModel != null)
            {
                // The element's view is created under this bound view first if it does not exist
                // yet.
                if (ArrayElementViewModel.View.IsEmpty)
                    ArrayElementViewModel.CreateView(BoundView);

                var labelContent = arrayElementViewModel.Generate(generateDataBindingExtension);
                // Each cell's generated element binds both ViewModel attached properties to the
                // ElementViewModel of the enclosing ArrayLiteralControl, so every cell shares the
                // one element view model.
                var viewModelParentExtension = XamlGenerationHelper.CreateAncestorDataBindingExtension("ElementViewModel", typeof(ArrayLiteralControl));
                labelContent.AttributePropertyValues.Add(new NameWithNamespace("ArrayLiteralControl.ViewModel", typeof(ArrayLiteralControl).GetXmlnsFromType()), viewModelParentExtension);

                 // Add the binding for the viewmodel as an attached dependency property to child objects.
                labelContent.AttributePropertyValues.Add(new NameWithNamespace($"ViewModelBase.ViewModel", typeof(ViewModelBase).GetXmlnsFromType()), viewModelParentExtension);
                // Fixed sizes are dropped and the content aligned top left, so cells are sized by
                // CellWidth and CellHeight rather than by the element XAML.
                labelContent.AttributePropertyValues.Remove(new NameWithNamespace("Width", string.Empty));
                labelContent.AttributePropertyValues.Remove(new NameWithNamespace("Height", string.Empty));
                labelContent.AttributePropertyValues.Add(new NameWithNamespace("HorizontalAlignment", string.Empty), HorizontalAlignment.Left);
                labelContent.AttributePropertyValues.Add(new NameWithNamespace("VerticalAlignment", string.Empty), VerticalAlignment.Top);
                template.ContentObjects.Add(labelContent);
            }

            _regeneratingElementTemplate = false;
            return template;
        }

        /// <summary>
        /// Queried from the literal on each access and may be null; the first match is used.
        /// </summary>
        private IArrayBehavior ArrayBehavior
        {
            get
            {
                return this.Literal.QueryService<IArrayBehavior>().FirstOrDefault();
            }
        }
        #endregion

        #region IElementTemplateSchedulerTarget Members
        ///<inheritdoc/>
        public IViewElementViewModel ArrayElementViewModel => _arrayElementViewModel;

        /// <summary>
        /// True only with an element model, a bound viewer and a live weak target recorded when the
        /// context menu was built.
        /// </summary>
        internal bool CanSizeElementToContent()
        {
            return this.ArrayElementModel != null && this.BoundArrayViewer != null && _targetSizeToContentElement != null && _targetSizeToContentElement.IsAlive;
        }

        /// <summary>
        /// Used in testing to emulate right click behavior
        /// </summary>
        public void SetTargetSizeToContentElement(IViewModel viewModelTarget)
        {
            _targetSizeToContentElement = new WeakReference(viewModelTarget);
        }

        /// <summary>
        /// Command target for the right-click, size to content option
        /// </summary>
        public void SizeElementToContent()
        {
            // The generated view is bound to its view model first so the measured content matches
            // the current data.
            this._elementBindingBehavior.BindGeneratedViewToViewModel();

            var targetVm = (IViewElementViewModel)_targetSizeToContentElement.Target;
            var modelTarget = targetVm.Model as IViewElement;
            var viewTarget = targetVm.View.AsFrameworkElement;

            if (modelTarget == null || viewTarget == null)
            {
                return;
            }

            viewTarget.Width = viewTarget.Height = double.NaN;
            viewTarget.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            // A transaction is opened only if needed; when none is returned, t is null and the
            // writes go into the caller's transaction.
            using (var t = TransactionManager.BeginTransactionIfNecessary("size to fit", TransactionPurpose.Other))
            {
                modelTarget.Width = (float)viewTarget.DesiredSize.Width;
                modelTarget.Height = (float)viewTarget.DesiredSize.Height;
                t?.Commit();
            }
        }

        #endregion

        #region ILiteralModelXamlGeneratorHelper Members

        #region Populate array

        /// <summary>
        /// Logic for inserting and adding elements into an array model's array based on an index.
        /// </summary>
        public void InsertNewElementBefore(int index)
        {
            if (index < 0)
            {
                index = 0;
            }
            AddElement(index);
        }

        /// <summary>
        /// Logic for inserting and adding elements into an array model's array based on an index.
        /// </summary>
        public void InsertNewElementAfter(int index)
        {
            if (index < 0)
            {
                index = 0;
            }
            AddElement(index + 1);
        }

        /// <summary>
        /// Logic for deleting elements from an array based on an index.
        /// </summary>
        public void DeleteElement(int index)
        {
            if (!DataType.IsArray())
            {
                throw new InvalidOperationException("Can only delete element if we are an array.");
            }
            if (DataType.GetRank() != 1)
            {
                throw new InvalidOperationException("We don't support multi dim arrays yet.");
            }

            var oldArrayData = Data as Array;
            if (index < 0 || index >= oldArrayData.GetLength(0))
            {
                throw new ArgumentOutOfRangeException("index", "Index must be >= 0 and < length of array.");
            }
            var oldLen = oldArrayData.GetLength(0);
            var newSize = Math.Max(0, oldLen - 1);
            var newArrayData = Array.CreateInstance(oldArrayData.GetType().GetElementType(), newSize);

            Array.Copy(oldArrayData, 0, newArrayData, 0, index);
            Array.Copy(oldArrayData, index + 1, newArrayData, index, Math.Max(0, oldLen - index - 1));
            Data = newArrayData;
        }

        /// <summary>
        /// Logic for inserting elements into an array based on an index.
        /// </summary>
        public void AddElement(int index)
        {
            if (!DataType.IsArray())
            {
                throw new InvalidOperationException("Can only add element if we are an array.");
            }
            if (DataType.GetRank() != 1)
            {
                throw new InvalidOperationException("We don't support multi dim arrays yet.");
            }
            var oldArrayData = Data as Array;
            int oldLen = oldArrayData != null ? oldArrayData.GetLength(0) : 0;
            if (index < 0 || index > oldLen)
            {
                throw new ArgumentOutOfRangeException("index", "Index must be >= 0 and <= length of array.");
            }
            int newSize = oldLen + 1;

            Array newArrayData;
            if (oldArrayData != null)
            {
                newArrayData = Array.CreateInstance(oldArrayData.GetType().GetElementType(), newSize);
                Array.Copy(oldArrayData, 0, newArrayData, 0, index);
                Array.Copy(oldArrayData, index, newArrayData, index + 1, newSize - index - 1);
            }
            else
            {
                newArrayData = CreateNewArray(newSize);
            }

            // Fills null slots, including the new one, for string, fixed-point and cluster element
            // types before the array is stored.
            CreateNewDefaultObjectsIfNecessary(newArrayData);
            Data = newArrayData;
        }

        /// <summary>
        /// Creates an array of the runtime type matching the data type's element type; a type with
        /// no runtime mapping throws.
        /// </summary>
        private Array CreateNewArray(int size)
        {
            Type runtimeType = PFTypes.ValriTorToRuntimeType(DataType.GetElementTypeUsingEphemeral());
            if (runtimeType != null)
            {
                return Array.CreateInstance(runtimeType, size);
            }
            throw new InvalidOperationException("Don't know how to create an array of " + DataType.GetElementTypeUsingEphemeral().ToString());
        }

        /// <summary>
        /// Sets the data value of the array at the specified index based on the user's text input.
        /// NOTE: Does not work on a multi-dimensional array.
        /// </summary>
        public bool SetArrayDataFromUserText(string inputText, int index)
        {
            if (inputText == null)
            {
                throw new ArgumentException("SetArrayDataFromUserText can't take null.");
            }

            if (ArrayRank != 1)
            {
                throw new InvalidOperationException("SetArrayDataFromUserText not supported on multi dimensional array");
            }

            // Null Data starts from an empty array, so the first write grows it to index + 1
            // entries.
            Array data = (this.Data != null) ? this.Data as Array : CreateNewArray(0);

            if (data != null)
            {
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }

                bool result = false;
                // Strings need no parsing and go through SetArrayValue, which enlists an undo
                // item.
                if (DataType.GetElementTypeUsingEphemeral().IsString())
                {
                    data = this.ExpandArrayIfNecessary(index, data);
                    SetArrayValue(inputText, index);
                    result = true;
                }
                else if (DataType.GetElementTypeUsingEphemeral().IsAnyRealFixedPoint())
                {
                    // Fixed-point text is parsed with the invariant culture against the exact
                    // element type and written straight into the array.
                    Number valueAsNumber = FixedPoint.TryParseSpecifyType(inputText, CultureInfo.InvariantCulture, DataType.GetElementTypeUsingEphemeral());
                    if (valueAsNumber != null)
                    {
                        data = this.ExpandArrayIfNecessary(index, data);
                        data.SetValue(valueAsNumber, index);
                        result = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (DataType.GetElementTypeUsingEphemeral().IsAnyComplexFixedPoint())
                {
                    ComplexNumber valueAsNumber = ComplexFixedPoint.TryParseSpecifyType(inputText, CultureInfo.InvariantCulture, DataType.GetElementTypeUsingEphemeral());
                    if (valueAsNumber != null)
                    {
                        data = this.ExpandArrayIfNecessary(index, data);
                        data.SetValue(valueAsNumber, index);
                        result = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Other types go through ScalarConverter with the current culture; numeric
                    // types use iterative conversion, and precision is ignored in every case.
                    InlineConverterModes conversionMode = DataType.GetElementTypeUsingEphemeral().IsNumeric() ?
                        InlineConverterModes.Iterative : InlineConverterModes.None;
                    conversionMode |= InlineConverterModes.IgnorePrecision;
                    object value = new ScalarConverter().ConvertData(
                        inputText, CultureInfo.CurrentCulture, PFTypes.ValriTorToRuntimeType(DataType.GetElementTypeUsingEphemeral()), conversionMode);
                    Log.Assert(0xb01d2a48, value == null || value.GetValriTor() == DataType.GetElementTypeUsingEphemeral(), "Literal assertion failure");

                    if (value != null)
                    {
                        data = this.ExpandArrayIfNecessary(index, data);
                        SetArrayValue(value, index);
                        result = true;
                    }
                    else
                    {
                        return false;
                    }
                }

                this.Literal.Data = data;
                return result;
            }

            throw new InvalidCastException("ArrayLiteral without Array as Data?");
        }

        /// <summary>
        /// Grows the stored Data when index is past the end and returns the new array, because
        /// growth replaces Data rather than resizing the passed array.
        /// </summary>
        private Array ExpandArrayIfNecessary(int index, Array array)
        {
            if (array.Length <= index)
            {
                ExpandArrayToIncludeIndex(index);

                array = Data as Array; // Get the updated array.
            }

            return array;
        }

        /// <summary>
        /// Gets the data stored in this arraymodel at the specified cell
        /// </summary>
        /// <param name="index">the index (not cell index) in this array to query</param>        
        public object GetArrayDataForCell(int index)
        {
            if (ArrayRank != 1)
            {
                throw new InvalidOperationException("GetArrayDataForCell not supported on multi dimensional array");
            }
            var arrayData = Data as Array;
            if (arrayData != null)
            {
                if (index < 0 || index >= arrayData.Length)
                {
                    return null;
                }
                return arrayData.GetValue(index);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Expands the underlying array so that it will contain the specified index.
        /// </summary>
        /// <remarks>
        /// Initializes the new entries of the expanded array.
        /// For integer types that is simply an expansion by one entry.
        /// For everything else, it adds a new object.
        /// </remarks>
        public void ExpandArrayToIncludeIndex(int index)
        {
            if (ArrayRank != 1)
            {
                throw new InvalidOperationException("ExpandArrayToIncludeIndex not supported on multi dimensional array");
            }
            if ((Data as Array) != null || Data == null)
            {
                var arrayData = Data as Array;
                if (arrayData == null)
                {
                    var newData = CreateNewArray(index + 1);
                    CreateNewDefaultObjectsIfNecessary(newData);
                    this.Literal.Data = newData;
                    return;
                }
                else if (arrayData.Length <= index)
                {
                    var newData = Array.CreateInstance(arrayData.GetType().GetElementType(), index + 1);
                    Array.Copy(arrayData, newData, arrayData.Length);
                    CreateNewDefaultObjectsIfNecessary(newData);
                    this.Literal.Data = newData;
                    return;
                }
            }
            else
            {
                throw new InvalidOperationException("ExpandArrayToIncludeIndex on non-array?");
            }
        }

        /// <summary>
        /// Sets the value of the array at the specified index with the new value.
        /// </summary>
        public bool SetArrayValue(object newValue, int index)
        {
            Verifier.VerifyArgumentIsNotNull(newValue, nameof(newValue));

            if (ArrayRank != 1)
            {
                throw new InvalidOperationException("SetArrayValue not supported on multi dimensional array");
            }

            if (Data is Array data)
            {
                object oldValue = null;
                try
                {
                    oldValue = data.GetValue(index);
                }
                catch (IndexOutOfRangeException e)
                {
                    throw new ArgumentOutOfRangeException("index was out of range", e);
                }
                if (oldValue != null && oldValue.Equals(newValue))
                {
                    return true;
                }
                try
                {
                    data.SetValue(newValue, index);
                    Element.TransactionRecruiter.EnlistValueListItem(Element, nameof(this.Data), (o) => ((ILiteralModel)o).Data as Array, ListChangeType.Replace, oldValue, newValue, index, TransactionHints.Semantic);
                    return true;
                }
                catch (System.ArgumentException)
                {
                    return false;
                }
                catch (System.InvalidCastException)
                {
                    return false;
                }
            }
            else
            {
                if (Data == null)
                {
                    throw new ArgumentOutOfRangeException("index", "index was out of range");
                }
                return false;
            }
        }

        /// <summary>
        /// Replaces only null entries, so existing values survive; element types other than string,
        /// fixed point or cluster are left untouched.
        /// </summary>
        internal void CreateNewDefaultObjectsIfNecessary(Array array)
        {
            if (ArrayRank != 1)
            {
                throw new InvalidOperationException("SetArrayValue not supported on multi dimensional array");
            }
            ValriTor t = DataType.GetElementTypeUsingEphemeral();
            if (t.IsString())
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array.GetValue(i) == null)
                    {
                        array.SetValue(DataType.GetElementTypeUsingEphemeral().CreateDefaultValue(), i);
                    }
                }
            }
            else if (t.IsAnyRealFixedPoint())
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array.GetValue(i) == null)
                    {
                        // Fixed-point slots get a new instance of the runtime type, while string
                        // and cluster slots use the type's own default value.
                        array.SetValue(Activator.CreateInstance(PFTypes.ValriTorToRuntimeType(DataType.GetElementTypeUsingEphemeral())), i);
                    }
                }
            }
            else if (t.IsCluster())
            {
                for (int i = 0; i < array.Length; i++)
                {
                    if (array.GetValue(i) == null)
                    {
                        array.SetValue(t.CreateDefaultValue(), i);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Generates the xaml for this literal model view.
        /// </summary>
        /// <param name="valueBinding">Optional markup extension to use as the 'Value' binding where the Value
        /// property of this literal view is the target.</param>
        /// <returns>A <see cref="TypelessXamlElement"/> that represents the xaml
        /// for this literal model view.</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            var taggedTypelessUIElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementArrayControlView));

            // Add non visual properties.
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.VisibleRows), string.Empty), this.VisibleRows);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.VisibleColumns), string.Empty), this.VisibleColumns);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.IndexEditorWidth), string.Empty), this.IndexEditorWidth);
            // The bool scroll settings are written as ScrollBarVisibility values, matching what
            // _scrollbarVisibilityConverter gives the live control.
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.HorizontalScrollBarVisibility), string.Empty), 
                this.HorizontalScrollBarVisibility ? ScrollBarVisibility.Visible : ScrollBarVisibility.Hidden);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.VerticalScrollBarVisibility), string.Empty), 
                this.VerticalScrollBarVisibility ? ScrollBarVisibility.Visible : ScrollBarVisibility.Hidden);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.ArrayRank), string.Empty), ArrayRank);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.FixedSize), string.Empty), FixedSize);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.CellWidth), string.Empty), this.CellWidth);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.CellHeight), string.Empty), this.CellHeight);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.Orientation), string.Empty), 
                this.Orientation);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.IndexVisibility), string.Empty), 
                this.IndexVisibility);
            taggedTypelessUIElement.AttributePropertyValues.Add(
                new NameWithNamespace(nameof(this.EditableUnallocatedCells), string.Empty),
                this.EditableUnallocatedCells);

            taggedTypelessUIElement.ElementPropertyValues.Add(
                new NameWithNamespace("ElementTemplate", taggedTypelessUIElement.ParsedType.Namespace),
                GenerateArrayElementDataTemplateXaml());

            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(
                taggedTypelessUIElement, 
                new NameWithNamespace("ElementDefaultValueProvider", string.Empty), 
                nameof(this.ArrayElementValueProvider));
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(
                taggedTypelessUIElement,
                new NameWithNamespace("ElementTypeDefaultValueProvider", string.Empty), 
                nameof(this.ArrayElementTypeValueProvider));
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(
                taggedTypelessUIElement,
                new NameWithNamespace("ElementViewModel", string.Empty),
                nameof(this.ArrayElementViewModel));
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(
                taggedTypelessUIElement,
                new NameWithNamespace("ForegroundImageData", string.Empty),
                nameof(this.ForegroundImageData));
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(
                taggedTypelessUIElement,
                new NameWithNamespace("TypedefImageData", string.Empty),
                nameof(this.TypedefImageData));
            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(
                taggedTypelessUIElement,
                new NameWithNamespace("BackgroundImageData", string.Empty),
                nameof(this.BackgroundImageData));

            taggedTypelessUIElement.SuggestNamespacePrefix(
                typeof(ArrayLiteralControl).GetXmlnsFromType(), 
                "al");        

            // The Value binding is added only when the caller supplies one.
            if (valueBinding != null)
            {
                taggedTypelessUIElement.AttributePropertyValues.Add(new NameWithNamespace("Value", string.Empty), valueBinding);
            }

            var attachContextMenu = new NameWithNamespace(
                 ArrayLiteralContextMenuManager.AttachContextMenuPropertyName,
                 typeof(ArrayLiteralContextMenuManager).GetXmlnsFromType());
            taggedTypelessUIElement.AttributePropertyValues.Add(attachContextMenu, true);
            return taggedTypelessUIElement;
        }
        #endregion

        #region IViewElementParentView Members
        /// <summary>
        /// The specialized view for this ViewModels View
        /// </summary>
        protected override IViewElementParentView ViewElementParentView
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Gets the offset to aid in snapping the elements of this view to the grid.
        /// </summary>
        public override SMPoint SnapToGridOffset
        {
            // Offset taken from the hotspot of the output terminal, so snapping lines up that
            // terminal with the grid.
            get
            {
                return StockDiagramGeometries.GetSnapToGridOffset(((Literal)Model).OutputTerminal.Hotspot);
            }
        }

        /// <summary>
        /// Zero or one child: the element view model when present.
        /// </summary>
        IEnumerable<IViewElementViewModel> IViewElementParentView.Children
        {
            get 
            { 
                if (_arrayElementViewModel != null)
                {
                    return _arrayElementViewModel.ToEnumerable();
                }
                return Enumerable.Empty<IViewElementViewModel>();
            }
        }

        /// <summary>
        /// Adopts a child by disposing its view so it is rebuilt inside the cell template; only a
        /// non-label child becomes the element. The first element arriving forces a regeneration
        /// even during a bound view change.
        /// </summary>
        void IViewElementParentView.AddChild(IViewElementViewModel child)
        {
            child.ForceDisposeView();
            if (!(child.Model is DiagramLabel))
            {
                var wasNull = _arrayElementViewModel == null;
                _arrayElementViewModel = child;
                HandleElementTemplateChange(wasNull);

                this.NotifyPropertyChanged(SharedPropertyStrings.ArrayElementViewModel);
            }
            child.PostAddedToVisualTree();
            (child as ElementViewModel)?.Deselect(true, false);
        }

        /// <summary>
        /// Adds the children view model.
        /// </summary>
        public void AddChildren(IEnumerable<IViewElementViewModel> children)
        {
            foreach (IViewElementViewModel child in children)
                ((IViewElementParentView)this).AddChild(child);
        }

        /// <summary>
        /// Any child is detached and disposed, but only removing the element clears it and
        /// regenerates the template.
        /// </summary>
        void IViewElementParentView.RemoveChild(IViewElementViewModel child)
        {
            child.PreRemovedFromVisualTree();
            child.ForceDisposeView();

            if (child == _arrayElementViewModel)
            {
                _arrayElementViewModel = null;
                HandleElementTemplateChange();
                this.NotifyPropertyChanged(SharedPropertyStrings.ArrayElementViewModel);
            }
        }

        void IViewElementParentView.EnsureVisual(IViewElementViewModel child)
        {
            // This is called from PostAddedToVisualTree, there's nothing else to do; already handled.
        }

        void IViewElementParentView.ChildBoundsUpdated(IViewElementViewModel child)
        {
            //  We are not resizeable therefore children don't affect us.
        }
        #endregion
        #region IElementTemplateSchedulerTarget Members
        /// <summary>
        /// Entry point for the scheduler; goes through the same guarded, capped path as child
        /// changes.
        /// </summary>
        void IElementTemplateSchedulerTarget.RegenerateDataTemplate()
        {
            this.HandleElementTemplateChange();
        }

        Element IElementTemplateSchedulerTarget.ArrayElementModel
        {
            get
            {
                return this.ArrayModel.ArrayElement;
            }
        }
        object IElementTemplateSchedulerTarget.ArrayElementLabelModel
        {
            get
            {
               return (ArrayElementModel == null) ? null : ArrayElementModel.LiteralModel.Label;
            }
        }
        /// <summary>
        /// Name of the element model property holding its value, which the scheduler watches.
        /// </summary>
        string IElementTemplateSchedulerTarget.ArrayElementValuePropertyName
        {
            get
            {
                return "Data";
            }
        }

        Element IElementTemplateSchedulerTarget.Model
        {
            get
            {
                return this.Element;
            }
        }
        
        IModelNotificationManager IElementTemplateSchedulerTarget.NotificationManager => base.NotificationManager;

        #endregion

        #region IViewModelDataContextAttachment Members

        /// <inheritdoc/>
        public void AttachDataContextToView(PlatformVisual view)
        {
        }
        #endregion

        #region IArrayable Members


        /// <inheritdoc/>
        public bool ChildShouldBeResizable(LiteralViewModel child)
        {
            // Managed types should be able to test for IAggregateResizable to determine if they should allow resizing
            // within an array, since the template defines the size of where that actual resizing needs to happen.  Other
            // types will not typically implement this interface, or else they will code it to return false.
            IAggregateResizable aggregateResizer = child as IAggregateResizable;
            return aggregateResizer == null || aggregateResizer.ResizableInsideArray; 
        }
        #endregion

        #region ISoftSelectCustomization Members
        /// <inheritdoc/>
        public SMRect SoftSelectionRectangle
        {
            // Starts from the view's rectangle in selection-tool coordinates, inflates it by 3,
            // then widens and heightens it by 19 (14 + 5) so treatments and growth adorners fall
            // inside the soft selection area.
            get
            {
                float arrayLineWidth = 5;//represents the array line outlines that are not displayed as part of the treatments but as adonrners instead
                var globalView = SelectionToolViewModel.GetSelectionTool(EditControl.EditControl).View;
                var localRect = DesignerNodeHelpers.GetVisualRect(View, globalView);

                localRect = localRect.Inflated(3, 3);
                float treatmentOffset = 14;// offset is large enough for treatments and advanced growth selection adorners to show up

                localRect.Width += treatmentOffset + arrayLineWidth;
                localRect.Height += treatmentOffset + arrayLineWidth;
                return localRect;
            }
        }

        /// <summary>
        /// EnableChildResizeAdorner
        /// </summary>
        /// <remarks>ArrayConstantViewModels do not support child resizing adorners.</remarks>
        public bool EnableChildResizeAdorner => false;
        #endregion
    }
}
