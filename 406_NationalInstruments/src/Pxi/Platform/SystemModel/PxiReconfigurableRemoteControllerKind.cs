using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;

#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Models a reconfigurable Pxi module that supports remote control.
	/// </summary>
	[ExportKind(typeof(PxiReconfigurableRemoteControllerKind))]
	public class PxiReconfigurableRemoteControllerKind : PxiRemoteControllerKind
    {
        /// <summary>
        /// The name of the <see cref="PxiReconfigurableRemoteControllerKind"/>.
        /// </summary>
        public new static readonly KindName Name = KindName.Get("PxiModule.PxiReconfigurableRemoteController", PxiPlatformSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
