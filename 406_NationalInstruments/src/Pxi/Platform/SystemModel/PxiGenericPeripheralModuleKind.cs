using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;

#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Models a Pxi generic peripheral module.
	/// </summary>
	[ExportKind(typeof(PxiGenericPeripheralModuleKind))]
	public class PxiGenericPeripheralModuleKind : PxiGenericPeripheralModuleBaseKind
    {
        /// <summary>
        /// The name of the <see cref="PxiGenericPeripheralModuleKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("PxiModule.PxiGenericPeripheralModule", PxiPlatformSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
