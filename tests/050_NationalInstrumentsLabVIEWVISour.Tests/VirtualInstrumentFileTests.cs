/*
 * Builds a VI with a while loop holding a primitive, clones a selection of the loop and checks the
 * copy. The copy must be a new element with the same bounds, a built-in iteration and condition,
 * and a primitive with the same kind, terminals and position. The constructor composes a host over
 * a fresh temporary directory with the source file, its parser and the VI generator and parser.
 * Dispose disposes the host and tries to delete the directory.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Tests
{
    // A VI's diagram content written by the VI generator and read back by the VI parser, as a selection is cloned.
    public sealed class VirtualInstrumentFileTests : IDisposable
    {
        /// <summary>
        /// A new GUID gives each test instance its own directory.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "vifile" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public VirtualInstrumentFileTests()
        {
            Directory.CreateDirectory(_directory);
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser),
                typeof(VirtualInstrumentGenerator), typeof(VirtualInstrumentParser)));
        }

        public void Dispose()
        {
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        [Fact]
        public void AClonedLoopKeepsItsBoundsBuiltInsAndPrimitive()
        {
            SourceFile file = _host.CreateInstance<SourceFile>();
            var vi = new VirtualInstrument();
            var loop = new WhileLoop();
            // The whole VI is built in one NonUser transaction, and the loop is put in the file
            // before its bounds are set.
            using (var transaction = file.TransactionManager.BeginTransaction("build", TransactionPurpose.NonUser))
            {
                var ns = new Namespace { Name = new QualifiedName("VIs") };
                ns.Definitions.Add(vi);
                file.Namespaces.Add(ns);
                vi.BlockDiagram.Children.Add(loop);
                loop.Bounds = new Rect(10, 10, 120, 100);
                // The nested diagram gets its own bounds, 4 in from each side of the 120 by 100
                // loop, which makes it 112 by 92.
                loop.NestedDiagram.Bounds = new Rect(4, 4, 112, 92);
                var primitive = new Primitive();
                loop.NestedDiagram.Children.Add(primitive);
                // Kind is set once the primitive is on the nested diagram, and the clone is
                // checked for this kind and for its input and output terminals.
                primitive.Kind = PrimitiveKind.SortArrayOfString;
                primitive.Left = 40;
                primitive.Top = 30;
                transaction.Commit();
            }

            var selection = new ElementSelection();
            selection.SelectedElements.Add(loop);
            // Clone is given the host, and its Element is the copied loop.
            var clone = (WhileLoop)selection.Clone(_host).Element;

            Assert.NotSame(loop, clone);
            Assert.Equal(loop.Bounds, clone.Bounds);
            Assert.NotNull(clone.Iteration);
            Assert.NotNull(clone.Condition);
            var primitiveClone = clone.NestedDiagram.Children.OfType<Primitive>().Single();
            Assert.Equal(PrimitiveKind.SortArrayOfString, primitiveClone.Kind);
            Assert.Equal(new[] { Direction.Input, Direction.Output }, primitiveClone.NodeTerminals.Select(t => t.Direction).ToArray());
            // The primitive's position, 40 by 30, is kept in the copy.
            Assert.Equal(new Point(40, 30), new Point(primitiveClone.Left, primitiveClone.Top));
        }
    }
}
