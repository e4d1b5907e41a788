namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The firmware of one device, as the remote system dialogs are handed it (written new: declared in no part).
    /// <see cref="FirmwareCommandContentModel"/> implements it; the dialog launcher that receives it has no
    /// implementation in the tree, so no member is read through this interface.
    /// </summary>
    public interface IFirmwareUpdateModel
    {
    }
}
