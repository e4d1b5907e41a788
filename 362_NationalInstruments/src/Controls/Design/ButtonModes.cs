namespace NationalInstruments.Controls.Design
{
    // Written new (declared in no part): the table commands name the kind of control a command shows in the
    // configuration pane by this enumeration's member names (ButtonModes.checkBox.ToString() is the "checkBox" UI type
    // that the other commands of the tree spell out).

    /// <summary>
    /// The kinds of control a command is shown as, named as the command's UI type.
    /// </summary>
    public enum ButtonModes
    {
        /// <summary>A check box: the command toggles a setting.</summary>
        checkBox
    }
}
