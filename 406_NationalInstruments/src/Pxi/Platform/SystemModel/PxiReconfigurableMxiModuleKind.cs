using NationalInstruments.SourceModel;

#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Models a Pxi module that supports MXI bus extension and is reconfigurable (this is not the MXI-Express crate controller).
	/// </summary>
	[ExportKind(typeof(PxiReconfigurableMxiModuleKind))]
	public class PxiReconfigurableMxiModuleKind : PxiMxiModuleKind
    {
        /// <summary>
        /// The name of the <see cref="PxiReconfigurableMxiModuleKind"/>.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("PxiModule.PxiReconfigurableMxiModule", PxiPlatformSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
