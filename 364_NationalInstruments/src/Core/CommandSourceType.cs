namespace NationalInstruments.Core
{
    /// <summary>
    /// Where a command was invoked from.
    /// </summary>
    public enum CommandSourceType
    {
        Default = 0,
        Accelerator,
        ContextMenu,

        // Named by the component source table: a command invoked from another source.
        Other,

        // Named by the usage logging of the system designer, the web library editor, the launcher and the configuration
        // pane: no source; a menu; the user interface (also named User and Ui); the ribbon; a key pushed; a button; a
        // gesture the user defined; a command's execution. The logged action type is the name, so each is a value of its
        // own.
        None,
        Menu,
        UserInterface,
        User = UserInterface,
        Ui = UserInterface,
        Ribbon,
        KeyboardPush,
        Button,
        UserDefinedGesture,
        Execute,
    }
}
