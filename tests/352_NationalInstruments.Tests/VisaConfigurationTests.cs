/*
 * Drives the VISA name configuration pane's commands against a resource name control on a plain
 * test definition. Each check asks a command whether it can execute and reads the visibility and
 * checked state it writes into the parameter. Control rebuilds the definition, source file and
 * control for a given class and returns a one-item selection of the control's view model. Set
 * stores an instance data entry in its own transaction, and CanExecute unwraps commands that come
 * as instances carrying a value. Each test stores data first and then queries, so each query sees
 * the entries stored before it; the last test executes a class choice and then undoes it.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.Visa.Design.Configuration;
using NationalInstruments.Visa.Runtime;
using Xunit;

namespace NationalInstruments.Visa.Design.Tests
{
    /// <summary>
    /// The configuration pane of a VISA resource name control: its checkboxes and class choices read and write the
    /// control's instance data, which the runtime's resource filter (353) reads.
    /// </summary>
    public class VisaConfigurationTests
    {
        /// <summary>
        /// One pane makes all the commands a test uses. _file is replaced by each call to Control,
        /// so Set and Undo act on the file of the most recently made control.
        /// </summary>
        private readonly NameInstanceDataConfiguration _pane = new NameInstanceDataConfiguration();
        private SourceFile _file;

        private IONameControlModel Control(string className, out IViewModel[] selection)
        {
            var definition = new VisaTestDefinition();
            _file = SourceFile.Create(null, definition);
            var control = IONameControlModel.Create(ElementCreateInfo.ForNew);
            _file.TransactionManager.TransactTopLevel("VISA", TransactionPurpose.User, () =>
            {
                definition.AddComponent(control);
                // The data type is set inside the same transaction that adds the control, making
                // the control a refnum of the given class.
                control.DataType = VisaType(className);
            });
            // The selection holds a single view model of the control, and it is what the commands
            // are asked about.
            selection = new IViewModel[] { new IONameControlViewModel(control) };
            return control;
        }

        /// <summary>
        /// The stub type is a tag refnum whose qualified name is the VISA namespace identifiers,
        /// then the refnum identifier, then the class name.
        /// </summary>
        private static ValriTor VisaType(string className) => UdrTypeHelpers.CreateStubType(
            new QualifiedName(new List<string>(VisaRefnumInformation.GNamespaceIdentifiers) { VisaRefnumInformation.QualifiedNameIdentifier, className }),
            VisaRefnumInformation.Namespace, RefnumOrTag.TagRefnum);

        private void Set(IONameControlModel control, string key, object value)
        {
            // Each entry is added in its own user transaction, so each call to Set is a separate
            // change in the file's transaction manager.
            _file.TransactionManager.TransactTopLevel("Set", TransactionPurpose.User, () => control.AddInstanceDataEntryModel(key, value));
        }

        private static bool CanExecute(ICommandEx command, IEnumerable<IViewModel> selection, out CheckableCommandParameter parameter)
        {
            // A command with a value (an alias mode, a class) is the pane's command instance carrying it.
            var instance = command as ShellCommandInstance;
            parameter = new CheckableCommandParameter { Parameter = instance?.CommandParameter };
            // A command that is not an instance is cast directly to a selection command.
            // CanExecute writes its results into the parameter object, which the caller then reads
            // through the out value.
            return ((ShellSelectionCommand)(instance?.Command ?? command)).CanExecute(parameter, selection, null, null);
        }

        [Fact]
        public void AnInterfaceLimitIsOfferedOnlyWhenInterfacesAreLimitedAndOnlyForInstruments()
        {
            // The checkbox is bound to the GPIB key and made to depend on the limit interface
            // types key.
            var gpib = _pane.CreateFilterCheckbox("GPIB", "gpib", VisaRefnumInformation.GpibAlrirenKey, VisaRefnumInformation.LimitInterfaceTypesKey);
            var control = Control(VisaRefnumInformation.AlrirenClassName, out var selection);

            // Interfaces not limited: the GPIB choice is shown, unchecked and disabled.
            Assert.False(CanExecute(gpib, selection, out var parameter));
            Assert.True(parameter.Visible);
            Assert.False(parameter.IsChecked);

            // Both the limit key and the GPIB key are set to true before the choice reads as
            // enabled and checked.
            Set(control, VisaRefnumInformation.LimitInterfaceTypesKey, true);
            Set(control, VisaRefnumInformation.GpibAlrirenKey, true);
            Assert.True(CanExecute(gpib, selection, out parameter));
            Assert.True(parameter.IsChecked);
            // The keys the pane reads are the ones the runtime filter reads.
            Assert.True(VisaPropertyBagUtilities.DoesInstanceSupportGpibInstruments(((IONameControlViewModel)selection[0]).InstanceData));

            // A backplane class has no interface limits: the choice is hidden.
            Control(VisaRefnumInformation.PxiBackplaneClassName, out selection);
            // The selection now holds the new backplane control, so the same checkbox is asked
            // again with no interface limits to offer.
            Assert.False(CanExecute(gpib, selection, out parameter));
            Assert.False(parameter.Visible);
        }

        [Fact]
        public void TheAliasModeDecidesWhetherResourcesWithoutAnAliasCanBeShown()
        {
            var control = Control(VisaRefnumInformation.AlrirenClassName, out var selection);

            // No mode stored: configured aliases, with resources that have none.
            Assert.True(CanExecute(NameInstanceDataConfiguration.ShowAliasConfiguredCommand, selection, out var parameter));
            Assert.True(parameter.IsChecked);
            Assert.True(CanExecute(NameInstanceDataConfiguration.ShowOtherResourcesCommand, selection, out parameter));
            Assert.True(parameter.IsChecked);

            // No aliases (stored as the pane stores it, a number): the other resources are forced on and can't be unset.
            Set(control, VisaRefnumInformation.LimitAliasesAndResourcesKey,
                (uint)(LimitAliasesAndResources.NoAliases | LimitAliasesAndResources.IncludeDetectedResourcesWithoutAliases));
            // Only the checked state of the none choice is asserted; its return value is not.
            CanExecute(NameInstanceDataConfiguration.ShowAliasNoneCommand, selection, out parameter);
            Assert.True(parameter.IsChecked);
            CanExecute(NameInstanceDataConfiguration.ShowAliasConfiguredCommand, selection, out parameter);
            Assert.False(parameter.IsChecked);
            Assert.False(CanExecute(NameInstanceDataConfiguration.ShowOtherResourcesCommand, selection, out parameter));
        }

        [Fact]
        public void ChoosingAClassRetypesTheControlAndIsUndoneAsOneChange()
        {
            // The backplane command is cast to a command instance so that its Command and
            // CommandParameter can be used to execute it directly below.
            var backplane = (ShellCommandInstance)_pane.CreateSelectClassCommand("PXI", "pxi", VisaRefnumInformation.PxiBackplaneClassName);
            var instrument = _pane.CreateSelectClassCommand("Instr", "instr", VisaRefnumInformation.AlrirenClassName);
            var control = Control(VisaRefnumInformation.AlrirenClassName, out var selection);
            CanExecute(instrument, selection, out var parameter);
            Assert.True(parameter.IsChecked);

            ((ShellSelectionCommand)backplane.Command).Execute(new CheckableCommandParameter { Parameter = backplane.CommandParameter }, selection, null, null);

            // Executing the choice retypes the control to the backplane class, keeps it a tag
            // refnum and leaves the instrument choice unchecked.
            Assert.Equal(VisaRefnumInformation.PxiBackplaneClassName, control.UdrClass);
            Assert.Equal(RefnumOrTag.TagRefnum, RefnumAttributes.GetRefnumOrTag(control.DataType));
            CanExecute(instrument, selection, out parameter);
            Assert.False(parameter.IsChecked);

            // A single Undo brings back the earlier class, so the class choice was recorded as one
            // transaction.
            _file.TransactionManager.Undo();
            Assert.Equal(VisaRefnumInformation.AlrirenClassName, control.UdrClass);
        }
    }

    /// <summary>A plain definition that holds the tests' controls.</summary>
    public sealed class VisaTestDefinition : Definition
    {
        /// <summary>
        /// The collection is created with this definition as its owner and is what Components
        /// returns.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public VisaTestDefinition()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// The model definition type and the XML element name are fixed values for this test
        /// definition.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)"VisaTestDefinition";

        public override XName XmlElementName => XName.Get("VisaTestDefinition", "http://tests.example/Visa");
    }
}
