#pragma warning disable 1591

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Interface implemented by clients which want to receive notifications about panel ownership change requests.
	/// </summary>
    public interface INotifyPanelOwnershipChanged
    {
        /// <summary>
        /// Called when an owner change request is received.
        /// </summary>
        /// <param name="oldOwner">The old owner</param>
        /// <param name="newOwner">The new owner</param>
        void OnPanelOwnershipChanged(IRuntimePanelOwner oldOwner, IRuntimePanelOwner newOwner);
    }
}
