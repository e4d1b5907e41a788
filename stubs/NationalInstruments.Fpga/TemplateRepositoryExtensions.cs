// Stand-in for the FPGA module's template-repository extension that loads the simulation form of a template: the FPGA
// simulation templates are the absent module's, so the call stops at this boundary (D14).
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.Fpga.Dfir
{
    /// <summary>
    /// Template lookups of the FPGA module.
    /// </summary>
    public static class TemplateRepositoryExtensions
    {
        /// <summary>
        /// Gets the DFIR of the simulation template <paramref name="templateName"/>: the FPGA module holds those, and it is absent.
        /// </summary>
        public static Task<DfirRoot> GetSimulationTemplateDfirRootAsync(this ITemplateRepository repository, QualifiedName templateName, Diagram diagram, CompileCancellationToken compileCancellationToken)
        {
            throw new NotSupportedException("Simulation templates are provided by the FPGA module, which is not installed.");
        }
    }
}
