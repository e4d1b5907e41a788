namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Interface for copying Dfir specific attributes for nodes, terminals, and terminal ends.
    /// </summary>
    public interface IAttributeCopier<T> 
    {
        /// <summary>
        /// Copies any fields that must be copied for DfirRoot cloning internal use.
        /// </summary>
        /// <param name="destination">Object to copy to.</param>
        /// <param name="copyInfo">Clone information pertaining to the process.</param>
        void CopyAttributeFieldsTo(T destination, NodeCopyInfo copyInfo);
    }
}
