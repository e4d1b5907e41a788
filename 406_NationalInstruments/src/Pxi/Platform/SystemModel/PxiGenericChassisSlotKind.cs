using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

#pragma warning disable 1591 // documentation warnings

namespace NationalInstruments.Pxi.Platform.SystemModel
{
	/// <summary>
	/// Models a Pxi chassis slot that can contain a variety of Pxi modules.
	/// </summary>
	[ExportKind(typeof(PxiGenericChassisSlotKind))]
	public class PxiGenericChassisSlotKind : ChassisSlotKind
    {
        /// <summary>
        /// The name of the <see cref="PxiGenericChassisSlotKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.PxiGenericChassisSlot", PxiPlatformSystemModelNamespaceSchema.ParsableNamespaceName);
	}
}
