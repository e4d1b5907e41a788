namespace NationalInstruments.X3.ServerInterfaces
{
    /// <summary>
    /// This message is sent by the server to build the main menu.
    /// </summary>
    public class GetMainMenuMessage : ServerMessage
    {
    }
}
