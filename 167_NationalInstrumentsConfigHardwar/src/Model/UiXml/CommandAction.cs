namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// The base class for actions performed by a command.
    /// </summary>
    public abstract class CommandAction
    {
    }
}
