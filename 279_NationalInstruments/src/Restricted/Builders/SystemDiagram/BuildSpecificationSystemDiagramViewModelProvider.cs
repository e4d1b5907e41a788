using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Components.Design;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    /// <summary>
    /// Provides view models for build specification content shown in the system diagram.
    /// </summary>
    [ExportProvideViewModels(typeof(SystemDiagramEditControl))]
    public class BuildSpecificationSystemDiagramViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BuildSpecificationSystemDiagramViewModelProvider"/> class.
        /// </summary>
        public BuildSpecificationSystemDiagramViewModelProvider()
        {
            // Compiler symbol tables in the system diagram get a user defined symbol table view
            // model (read-only follows the envoys' Modify permission).
            AddSupportedModel<CompilerSymbolTable>(e => new UserDefinedCompilerSymbolTableViewModel(e));
        }
    }
}
