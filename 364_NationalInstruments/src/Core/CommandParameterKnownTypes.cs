namespace NationalInstruments.Core
{
    /// <summary>
    /// The UIType names of the command parameter kinds (the same names the commands give as literal strings),
    /// for commands that name them through constants.
    /// </summary>
    public static class CommandParameterKnownTypes
    {
        /// <summary>A button (361's data files pane commands).</summary>
        public const string Button = "button";

        /// <summary>A check box (a checkable parameter).</summary>
        public const string CheckBox = "checkBox";

        /// <summary>A choice among several values (a choice parameter).</summary>
        public const string Choice = "choice";

        /// <summary>A combo box (a choice parameter shown as a drop-down list).</summary>
        public const string ComboBox = "comboBox";

        /// <summary>A text box (a value parameter holding the text).</summary>
        public const string TextBox = "textBox";
    }
}
