using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;

#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Models a Pxi ethernet-enabled module.
	/// </summary>
	[ExportKind(typeof(PxiEthernetModuleKind))]
	public class PxiEthernetModuleKind : PxiModuleKind
    {
        /// <summary>
        /// The name of the <see cref="PxiEthernetModuleKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("PxiModule.PxiEnetModule", PxiPlatformSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
