using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.SystemModel;

#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Models a Pxi module that is an embedded controller
	/// </summary>
	[ExportKind(typeof(PxiGenericControllerKind))]
	public class PxiGenericControllerKind : PxiControllerKind
	{
        /// <summary>
        /// The name of the <see cref="PxiGenericControllerKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("PxiModule.GenericController", PxiPlatformSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
