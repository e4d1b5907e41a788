using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;

#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Models a Pxi module that supports MXI bus extension (this is not the MXI-Express crate controller).
	/// </summary>
	[ExportKind(typeof(PxiMxiModuleKind))]
	public class PxiMxiModuleKind : PxiModuleKind
	{
        /// <summary>
        /// The name of the <see cref="PxiMxiModuleKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("PxiModule.PxiMxiModule", PxiPlatformSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
