// Written new: declared nowhere in the tree; the selector, path selector, name control and radio button group
// implement these targets, and their interactors call them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// What a <see cref="LVSelectorInteractor"/> reads from and does to its ring selector.
    /// </summary>
    internal interface ILVSelectorInteractorTarget
    {
        /// <summary>Gets the interactor that routes the selector's input.</summary>
        LVSelectorInteractor Interactor { get; }

        /// <summary>Gets whether the selector takes no input.</summary>
        bool IsReadOnly { get; }

        /// <summary>Gets how the selector looks.</summary>
        SelectorVisualMode VisualMode { get; }

        /// <summary>Gets whether typing selects an item.</summary>
        bool IsKeyboardTypingEnabled { get; }

        /// <summary>Gets whether the arrow keys increment and decrement the value.</summary>
        bool IsKeyboardIncrementDecrementEnabled { get; }

        /// <summary>Gets whether a click opens the item list.</summary>
        bool IsMouseClickEnabled { get; }

        /// <summary>Gets whether the mouse wheel increments and decrements the value.</summary>
        bool IsScrollWheelIncrementDecrementEnabled { get; }

        /// <summary>Shows or hides the item list.</summary>
        void ShowRingPopup(bool popupVisible);

        /// <summary>Moves the selection by a number of items (negative moves back).</summary>
        void DoMultipleSelectorIncrement(int multiple);

        /// <summary>Commits a pending value change.</summary>
        void CommitValueChange();

        /// <summary>Discards a pending value change.</summary>
        void CancelValueChange();
    }

    /// <summary>
    /// What a <see cref="PathSelectorInteractor"/> reads from and does to its path selector.
    /// </summary>
    internal interface IPathSelectorInteractorTarget
    {
        /// <summary>Gets or sets the path as formatted text; setting it parses the text as user input.</summary>
        string Path { get; set; }

        /// <summary>Gets the text being edited.</summary>
        string Text { get; }

        /// <summary>Gets whether the path can be set to "not a path".</summary>
        bool AllowNullPathSelection { get; }

        /// <summary>Gets whether the browse dialog can be opened.</summary>
        bool AllowBrowseDialog { get; }

        /// <summary>Gets what the browse dialog chooses.</summary>
        BrowseOption BrowseOption { get; }

        /// <summary>Gets the browse dialog's title.</summary>
        string Prompt { get; }

        /// <summary>Gets the label of the browse dialog's accept button.</summary>
        string ButtonLabel { get; }

        /// <summary>Gets the folder the browse dialog starts in.</summary>
        string InitialDirectory { get; }

        /// <summary>Gets the browse dialog's file filters.</summary>
        IEnumerable<FileDialogFilter> Filters { get; }

        /// <summary>Discards the edited text.</summary>
        void CancelValueChange();

        /// <summary>Commits the edited text.</summary>
        void CommitValueChange();
    }

    /// <summary>
    /// What an <see cref="IONameControlInteractor"/> reads from and does to its name control.
    /// </summary>
    internal interface INameControlInteractorTarget
    {
        /// <summary>Gets the text box the name is typed in.</summary>
        TextBox InputTextBox { get; }

        /// <summary>Gets the button that opens the resource list.</summary>
        ToggleButton ToggleButton { get; }

        /// <summary>Gets the popup that shows the resource list.</summary>
        Popup ResourcesPopup { get; }

        /// <summary>Gets the list of resources.</summary>
        ListBox ResourcesListBox { get; }

        /// <summary>Gets or sets the selected text.</summary>
        string SelectedText { get; set; }

        /// <summary>Gets the resources the provider offers.</summary>
        IEnumerable<IONameControlResource> NameResources { get; }

        /// <summary>Gets whether names that no resource holds are accepted.</summary>
        bool AllowUndefinedValues { get; }

        /// <summary>Gets whether names are matched case-sensitively.</summary>
        bool IsCaseSensitive { get; }

        /// <summary>Gets whether the control takes no input.</summary>
        bool IsReadOnly { get; }

        /// <summary>Gets how more than one resource is selected.</summary>
        MultipleSelectionModes MultipleSelectionMode { get; }

        /// <summary>Occurs when the control loses the focus.</summary>
        event RoutedEventHandler LostFocus;

        /// <summary>Asks the provider for the resources again.</summary>
        Task RefreshNameResourcesAsync();

        /// <summary>Has the provider refresh its resources.</summary>
        void ProviderRefresh();

        /// <summary>Has the provider create a new resource.</summary>
        void ProviderCreateNew();

        /// <summary>Has the provider browse for a resource.</summary>
        void ProviderBrowse();
    }

    /// <summary>
    /// What a <see cref="RadioButtonGroupInteractor"/> reads from and sets on its radio button group.
    /// </summary>
    internal interface IRadioButtonGroupInteractorTarget
    {
        /// <summary>Gets or sets the selected item.</summary>
        SelectorInfo SelectedSelectorInfo { get; set; }

        /// <summary>Gets the items.</summary>
        IEnumerable<SelectorInfo> SelectorInfoItemsSource { get; }

        /// <summary>Gets or sets the selected index.</summary>
        int SelectedIndex { get; set; }

        /// <summary>Gets or sets the displayed value.</summary>
        object DisplayValue { get; set; }
    }
}
