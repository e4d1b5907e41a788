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
    // The external-code call's parameter rules, in ExternalLibraryParameter: a new parameter gets an input and an
    // output terminal (a return parameter only an output), both typed by its data type; the visible terminals follow
    // the call direction, and a terminal carries a direction suffix unless it is the only one shown; a data type that
    // toggles visibility (the shared library's void) hides both. The library kinds deriving from it wait in the build,
    // so the test gives the three abstract hooks the shared library's answers.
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

        private sealed class TestDataType : ParameterDataType
        {
            public bool IsVoid;
            public override XName XmlElementName => XName.Get("DataType", Namespace);
            public override ValriTor MethodCallParameterType() => ParameterNumericType.Int32.ToValriTor();
            public override ValriTor DiagramParameterType() => ParameterNumericType.Int32.ToValriTor();
        }

        private sealed class TestDiagramParameter : ExternalLibraryDiagramParameter
        {
            public TestDiagramParameter() { Initialize(ElementCreateInfo.ForNew); }
            public override bool IsError => false;
            public override XName XmlElementName => XName.Get("DiagramParameter", Namespace);
            protected override void FixUpDataType(Element newOwner) { }
        }

        private sealed class TestParameter : ExternalLibraryParameter
        {
            public TestParameter(bool isReturn) { IsReturnParameter = isReturn; Initialize(ElementCreateInfo.ForNew); }
            public override XName XmlElementName => XName.Get("Parameter", Namespace);
            protected override bool IsParameterSearchable => true;
            protected override bool ShouldParameterDataTypeToggleVisibility(ParameterDataType type) => (type as TestDataType)?.IsVoid == true;
            protected override ExternalLibraryDiagramParameter CreateDiagramParameter() => new TestDiagramParameter();
            protected override ParameterDataType CreateDefaultParameterDataType() => new TestDataType();
        }

        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));

        public void Dispose() => _host.Dispose();

        [Fact]
        public void TerminalsFollowTheCallDirectionAndTheDataType()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(_host, definition);
            var parameter = new TestParameter(false);
            var result = new TestParameter(true);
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
            Assert.Equal("r", result.Output.Name);

            file.TransactionManager.TransactTopLevel("Out", TransactionPurpose.User,
                () => parameter.UpdateDiagramParameterVisibility(ParameterCallDirection.Output));
            Assert.False(parameter.Input.Visible);
            Assert.True(parameter.Output.Visible);
            Assert.Equal("x in", parameter.Input.Name);
            Assert.Equal("x", parameter.Output.Name);

            file.TransactionManager.TransactTopLevel("Void", TransactionPurpose.User,
                () => parameter.ParameterDataType = new TestDataType { IsVoid = true });
            Assert.False(parameter.Input.Visible);
            Assert.False(parameter.Output.Visible);

            file.TransactionManager.TransactTopLevel("Numeric", TransactionPurpose.User,
                () => parameter.ParameterDataType = new TestDataType());
            Assert.True(parameter.Input.Visible);
            Assert.True(parameter.Output.Visible);
            Assert.Equal("x out", parameter.Output.Name);
        }
    }
}
