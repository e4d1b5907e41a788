namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Why a piece of hardware is locked against edits (written new: IHardwareLockStatus reports it and the remote
    /// system commands check it).
    /// </summary>
    public enum LockReason
    {
        Unlocked,
        Running,
        Debugging,
        UpdatingSoftware,
    }
}
