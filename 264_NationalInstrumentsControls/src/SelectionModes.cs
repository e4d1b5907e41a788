// Written new: declared nowhere in the tree; the name control, selectors, path selector, list box, byte viewer,
// gradient editor, image export and multi-plot cursor name these enums (273, 362, 380 and the MEF caches name them too).
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// How a name control accepts more than one resource in its text: a list (separated by
    /// commas or semicolons), a range (separated by colons), or both.
    /// </summary>
    [Flags]
    public enum MultipleSelectionModes
    {
        /// <summary>One resource only.</summary>
        None = 0,

        /// <summary>A range of resources.</summary>
        Range = 1,

        /// <summary>A list of resources.</summary>
        List = 2,
        // named by 133's refnum control converter; the next free bits, numbers not in the tree
        MultipleSelectionWithTypeInput = 4,
        Default = 8,
    }

    /// <summary>
    /// How a ring selector looks: a ring with increment/decrement buttons or a combo box.
    /// </summary>
    public enum SelectorVisualMode
    {
        /// <summary>A ring with increment and decrement buttons.</summary>
        RingStyle,

        /// <summary>A combo box with a drop-down list.</summary>
        ComboBoxStyle,

        // The modes the selector models (362) and the classic-panel conversion (133) name; the selector gives only
        // RingStyle and ComboBoxStyle a behaviour of their own.
        /// <summary>No mode chosen (a selector model's default).</summary>
        None,

        /// <summary>The selector's default look.</summary>
        Default,

        /// <summary>A list box.</summary>
        ListBox,

        /// <summary>A drop-down list.</summary>
        DropdownList,

        /// <summary>A large drop-down.</summary>
        DropDownLarge,

        /// <summary>A group of radio buttons.</summary>
        RadioButtonGroup,

        /// <summary>Labels shown in colour.</summary>
        LabelColor
    }

    /// <summary>
    /// The ways a user can change a selector's value.
    /// </summary>
    [Flags]
    public enum SelectorInteractionModes
    {
        /// <summary>No interaction: the selector is read-only.</summary>
        ReadOnly = 0,

        /// <summary>Typing selects the matching item.</summary>
        Keyboard = 1,

        /// <summary>The arrow keys increment and decrement the value.</summary>
        ArrowKeys = 2,

        /// <summary>A mouse click opens the item list.</summary>
        MouseClick = 4,

        /// <summary>The mouse wheel increments and decrements the value.</summary>
        ScrollWheel = 8,

        /// <summary>The increment and decrement buttons change the value.</summary>
        ButtonClicks = 16,

        // The names 362's selector model writes, on the flags above.
        /// <summary>The increment and decrement buttons are clicked.</summary>
        MouseClicks = ButtonClicks,
        /// <summary>The mouse wheel changes the value.</summary>
        MouseWheelScroll = ScrollWheel,
        /// <summary>A mouse click drops the item list down.</summary>
        DropDown = MouseClick,
        /// <summary>The item list scrolls with the mouse.</summary>
        MouseScroll = 32,
        /// <summary>No interaction (a read-only selector).</summary>
        None = ReadOnly,
        /// <summary>The selector's own default modes (362's selector view model then shows the drop-down indicator).</summary>
        Default = 64
    }

    /// <summary>
    /// The ways a user can change a path selector's path.
    /// </summary>
    [Flags]
    public enum PathSelectorInteractionModes
    {
        /// <summary>The path can be typed.</summary>
        TextInput = 1,

        /// <summary>The browse button opens a file dialog.</summary>
        BrowseDialog = 2,

        /// <summary>The path can be set to "not a path".</summary>
        AllowNullPathSelection = 4,

        /// <summary>The path can't be changed (this part's strings name it).</summary>
        ReadOnly = 0,

        // The names 362's path selector model writes, on the flags above: an indicator, a path that is typed or
        // browsed for, and one that is typed only.
        /// <summary>The other name of <see cref="ReadOnly"/>: the selector is an indicator.</summary>
        Indicator = ReadOnly,

        /// <summary>The path can be typed and browsed for.</summary>
        EditBrowse = TextInput | BrowseDialog,

        /// <summary>The other name of <see cref="TextInput"/>: the path can be typed.</summary>
        Editable = TextInput,

        /// <summary>The name the distribution editor's member path box uses (390): the path can be read and typed (<see cref="TextInput"/>).</summary>
        ReadAndWriteText = TextInput
    }

    /// <summary>
    /// How a list box answers the user.
    /// </summary>
    public enum ListSelectorInteractionMode
    {
        /// <summary>The items can be selected but not edited.</summary>
        SelectOnly,

        /// <summary>The list box only shows its items: they can be neither selected nor edited.</summary>
        Indicator,

        /// <summary>The items can be selected, and their text edited (the designer's list box).</summary>
        Edit,

        // The names 362's list box model and designer and 212's compare view write, on the modes above.
        /// <summary>The other name of <see cref="SelectOnly"/>: a list box that is a control.</summary>
        Control = SelectOnly,

        /// <summary>The other name of <see cref="Indicator"/>: no interaction (a type definition's view).</summary>
        None = Indicator,

        /// <summary>The other name of <see cref="Indicator"/>: a list box shown but not answering (a compare view).</summary>
        Inactive = Indicator
    }

    /// <summary>
    /// How a byte viewer's text can be edited.
    /// </summary>
    public enum TextEditMode
    {
        /// <summary>The text cannot be edited.</summary>
        ReadOnly,

        /// <summary>The text can be edited.</summary>
        Allowed,

        /// <summary>Typed text is inserted (362's byte commands offer it).</summary>
        Insert,

        /// <summary>Typed text overwrites (362's byte commands offer it).</summary>
        Overwrite,

        /// <summary>The view is split (362's byte commands leave it unchanged).</summary>
        Split
    }

    /// <summary>
    /// The kind of brush a gradient editor edits.
    /// </summary>
    public enum BrushType
    {
        /// <summary>A linear gradient brush.</summary>
        LinearGradient,

        /// <summary>A radial gradient brush.</summary>
        RadialGradient
    }

    /// <summary>
    /// Where an image of a visual is exported to.
    /// </summary>
    public enum ExportVisualToImageOption
    {
        /// <summary>The clipboard.</summary>
        Clipboard,

        /// <summary>A file on disk.</summary>
        Disk
    }

    /// <summary>
    /// How a multi-plot cursor moves relative to the plots.
    /// </summary>
    public enum CursorSnapBehaviorSetting
    {
        /// <summary>The cursor moves freely.</summary>
        FreePosition,

        /// <summary>The cursor snaps to any plot.</summary>
        SnapToAnyPlot,

        /// <summary>The cursor snaps to the plots it watches.</summary>
        SnapToWatchedPlots,

        /// <summary>The cursor is locked to one plot (273's cursor proxy names it).</summary>
        OnePlot
    }
}
