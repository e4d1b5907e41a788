namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interface defining a class that owns a set of visuals that uses a roundtrip tree visual recycler.
    /// </summary>
    public interface IVisualRecyclerOwner
    {
        /// <summary>
        /// This method should clean up all visuals owned by the instance of the class implementing this interface that use a roundtrip tree visual recycler.
        /// </summary>
        void CleanUp();
    }
}
