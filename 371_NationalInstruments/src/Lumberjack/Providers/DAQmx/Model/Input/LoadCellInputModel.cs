namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// The input of a load cell, which takes its sticky voltage sensor's specification when a channel is copied (declared
    /// in no file; named by the input channel model). The tree holds no input of this kind.
    /// </summary>
    public abstract class LoadCellInputModel : InputModel
    {
    }
}
