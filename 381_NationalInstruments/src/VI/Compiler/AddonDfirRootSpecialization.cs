/*
 * Specializes an addon function for a list of input data types by building a VI-specific overload
 * disambiguator and handing it, with the caller's arguments unchanged, to the shared
 * DfirRootSpecialization routine. The returned task comes straight from that shared call, so
 * cancellation and failure behave as that routine defines.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.DfirBuilder;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// This class provides methods for specializing addon DFIR functions.
    /// </summary>
    public static class AddonDfirRootSpecialization
    {
        /// <summary>
        /// A version of SpecializeFunctionWithDataItemTypes that uses VINodeOverloadDisambiguator.
        /// </summary>
        public static Task<ValriTor> SpecializeFunctionWithDataItemTypesAsync(QualifiedName addonFunctionName,
                                                                            IList<DataTypes.ValriTor> inputTypes,
                                                                            Diagram callingDiagram,
                                                                            IAnyMocCompiler anyMocCompiler,
                                                                            IScheduledActivityManager scheduledActivityManager,
                                                                            CompileCancellationToken compileCancellationToken)
        {
            // The cast requires the scheduled activity manager to be the concrete
            // ScheduledActivityManager class, and any other implementation throws
            // InvalidCastException here. The DFIR builder receives the same compile cancellation
            // token as the rest of the specialization.
            var overloadDisambiguator = new VINodeOverloadDisambiguator(new VIDfirBuilder(compileCancellationToken), ((ScheduledActivityManager)scheduledActivityManager).Host);
            // The task is returned without awaiting, so any exception surfaces to whoever awaits
            // it.
            return DfirRootSpecialization.SpecializeFunctionWithDataItemTypesAsync(addonFunctionName, inputTypes,
                                                                                   callingDiagram, anyMocCompiler, scheduledActivityManager,
                                                                                   overloadDisambiguator, compileCancellationToken);
        }
    }
}
