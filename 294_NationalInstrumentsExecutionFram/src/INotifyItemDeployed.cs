using System;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// Tells its handlers of each package put on the target (the remote execution target makes an application's
    /// executable from it).
    /// </summary>
    public interface INotifyItemDeployed
    {
        /// <summary>
        /// Adds a handler called with each package deployed.
        /// </summary>
        void AddItemDeployedHandler(Action<IBuiltPackage> handler);

        /// <summary>
        /// Removes a handler added before.
        /// </summary>
        void RemoveItemDeployedHandler(Action<IBuiltPackage> handler);
    }
}
