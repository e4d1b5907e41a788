using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A service of a hardware kind that connects discovered content to the rest of the discovered system (a module to its
    /// chassis, an accessory to its slot, a cable between devices) through the discovery back end that found it; the
    /// discovery asks every such service of each content it added or changed, the last registered first (written new:
    /// declared in no part; 339, 291, 311, 338 and 354 implement it).
    /// </summary>
    /// <typeparam name="TBackEnd">The discovery back end.</typeparam>
    public interface IDiscoveryConnectionProcessService<TBackEnd>
    {
        /// <summary>
        /// Connects the content to what it is connected to in the discovered system.
        /// </summary>
        /// <param name="content">The added or changed content.</param>
        /// <param name="backEnd">The back end that discovered it.</param>
        /// <param name="context">The discovery's connection context.</param>
        void ConnectContent(ISystemModelContent content, TBackEnd backEnd, IDiscoveryConnectionContext context);
    }
}
