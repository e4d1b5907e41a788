namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Special interface used by helper tools to reach the basic functionality of the original placement tool.
    /// </summary>
    public interface IPlacementTool
    {
        /// <summary>
        /// Cancels the placement operation.
        /// </summary>
        void Cancel();
    }
}
