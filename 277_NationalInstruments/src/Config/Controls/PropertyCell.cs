/*
 * Shows one value of an owning row through one of two template presenters, and moves through
 * visual states for access (writable or read-only), row position and column border. The cell's
 * IsWritable comes either from a column binding supplied by the row or from the row's own
 * IsWritable. The Writable state needs both the cell and the owning stack to be writable. Setting
 * OwningPropertyRow subscribes to the row's events, pulls its templates and writability, then
 * takes the row's Owner as the stack, which subscribes to the stack's changes. OnApplyTemplate
 * fetches the presenter parts and repeats every update, because updates made before the template
 * existed had no presenters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Config.Controls.Primitives;

namespace NationalInstruments.Config.Controls
{
    /// <summary>
    /// A template that lacks either named presenter still loads; the matching template update is
    /// then skipped because the lookup yields null.
    /// </summary>
    [TemplatePart(Name = ReadonlyPresenterPartName, Type = typeof(ContentPresenter))]
    [TemplatePart(Name = WritablePresenterPartName, Type = typeof(ContentPresenter))]
    [TemplateVisualState(Name = WritableAccessState, GroupName = AccessStateGroupName)]
    [TemplateVisualState(Name = ReadonlyAccessState, GroupName = AccessStateGroupName)]
    [TemplateVisualState(Name = NoBorderStateName, GroupName = ColumnBorderStateGroupName)]
    [TemplateVisualState(Name = BorderStateName, GroupName = ColumnBorderStateGroupName)]
    [TemplateVisualState(Name = TopRowStateName, GroupName = RowOrderStateGroupName)]
    [TemplateVisualState(Name = MiddleRowStateName, GroupName = RowOrderStateGroupName)]
    [TemplateVisualState(Name = BottomRowStateName, GroupName = RowOrderStateGroupName)]
    [TemplateVisualState(Name = OnlyRowStateName, GroupName = RowOrderStateGroupName)]
    public class PropertyCell : Control
    {
        private const string ReadonlyPresenterPartName = "ReadonlyPresenter";
        private const string WritablePresenterPartName = "WritablePresenter";
        private const string AccessStateGroupName = "AccessStates";
        private const string WritableAccessState = "Writable";
        private const string ReadonlyAccessState = "Readonly";
        private const string ColumnBorderStateGroupName = "ColumnBorderStates";
        private const string NoBorderStateName = "NoBorder";
        private const string BorderStateName = "Border";
        private const string RowOrderStateGroupName = "RowOrderStates";
        private const string TopRowStateName = "TopRow";
        private const string MiddleRowStateName = "MiddleRow";
        private const string BottomRowStateName = "BottomRow";
        private const string OnlyRowStateName = "OnlyRow";

        /// <summary>
        /// Both owners are kept so that their event handlers can be removed when a different owner
        /// is assigned.
        /// </summary>
        private PropertyRow _owningPropertyRow;
        private PropertyStack _owningPropertyStack;

        private ContentPresenter _writablePresenter;
        private ContentPresenter _readonlyPresenter;

        /// <summary>
        /// True while IsWritable is bound to the row's column binding; while it is set, the row's
        /// IsWritableChanged event does not assign IsWritable.
        /// </summary>
        private bool _isUsingIsWritableCellBinding;

        private PropertyRowOrder _rowOrder;
        private PropertyCellOrder _cellOrder;

        /// <summary>
        /// The cell starts as a middle row and a first cell, so the first states requested are
        /// MiddleRow and NoBorder; with no template applied yet, OnApplyTemplate requests them
        /// again.
        /// </summary>
        internal PropertyCell()
        {
            DefaultStyleKey = typeof(PropertyCell);
            _rowOrder = PropertyRowOrder.Middle;
            _cellOrder = PropertyCellOrder.First;

            UpdateCellOrderState();
            UpdateRowOrderState();
        }

        /// <summary>
        /// Identifies the <see cref="IsWritable"/> dependency property
        /// </summary>
        public static readonly DependencyProperty IsWritableProperty =
            DependencyProperty.Register("IsWritable", typeof(bool), typeof(PropertyCell), new PropertyMetadata(true, OnIsWritablePropertyChanged));

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PropertyCell"/> is Writable
        /// </summary>
        /// <value>
        /// <c>true</c> if Writable; otherwise, <c>false</c>.
        /// </value>
        public bool IsWritable
        {
            get
            {
                return (bool)GetValue(IsWritableProperty);
            }
            set
            {
                SetValue(IsWritableProperty, value);
            }
        }

        /// <summary>
        /// Called when [is writable property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        public static void OnIsWritablePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // The visual state is refreshed before IsWritableChanged is raised, so handlers see
            // the cell already in its new state; senders of other types are ignored.
            PropertyCell propertyCell = sender as PropertyCell;
            if (propertyCell != null)
            {
                propertyCell.UpdateWritableState();
                propertyCell.OnIsWritableChanged();
            }
        }

        /// <summary>
        /// Occurs when the value of the <see cref="IsWritable"/> property changes.
        /// </summary>
        public event EventHandler IsWritableChanged;

        /// <summary>
        /// Raised with empty EventArgs; with no subscribers nothing happens.
        /// </summary>
        protected void OnIsWritableChanged()
        {
            if (IsWritableChanged != null)
            {
                IsWritableChanged(this, new EventArgs());
            }
        }

        internal PropertyRow OwningPropertyRow
        {
            get
            {
                return _owningPropertyRow;
            }

            set
            {
                // Assigning the current row again does nothing, so the four handlers are never
                // subscribed twice.
                if (value != _owningPropertyRow)
                {
                    if (_owningPropertyRow != null)
                    {
                        _owningPropertyRow.ValueTemplateChanged -= PropertyRow_ValueTemplateChanged;
                        _owningPropertyRow.ReadonlyValueTemplateChanged -= PropertyRow_ReadonlyValueTemplateChanged;
                        _owningPropertyRow.IsWritableChanged -= PropertyRow_IsWritableChanged;
                        _owningPropertyRow.IsWritableColumnBindingChanged -= PropertyRow_IsWritableColumnBindingChanged;
                        // The stack was taken from the old row's Owner, so it is dropped together
                        // with that row.
                        OwningPropertyStack = null;
                    }

                    _owningPropertyRow = value;

                    if (_owningPropertyRow != null)
                    {
                        // Templates and writability are pulled before subscribing, so the cell
                        // reflects the new row at once; if the presenters are still null,
                        // OnApplyTemplate repeats these calls.
                        UpdateReadonlyPresenter();
                        UpdateWritablePresenter();
                        UpdateIsWritableColumnBinding();

                        _owningPropertyRow.ValueTemplateChanged += PropertyRow_ValueTemplateChanged;
                        _owningPropertyRow.ReadonlyValueTemplateChanged += PropertyRow_ReadonlyValueTemplateChanged;
                        _owningPropertyRow.IsWritableChanged += PropertyRow_IsWritableChanged;
                        _owningPropertyRow.IsWritableColumnBindingChanged += PropertyRow_IsWritableColumnBindingChanged;

                        // A row without an Owner leaves the stack unchanged, which after leaving a
                        // previous row is null, and UpdateWritableState then changes no state.
                        if (_owningPropertyRow.Owner != null)
                        {
                            OwningPropertyStack = _owningPropertyRow.Owner;
                        }
                    }
                }
            }
        }

        internal PropertyStack OwningPropertyStack
        {
            get
            {
                return _owningPropertyStack;
            }

            set
            {
                // Same pattern as the row setter: an equal value does nothing, and the new stack's
                // writability is applied before subscribing to it.
                if (value != _owningPropertyStack)
                {
                    if (_owningPropertyStack != null)
                    {
                        _owningPropertyStack.IsWritableChanged -= PropertyStack_IsWritableChanged;
                    }

                    _owningPropertyStack = value;

                    if (_owningPropertyStack != null)
                    {
                        UpdateWritableState();
                        _owningPropertyStack.IsWritableChanged += PropertyStack_IsWritableChanged;
                    }
                }
            }
        }

        private void PropertyRow_ValueTemplateChanged(object sender, EventArgs e)
        {
            UpdateWritablePresenter();
        }

        private void PropertyRow_ReadonlyValueTemplateChanged(object sender, EventArgs e)
        {
            UpdateReadonlyPresenter();
        }

        private void PropertyRow_IsWritableChanged(object sender, EventArgs e)
        {
            // With a column binding in place, the binding alone decides IsWritable and the row's
            // flag is not copied.
            if (!_isUsingIsWritableCellBinding)
            {
                this.IsWritable = OwningPropertyRow.IsWritable;
            }
        }

        private void PropertyRow_IsWritableColumnBindingChanged(object sender, EventArgs e)
        {
            UpdateIsWritableColumnBinding();
        }

        private void PropertyStack_IsWritableChanged(object sender, EventArgs e)
        {
            UpdateWritableState();
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. 
        ///             In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Parts are fetched with as, so a missing or wrongly typed part gives null and the
            // Update methods skip it.
            _readonlyPresenter = GetTemplateChild(ReadonlyPresenterPartName) as ContentPresenter;
            _writablePresenter = GetTemplateChild(WritablePresenterPartName) as ContentPresenter;

            // Presenters get their templates first, then IsWritable is settled, so
            // UpdateWritableState reads the final IsWritable; row and cell states follow.
            UpdateReadonlyPresenter();
            UpdateWritablePresenter();
            UpdateIsWritableColumnBinding();
            UpdateWritableState();
            UpdateRowOrderState();
            UpdateCellOrderState();
        }

        private void UpdateReadonlyPresenter()
        {
            // A null template on the row leaves the presenter's current template in place instead
            // of clearing it.
            if (_readonlyPresenter != null && OwningPropertyRow != null && OwningPropertyRow.ReadonlyValueTemplate != null)
            {
                _readonlyPresenter.ContentTemplate = OwningPropertyRow.ReadonlyValueTemplate;
            }
        }

        private void UpdateWritablePresenter()
        {
            if (_writablePresenter != null && OwningPropertyRow != null && OwningPropertyRow.ValueTemplate != null)
            {
                _writablePresenter.ContentTemplate = OwningPropertyRow.ValueTemplate;
            }
        }

        private void UpdateIsWritableColumnBinding()
        {
            if (OwningPropertyRow != null)
            {
                // For example, a row with a column binding makes the cell bind IsWritable to it;
                // if the row's binding later becomes null, the else branch assigns the row's
                // IsWritable directly.
                _isUsingIsWritableCellBinding = OwningPropertyRow.IsWritableColumnBinding != null;
                if (_isUsingIsWritableCellBinding)
                {
                    this.SetBinding(IsWritableProperty, OwningPropertyRow.IsWritableColumnBinding);
                }
                else
                {
                    this.IsWritable = OwningPropertyRow.IsWritable;
                }
            }
        }

        internal void UpdateWritableState()
        {
            if (OwningPropertyStack != null)
            {
                // Example: cell IsWritable true but stack IsWritable false gives Readonly; only
                // both true gives Writable. Without a stack no state is requested at all.
                string newState = (IsWritable && OwningPropertyStack.IsWritable) ? WritableAccessState : ReadonlyAccessState;
                VisualStateManager.GoToState(this, newState, true);
            }
        }

        internal PropertyRowOrder RowOrder
        {
            get
            {
                return _rowOrder;
            }
            set
            {
                // An equal value does nothing; any change requests the matching row state at once.
                if (value != _rowOrder)
                {
                    _rowOrder = value;
                    UpdateRowOrderState();
                }
            }
        }

        internal PropertyCellOrder CellOrder
        {
            get
            {
                return _cellOrder;
            }
            set
            {
                // An equal value does nothing; any change requests the matching border state at
                // once.
                if (value != _cellOrder)
                {
                    _cellOrder = value;
                    UpdateCellOrderState();
                }
            }
        }

        private void UpdateRowOrderState()
        {
            string newState;
            // Top, Bottom and Only map to their own states; Middle and any other value fall to
            // MiddleRow. Transitions are off, so the change shows without animation.
            switch (_rowOrder)
            {
                case PropertyRowOrder.Top:
                    newState = TopRowStateName;
                    break;
                case PropertyRowOrder.Bottom:
                    newState = BottomRowStateName;
                    break;
                case PropertyRowOrder.Only:
                    newState = OnlyRowStateName;
                    break;
                default:
                    newState = MiddleRowStateName;
                    break;
            }
            VisualStateManager.GoToState(this, newState, false);
        }

        private void UpdateCellOrderState()
        {
            string newState;
            // First and Only cells get NoBorder; every other cell order gets Border.
            switch (_cellOrder)
            {
                case PropertyCellOrder.First:
                case PropertyCellOrder.Only:
                    newState = NoBorderStateName;
                    break;
                default:
                    newState = BorderStateName;
                    break;
            }
            VisualStateManager.GoToState(this, newState, false);
        }
    }
}
