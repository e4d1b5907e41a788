namespace NationalInstruments.Controls.Primitives.Tables
{
using global::System;
using global::System.Collections.Generic;
using global::System.Windows;
using global::System.Windows.Controls;
using global::System.Windows.Controls.Primitives;
using global::System.Windows.Input;
using global::System.Windows.Threading;
using global::NationalInstruments.Controls;
using global::NationalInstruments.Controls.Internal;
using DataGrid = global::NationalInstruments.Controls.DataGrid;
/// <summary>Represents a cell in a DataGrid.</summary>
[TemplatePart(Name = "PART_ContentPresenter", Type = typeof(ContentPresenter))]
public class DataGridCell : ContentControl
{
    /// <summary> Identifies the SummaryTemplate dependency property.</summary>
    public static readonly DependencyProperty SummaryTemplateProperty;
    /// <summary> Identifies the EditingTemplate dependency property.</summary>
    public static readonly DependencyProperty EditingTemplateProperty;
    /// <summary> Identifies the Index dependency property.</summary>
    public static readonly DependencyProperty IndexProperty;
    /// <summary> Identifies the IsSelected dependency property.</summary>
    public static readonly DependencyProperty IsSelectedProperty;
    /// <summary> Identifies the IsFrozen dependency property.</summary>
    public static readonly DependencyProperty IsFrozenProperty;
    /// <summary> Identifies the IsSingleClickToEdit dependency property.</summary>
    public static readonly DependencyProperty IsSingleClickToEditProperty;
    /// <summary> Identifies the State dependency property.</summary>
    public static readonly DependencyProperty StateProperty;
    /// <summary> Identifies the IsReadOnly dependency property.</summary>
    public static readonly DependencyProperty IsReadOnlyProperty;

    /// <summary>
    /// The default style key points WPF at the theme style keyed by DataGridCell rather than
    /// ContentControl's. Index starts as TableIndex.Invalid until the grid assigns it, and State
    /// values must pass the enum validate callback.
    /// </summary>
    static DataGridCell()
    {
        DefaultStyleKeyProperty.OverrideMetadata(typeof(DataGridCell), new FrameworkPropertyMetadata(typeof(DataGridCell)));
        SummaryTemplateProperty = DependencyProperty.Register("SummaryTemplate", typeof(DataTemplate), typeof(DataGridCell), new PropertyMetadata(null, SummaryTemplateChangedShim));
        EditingTemplateProperty = DependencyProperty.Register("EditingTemplate", typeof(DataTemplate), typeof(DataGridCell), new PropertyMetadata(null, EditingTemplateChangedShim));
        IndexProperty = DependencyProperty.Register("Index", typeof(TableIndex), typeof(DataGridCell), new PropertyMetadata(TableIndex.Invalid));
        IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(DataGridCell), new PropertyMetadata(false));
        IsFrozenProperty = DependencyProperty.Register("IsFrozen", typeof(bool), typeof(DataGridCell), new PropertyMetadata(false));
        IsSingleClickToEditProperty = DependencyProperty.Register("IsSingleClickToEdit", typeof(bool), typeof(DataGridCell), new PropertyMetadata(false));
        StateProperty = DependencyProperty.Register("State", typeof(DataGridCellState), typeof(DataGridCell), new PropertyMetadata(DataGridCellState.Summary), DependencyPropertyCallbacks.IsValidEnum<DataGridCellState>);
        IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DataGridCell), new PropertyMetadata(false));
    }

    /// <summary> Gets or sets the template used to display the cell.</summary>
    public DataTemplate SummaryTemplate
    {
        get { return (DataTemplate)GetValue(SummaryTemplateProperty); }
        set { SetValue(SummaryTemplateProperty, value); }
    }

    private static void SummaryTemplateChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((DataGridCell)d).OnSummaryTemplateChanged();

    /// <summary> Gets or sets the template used to edit the cell.</summary>
    public DataTemplate EditingTemplate
    {
        get { return (DataTemplate)GetValue(EditingTemplateProperty); }
        set { SetValue(EditingTemplateProperty, value); }
    }

    private static void EditingTemplateChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((DataGridCell)d).OnEditingTemplateChanged();

    /// <summary> Gets or sets the index of the cell.</summary>
    public TableIndex Index
    {
        get { return (TableIndex)GetValue(IndexProperty); }
        set { SetValue(IndexProperty, value); }
    }

    /// <summary> Gets or sets whether the cell is selected.</summary>
    public bool IsSelected
    {
        get { return (bool)GetValue(IsSelectedProperty); }
        set { SetValue(IsSelectedProperty, value); }
    }

    /// <summary> Gets or sets whether the cell is frozen.</summary>
    public bool IsFrozen
    {
        get { return (bool)GetValue(IsFrozenProperty); }
        set { SetValue(IsFrozenProperty, value); }
    }

    /// <summary> Gets or sets whether a single click starts editing the cell.</summary>
    public bool IsSingleClickToEdit
    {
        get { return (bool)GetValue(IsSingleClickToEditProperty); }
        set { SetValue(IsSingleClickToEditProperty, value); }
    }

    /// <summary> Gets or sets the editing state of the cell.</summary>
    public DataGridCellState State
    {
        get { return (DataGridCellState)GetValue(StateProperty); }
        set { SetValue(StateProperty, value); }
    }

    /// <summary> Gets or sets whether the cell is read-only.</summary>
    public bool IsReadOnly
    {
        get { return (bool)GetValue(IsReadOnlyProperty); }
        set { SetValue(IsReadOnlyProperty, value); }
    }

    /// <summary> Identifies the PART_ContentPresenter template part.</summary>
    private ContentPresenter ContentPresenter { get; set; }

    /// <summary> Overrides OnApplyTemplate </summary>
    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        _ = ContentPresenter;
        ContentPresenter = GetTemplateChild("PART_ContentPresenter") as ContentPresenter;
    }

    /// <summary>
    /// Called when mouse button is pressed down, but the event did not get handled in and derived class
    /// </summary>
    /// <param name="e"> Event arguments </param>
    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
        base.OnPreviewMouseDown(e);

        // Focus is taken only when it is not already inside the cell, so a press inside an active
        // editor does not pull focus back to the cell.
        if (!IsKeyboardFocusWithin)
        {
            Keyboard.Focus(this);
        }
    }

    /// <summary>
    /// Called when mouse button is pressed down, but the event did not get handled in and derived class
    /// </summary>
    /// <param name="e"> Event arguments </param>
    protected override void OnMouseDown(MouseButtonEventArgs e)
    {
        base.OnMouseDown(e);
        // While the cell is editing and focus sits inside the editor, the press is marked handled
        // so ancestor mouse-down handlers do not react. Single-click-to-edit cells let the press
        // continue.
        if (this.IsFocused == false && State == DataGridCellState.Editing && !IsSingleClickToEdit)
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Called when losing focus
    /// </summary>
    /// <param name="e"> Event arguments </param>
    protected override void OnLostFocus(RoutedEventArgs e)
    {
        base.OnLostFocus(e);
        // The exit is deferred so it runs after the focus change finishes. Both lost-focus
        // handlers may queue it, but ExitEditMode acts only in the Editing state, so the second
        // call does nothing.
        if (!IsKeyboardFocusWithin)
        {
            // the move prev / next may have moved the keyboard focus into the cell itself,
            // in this case its okay to leave this cell in edit mode
            this.Dispatcher.BeginInvoke(new Action(() => ExitEditMode(commit: true)));
        }
    }

    /// <summary>
    /// Called when losing focus
    /// </summary>
    /// <param name="e"> Event arguments </param>
    protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
    {
        base.OnLostKeyboardFocus(e);
        if (!IsKeyboardFocusWithin)
        {
            // the move prev / next may have moved the keyboard focus into the cell itself,
            // in this case its okay to leave this cell in edit mode
            Dispatcher.BeginInvoke(new Action(() => ExitEditMode(commit: true)));
        }
    }

    /// <summary>
    /// This is resolved on every access and may be null, so every use is null-conditional.
    /// </summary>
    private DataGridInteraction AssociatedInteraction => DataGridInteractionManager.GetAssociatedInteraction(this);

    internal DataGrid ParentDataGrid { get; set; }

    /// <summary>
    /// Runs only from Summary. The state goes Summary, then ChangingToEdit, then Editing once the
    /// dispatcher reaches Loaded priority. Calls made while changing or editing are ignored.
    /// </summary>
    internal void EnterEditMode()
    {
        if (State == DataGridCellState.Summary)
        {
            // the summary and editing template are the same, no need to change them
            if (SummaryTemplate != EditingTemplate)
            {
                ContentTemplate = EditingTemplate;
                // When ApplyTemplate builds no new visual tree, a forced layout pass expands the
                // new content template before the state changes.
                if (!ApplyTemplate())
                {
                    UpdateLayout();
                }
            }

            // update the cell's visual state
            State = DataGridCellState.ChangingToEdit;

            // adjust ContentProperty on the underlying presenter which breaks the binding to parent data context.
            // Without this step the editor will inherit the DataGridCell's DataContext.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Loaded priority runs after layout, render and data binding, so the editing
                // template is in place before Editing is set and its content is replaced.
                State = DataGridCellState.Editing;
                ContentPresenter?.SetValue(ContentPresenter.ContentProperty, DataContext);
                AssociatedInteraction?.CellChangedToEdit();
            }), DispatcherPriority.Loaded);
        }
    }

    /// <summary>
    /// Runs only from Editing. A call made while the cell is still ChangingToEdit does nothing.
    /// </summary>
    internal void ExitEditMode(bool commit)
    {
        if (State == DataGridCellState.Editing)
        {
            // The edit is finished before the template swap, so a cancel resets the content and
            // focus is settled while the editor still exists.
            FinishEdit(commit);

            // the summary and editing template are the same, no need to change them
            if (SummaryTemplate != EditingTemplate)
            {
                ContentTemplate = SummaryTemplate;
                if (!ApplyTemplate())
                {
                    UpdateLayout();
                }
            }

            // update the cell's visual state
            State = DataGridCellState.ChangingToSummary;

            // reset the ContentProperty to allow the UI to rebind with its parent data context
            Dispatcher.BeginInvoke(new Action(() =>
            {
                State = DataGridCellState.Summary;
                AssociatedInteraction?.CellChangedToSummary();
                ContentPresenter?.ClearValue(ContentPresenter.ContentProperty);
            }), DispatcherPriority.Loaded);
        }
    }

    /// <summary>
    /// Called when the editing template changes
    /// </summary>
    private void OnEditingTemplateChanged()
    {
        // The editing template is shown immediately only when focus is inside the cell, which is
        // treated as the cell being edited.
        if (IsKeyboardFocusWithin || IsFocused)
        {
            ContentTemplate = EditingTemplate;
        }
        // A null editing template is replaced by the summary template, and the cell becomes
        // single-click-to-edit. Writing EditingTemplate re-enters this handler, which sets
        // IsSingleClickToEdit to false when SummaryTemplate is non-null. The write below runs
        // afterwards, so the final value is true.
        bool canEditOnSingleClick = (EditingTemplate == null);
        if (canEditOnSingleClick)
        {
            this.SafeSetCurrentValue(EditingTemplateProperty, SummaryTemplate);
        }
        this.SafeSetCurrentValue(IsSingleClickToEditProperty, canEditOnSingleClick);
    }

    /// <summary>
    /// /Called when the summary template changes
    /// </summary>
    private void OnSummaryTemplateChanged()
    {
        // The summary template is applied only when focus is outside the cell, so an open editor
        // is not swapped out.
        if (!IsKeyboardFocusWithin && !IsFocused)
        {
            ContentTemplate = SummaryTemplate;
        }
        bool canEditOnSingleClick = EditingTemplate == null || IsSingleClickToEdit;
        if (canEditOnSingleClick)
        {
            this.SafeSetCurrentValue(EditingTemplateProperty, SummaryTemplate);
        }
        this.SafeSetCurrentValue(IsSingleClickToEditProperty, canEditOnSingleClick);
    }

    /// <summary>
    /// On cancel, the presenter's content is replaced with the grid's data context for this Index
    /// row and column, which drops the editor's pending value. This needs ParentDataGrid to be set
    /// and to implement ITabularCellContentProvider. A context that is not
    /// IProvideTabularCellDataKey sets the content to null.
    /// </summary>
    private void FinishEdit(bool commit)
    {
        if (!commit)
        {
            var bindable = ((ITabularCellContentProvider)ParentDataGrid).GetCellDataContext(Index.RowIndex, Index.ColumnIndex) as IProvideTabularCellDataKey;
            ContentPresenter?.SafeSetCurrentValue(ContentControl.ContentProperty, bindable);
        }

        if (IsKeyboardFocusWithin)
        {
            // keep the keyboard focus focused somewhere inside the cell
            Focus();
        }
        else
        {
            // clear the focused element
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), null);
        }
    }
}
}
