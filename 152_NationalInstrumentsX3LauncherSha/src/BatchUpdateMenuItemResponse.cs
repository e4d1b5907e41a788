namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to a <see cref="BatchUpdateMenuItemRequest"/> in the client-server launch protocol.
    /// </summary>
    public class BatchUpdateMenuItemResponse : LauncherResponse
    {
    }
}
