using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.SystemModel
{
    /// <summary>
    /// Kind representing PXI chassis.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PxiChassisKind), IsAbstract = true)]
    public class PxiChassisKind : ChassisKind
    {
        /// <summary>
        /// KindName of the PxiChassisKind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("PxiChassis.PxiChassis", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Kind representing PXIe chassis.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PxieChassisKind))]
    public class PxieChassisKind : PxiChassisKind
    {
        /// <summary>
        /// KindName of the PxieChassisKind.
        /// </summary>
        public static readonly new KindName Name = KindName.Get("PxiChassis.PxieChassis", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Kind representing PXI chassis.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(Pxi1ChassisKind))]
    public class Pxi1ChassisKind : PxiChassisKind
    {
        /// <summary>
        /// KindName of the Pxi1ChassisKind.
        /// </summary>
        public static readonly new KindName Name = KindName.Get("PxiChassis.Pxi1Chassis", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
