/*
 * Drives shared-library parameters through top-level transactions on a minimal source file and
 * checks their terminals after each step. TestDefinition is a bare Definition that owns
 * components, and each test instance gets its own composition host; xUnit builds one instance per
 * test and disposes it afterwards. The first test walks a parameter through naming, an output-only
 * direction, a Void data type and back to Numeric. The second test clears the data type.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.ExternalCode.Tests
{
    // The external-code call's parameter rules, through the shared library's parameter (SharedLibraryParameter over
    // ExternalLibraryParameter): a new parameter gets an input and an output terminal (a return parameter only an
    // output), both typed by its data type (Numeric: Int32 by default); the visible terminals follow the call direction,
    // and a terminal carries a direction suffix unless it is the only one shown; a Void data type (a return parameter's
    // default) hides both. Clearing the data type removes it and leaves the terminals as they were.
    public sealed class ExternalLibraryParameterTests : System.IDisposable
    {
        private const string Namespace = "http://tests.example/ExternalCode";

        private sealed class TestDefinition : Definition
        {
            private readonly OwnerComponentCollection _components;
            public TestDefinition() { _components = new OwnerComponentCollection(this); }
            public override IEnumerable<Element> Components => _components;
            public override BindingKeyword ModelDefinitionType => (BindingKeyword)"TestDefinition";
            public override XName XmlElementName => XName.Get("TestDefinition", Namespace);
        }

        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));

        public void Dispose() => _host.Dispose();

        [Fact]
        public void TerminalsFollowTheCallDirectionAndTheDataType()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(_host, definition);
            // Passing false makes an ordinary parameter and true a return parameter; the return
            // parameter's default Void type gives it no input and leaves its one output hidden.
            var parameter = SharedLibraryParameter.Create(false);
            var result = SharedLibraryParameter.Create(true);
            // Adding and naming happen in one transaction, and the names set here are the base
            // that the suffixed terminal names are built from.
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                definition.AddComponent(parameter);
                definition.AddComponent(result);
                parameter.Name = "x";
                result.Name = "r";
            });

            Assert.Equal(2, parameter.DiagramParameters.Count());
            Assert.Equal(ParameterNumericType.Int32.ToValriTor(), parameter.Input.DataType);
            Assert.Equal(ParameterNumericType.Int32.ToValriTor(), parameter.Output.DataType);
            Assert.Equal(new[] { "x in", "x out" }, parameter.DiagramParameters.Select(p => p.Name));
            Assert.Null(result.Input);
            Assert.False(result.Output.Visible);

            file.TransactionManager.TransactTopLevel("Out", TransactionPurpose.User,
                () => parameter.UpdateDiagramParameterVisibility(ParameterCallDirection.Output));
            Assert.False(parameter.Input.Visible);
            Assert.True(parameter.Output.Visible);
            // Hiding the input leaves its suffixed name in place; only the visible output drops
            // its suffix, since it is now the sole terminal shown.
            Assert.Equal("x in", parameter.Input.Name);
            Assert.Equal("x", parameter.Output.Name);

            file.TransactionManager.TransactTopLevel("Void", TransactionPurpose.User,
                () => parameter.ParameterDataType = SharedLibraryParameterDataTypeHelper.CreateDefault(ParameterDataTypeCategory.Void));
            Assert.False(parameter.Input.Visible);
            Assert.False(parameter.Output.Visible);

            file.TransactionManager.TransactTopLevel("Numeric", TransactionPurpose.User,
                () => parameter.ParameterDataType = SharedLibraryParameterDataTypeHelper.CreateDefault(ParameterDataTypeCategory.Numeric));
            // Going from Void back to Numeric shows both terminals again even though the direction
            // was last set to Output, and the output regains its suffix.
            Assert.True(parameter.Input.Visible);
            Assert.True(parameter.Output.Visible);
            Assert.Equal("x out", parameter.Output.Name);
        }

        [Fact]
        public void ClearingTheDataTypeLeavesTheTerminalsTyped()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(_host, definition);
            var parameter = SharedLibraryParameter.Create(false);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(parameter));

            // Setting null clears the data type without retyping the terminals, so they keep the
            // Int32 that the default Numeric type gave them.
            file.TransactionManager.TransactTopLevel("Clear", TransactionPurpose.User, () => parameter.ParameterDataType = null);

            Assert.Null(parameter.ParameterDataType);
            Assert.Equal(ParameterNumericType.Int32.ToValriTor(), parameter.Input.DataType);
        }
    }
}
