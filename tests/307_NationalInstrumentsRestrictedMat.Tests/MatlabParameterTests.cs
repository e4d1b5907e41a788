/*
 * Checks a script parameter's terminals and array orientation inside a minimal definition. The
 * test adds parameter x, sets a one-dimensional Double array with column orientation, and then
 * sets a two-dimensional array. Each change runs in its own top-level transaction on the file's
 * transaction manager, as changes to the model require.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.Matlab.Tests
{
    // The script node's parameter rules: a new parameter shows an input and a hidden output, both Double; every
    // terminal carries the parameter's type; the array orientation holds only for a one-dimensional array and goes
    // back to row-based for any other type.
    public sealed class MatlabParameterTests : System.IDisposable
    {
        private sealed class TestDefinition : Definition
        {
            private readonly OwnerComponentCollection _components;
            public TestDefinition() { _components = new OwnerComponentCollection(this); }
            public override IEnumerable<Element> Components => _components;
            public override BindingKeyword ModelDefinitionType => (BindingKeyword)"TestDefinition";
            public override XName XmlElementName => XName.Get("TestDefinition", "http://tests.example/Matlab");
        }

        /// <summary>
        /// The host holds only the CompositionHost part and is disposed after the test.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));

        public void Dispose() => _host.Dispose();

        [Fact]
        public void TerminalsCarryTheTypeAndOrientationHoldsOnlyForOneDimension()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(_host, definition);
            var parameter = MatlabParameter.Create("x");
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(parameter));

            Assert.True(parameter.Input.Visible);
            Assert.False(parameter.Output.Visible);
            Assert.Equal(PFTypes.Double, parameter.Input.DataType);
            Assert.Equal(PFTypes.Double, parameter.Output.DataType);

            var vector = PFTypes.Double.MakeArray(1);
            file.TransactionManager.TransactTopLevel("Vector", TransactionPurpose.User, () =>
            {
                parameter.SetDataType(vector, false);
                // The orientation is set in the same transaction, after the type has become
                // one-dimensional.
                parameter.ArrayOrientation = ArrayOrientation.ColBased;
            });
            Assert.Equal(ArrayOrientation.ColBased, parameter.ArrayOrientation);
            Assert.Equal(vector, parameter.Output.DataType);

            var matrix = PFTypes.Double.MakeArray(2);
            // Changing only the type to two dimensions resets the orientation to row-based.
            file.TransactionManager.TransactTopLevel("Matrix", TransactionPurpose.User, () => parameter.SetDataType(matrix, false));
            Assert.Equal(ArrayOrientation.RowBased, parameter.ArrayOrientation);
            // Both terminals follow the new type.
            Assert.Equal(matrix, parameter.Input.DataType);
        }
    }
}
