// Stand-in for the FPGA module's compile-information pieces that the multirate diagram's compile info (238) names: its
// base class, the switch that forces cycle-accurate semantics, the compiler kinds and the template lookups. The module
// is absent: the base holds the sub-VIs handed to it for the FPGA compile, no target compiler is an FPGA compiler here, and the module's templates stop with
// its absence.
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Core;

namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// The base of a model of computation's compile information kept on a DFIR root.
    /// </summary>
    public abstract class CompileInfoBase
    {
        private readonly System.Collections.Generic.List<DfirRoot> _vis = new System.Collections.Generic.List<DfirRoot>();

        /// <summary>
        /// Adds a sub-VI that the FPGA compile compiles with the diagram.
        /// </summary>
        public void AddVI(DfirRoot vi)
        {
            _vis.Add(vi);
        }
    }

    /// <summary>
    /// A shared export that asks the multirate compile for cycle-accurate semantics on FPGA targets.
    /// </summary>
    public interface IForceCycleAccurateSemantics
    {
        /// <summary>
        /// Whether the semantics are forced.
        /// </summary>
        bool ForceCycleAccurateSemantics { get; }
    }

    /// <summary>
    /// Tells the FPGA module's target compilers.
    /// </summary>
    public static class FpgaCompilerKinds
    {
        /// <summary>
        /// Whether <paramref name="targetCompiler"/> is one of the FPGA module's compilers; the module is absent, so none is.
        /// </summary>
        public static bool IsFpgaCompiler(TargetCompiler targetCompiler)
        {
            return false;
        }
    }
}

namespace NationalInstruments.Restricted.Fpga.Dfir
{
    /// <summary>
    /// The FPGA module's lookups of DFIR templates in the template repository.
    /// </summary>
    public static class TemplateRepositoryExtensions
    {
        /// <summary>
        /// The target DFIR of a template: made by the FPGA module, which is absent.
        /// </summary>
        public static Task<DfirRoot> GetTargetDfirAsync(this ITemplateRepository repository, QualifiedName name, Diagram diagram, CompileCancellationToken cancellationToken, TargetCompiler targetCompiler)
        {
            throw new InvalidOperationException("The FPGA module's templates are not installed.");
        }

        /// <summary>
        /// The simulation DFIR of a template: made by the FPGA module, which is absent.
        /// </summary>
        public static Task<DfirRoot> GetSimulationTemplateDfirRootAsync(this ITemplateRepository repository, QualifiedName name, Diagram diagram, CompileCancellationToken cancellationToken)
        {
            throw new InvalidOperationException("The FPGA module's templates are not installed.");
        }
    }
}

namespace NationalInstruments.Restricted.Fpga.Compiler
{
    /// <summary>
    /// The FPGA compiler's dot-graph annotator: wires shown or not, constants hidden or not.
    /// </summary>
    public class CompilerAnnotator : DotGraphAnnotator
    {
        private readonly bool _showWires;
        private readonly bool _hideConstants;

        public CompilerAnnotator(bool showWires)
            : this(showWires, false)
        {
        }

        public CompilerAnnotator(bool showWires, bool hideConstants)
        {
            _showWires = showWires;
            _hideConstants = hideConstants;
        }

        public override bool ShowWires => _showWires;

        public override bool ShouldPrintConstant(Constant constant)
        {
            return !_hideConstants && base.ShouldPrintConstant(constant);
        }
    }
}
