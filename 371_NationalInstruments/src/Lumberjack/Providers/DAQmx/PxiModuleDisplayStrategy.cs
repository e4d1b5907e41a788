/*
 * Display strategy for PXI modules. It adds no members, so all of its display behavior comes from
 * ModuleDisplayStrategy, built from the given hardware model.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx
{
    internal class PxiModuleDisplayStrategy : ModuleDisplayStrategy
    {
        #region Constructors

        /// <summary>
        /// The suppression covers an analyzer warning about overridable calls during construction.
        /// This constructor only forwards the model to the base.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The query is at runtime so no issue here.")]
        internal PxiModuleDisplayStrategy(HardwareModel hardwareModel) : base(hardwareModel) { }

        #endregion
    }
}
