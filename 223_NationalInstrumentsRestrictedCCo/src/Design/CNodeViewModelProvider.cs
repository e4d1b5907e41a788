/*
 * Registers, for the document edit control, one factory for each of five C code model types, each
 * building the matching view model from the model instance: variables, error terminal variables,
 * the C code node itself, breakpoints and watch expressions.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.Restricted.CCode.Debugging;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments;

namespace NationalInstruments.Restricted.CCode.Design
{
    /// <summary>Provides view models for C nodes.</summary>
    [ExportProvideViewModels(typeof(DocumentEditControl))]
    [NationalInstruments.Core.BindsToKeyword("UserSettings")]
    public class CNodeViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CNodeViewModelProvider"/> class.
        /// </summary>
        public CNodeViewModelProvider()
        {
            AddSupportedModel<CVariable>(
                (CVariable e) => new CVariableViewModel(e));

            // This is the only registration that passes an extra string argument alongside its
            // factory.
            AddSupportedModel<ErrorTerminalVariable>(
                "CNodeErrorVariableFacade",
                (ErrorTerminalVariable e) => new CErrorVariableViewModel(e));

            AddSupportedModel<CCodeNode>((CCodeNode e) => new CNodeViewModel(e));

            AddSupportedModel<CBreakpoint>((CBreakpoint e) => new CBreakpointViewModel(e));
            AddSupportedModel<CExpression>((CExpression e) => new CExpressionViewModel(e));
        }
    }
}
