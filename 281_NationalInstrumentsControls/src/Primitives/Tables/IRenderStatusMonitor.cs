namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Is told when a grid starts and completes rendering.
    /// </summary>
    public interface IRenderStatusMonitor
    {
    }
}
