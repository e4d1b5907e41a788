using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;

#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Models a Pxi chassis with generic peripheral slots.
	/// </summary>
	[ExportKind(typeof(PxiGenericChassisKind))]
	public class PxiGenericChassisKind : PxiChassisKind
    {
        /// <summary>
        /// The name of the <see cref="PxiGenericChassisKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("PxiChassis.GenericChassis", PxiPlatformSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
