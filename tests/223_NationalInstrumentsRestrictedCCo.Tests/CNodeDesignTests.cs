/*
 * Builds a CVariableViewModel for a C node terminal by finding CNodeViewModelProvider in a
 * two-type composition host and creating the view model for a variable. The tests then check the
 * context help id, display name and image that follow from the variable's direction and type. They
 * also check how compatible the data type picker's options are and which options it registers for
 * the current selection.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.CCode.Design;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Shell;
using Xunit;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>The C node's terminal variables on the diagram: the view model the editor's provider makes for them.</summary>
    public class CNodeDesignTests
    {
        /// <summary>
        /// An empty subclass used to create terminal variables for the provider.
        /// </summary>
        private sealed class Variable : CVariable
        {
        }

        /// <summary>
        /// Each call composes a new host. The variable is always named "names", which is why that
        /// name appears in the expected display text. Help services are created before the view
        /// model is returned, so every test can query them at once.
        /// </summary>
        private static CVariableViewModel ViewModelOf(Direction direction, ValriTor type)
        {
            var variable = new Variable();
            variable.Name = "names";
            variable.Direction = direction;
            variable.DataType = type;
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(CNodeViewModelProvider)));
            // Single also checks that exactly one C node provider is registered for the document
            // editor control.
            var provider = ViewModelProvider.GetProviders(host, typeof(DocumentEditControl)).OfType<CNodeViewModelProvider>().Single();
            var viewModel = Assert.IsType<CVariableViewModel>(provider.CreateViewModel(variable));
            viewModel.CreateContextHelpServices();
            return viewModel;
        }

        [Fact]
        public void AVariablesContextHelpFollowsItsDirectionShapeAndElementType()
        {
            var input = ViewModelOf(Direction.Input, PFTypes.String.MakeArray());
            var help = input.QueryService<IContextHelpInfoService>().First();
            // For an input string array, the help id names the direction, the element type and the
            // array shape.
            Assert.Equal("NI.LV.CNode.CNodeFrame:CNode.input string array", help.GetHelpId());
            // The display name is written as a C declaration of the variable.
            Assert.Equal("char * names [ ]", help.ContextHelpDisplayName);

            var output = ViewModelOf(Direction.Output, PFTypes.Int16.MakeArray());
            // For an Int16 output array, the help id names only the direction and the shape.
            Assert.Equal("NI.LV.CNode.CNodeFrame:CNode.output array", output.QueryService<IContextHelpInfoService>().First().GetHelpId());
            var visual = (DefaultContextHelpVisualService)output.QueryService<IContextHelpNodeVisualService>().First();
            // The static image is chosen by direction and numeric kind, "Integer" for Int16.
            Assert.Equal("Resources/Images/NI.LV.CNode.CNodeFrame_CNode.output.Integer.png", visual.ContextHelpStaticImageForDomain);
        }

        [Fact]
        public void TheTypePickerOffersAutoFullyOnlyToInputsComplexTypesOnlyExplicitlyAndCsNumericTypes()
        {
            var auto = new AutoDataTypeOption();
            // Auto is fully Ok only for an input; for an output it is merely Compatible.
            Assert.Equal(PropertyTypeCompatibility.Ok, ViewModelOf(Direction.Input, PFTypes.Int32).IsCompatibleOption(auto));
            var output = ViewModelOf(Direction.Output, PFTypes.Int32);
            Assert.Equal(PropertyTypeCompatibility.Compatible, output.IsCompatibleOption(auto));
            // A complex type is only Compatible for an output, while Double is Ok.
            Assert.Equal(PropertyTypeCompatibility.Compatible, output.IsCompatibleOption(new ValriTorDataTypeOption(PFTypes.ComplexDouble)));
            Assert.Equal(PropertyTypeCompatibility.Ok, output.IsCompatibleOption(new ValriTorDataTypeOption(PFTypes.Double)));

            // The picker's gallery: auto only while an input is selected, then C's numeric types and the others.
            var parameter = new DataTypeCommandParameter();
            Assert.True(VariableCommands.SetDataTypeCommand.CanExecute(parameter, new IViewModel[] { output }, null, null));
            // With only an output selected, no auto option is offered: signed then unsigned
            // integers, the two floating types, then Boolean, String, Path and Timestamp.
            Assert.Equal(
                new[] { PFTypes.Int8, PFTypes.Int16, PFTypes.Int32, PFTypes.Int64, PFTypes.UInt8, PFTypes.UInt16, PFTypes.UInt32, PFTypes.UInt64,
                    PFTypes.Single, PFTypes.Double, PFTypes.Boolean, PFTypes.String, PFTypes.Path, PFTypes.Timestamp },
                output.RegisteredOptions.Select(option => option.DataType));
            // Fixing the type leaves the selected option at the variable's own Int32.
            output.CVariable.IsTypeFixed = true;
            Assert.Equal(PFTypes.Int32, output.SelectedDataOption.DataType);
            // Once an input is part of the selection, the auto option is registered again and
            // comes first.
            VariableCommands.SetDataTypeCommand.CanExecute(parameter, new IViewModel[] { output, ViewModelOf(Direction.Input, PFTypes.Int32) }, null, null);
            Assert.IsType<AutoDataTypeOption>(output.RegisteredOptions.First());
        }
    }
}
