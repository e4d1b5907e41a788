using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the interaction mode of the editable numeric controls.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "ReadOnly is equivalent to no interaction.")]
    [Flags]
    public enum NumericTextBoxInteractionModes
    {
        /// <summary>
        /// The control cannot be edited.
        /// </summary>
        ReadOnly = 0,

        /// <summary>
        /// The value contained in the control can be changed using arrow keys.
        /// </summary>
        ArrowKeys = 1 << 0,

        /// <summary>
        /// The value contained in the control can be changed using the scroll wheel. 
        /// </summary>
        ScrollWheel = 1 << 1,

        /// <summary>
        /// The value contained in the control can be changed by clicking the up and down buttons.
        /// </summary>
        ButtonClicks = 1 << 2,

        /// <summary>
        /// The value contained in the control can be changed via textual input.
        /// </summary>
        TextInput = 1 << 3,

        // The names 362's numeric text box model writes, on the flags above.
        /// <summary>The value can be changed with the mouse wheel.</summary>
        MouseWheel = ScrollWheel,
        /// <summary>The value can be stepped with the arrow keys and the up and down buttons.</summary>
        Increment = ArrowKeys | ButtonClicks,
        /// <summary>The text can be edited.</summary>
        EditText = TextInput,
        /// <summary>The control shows its shortcut menu.</summary>
        ContextMenu = 1 << 4,

        // 362's numeric text box model: no interaction (a read-only box, or one drawn as an indicator); typing only (a
        // box without its increment buttons); every interaction (a box with them).
        None = ReadOnly,
        Visible = ReadOnly,
        TypeableTextBox = TextInput,
        InteractiveTextBox = ArrowKeys | ScrollWheel | ButtonClicks | TextInput,

        // The names 309's breakpoint condition boxes combine, on the flags above.
        /// <summary>The text can be edited (typed over).</summary>
        BackscrollEditMode = TextInput,
        /// <summary>The value can be stepped with the up and down buttons.</summary>
        UpDownControl = ButtonClicks,
        /// <summary>The value can be stepped with the keyboard's arrow keys.</summary>
        KeyboardNavigation = ArrowKeys,

        // The names 362's numeric text box commands and color scale editor use, on the flags above.
        /// <summary>The up and down buttons are shown (and can be clicked).</summary>
        ButtonsAreShown = ButtonClicks,
        /// <summary>The text is edited after a double click.</summary>
        MouseDoubleClickInteraction = TextInput
    }
}
