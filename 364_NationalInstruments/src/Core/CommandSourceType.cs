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
    }
}
