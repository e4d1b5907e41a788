using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.WireRouting.HighTowerRouting.Tests
{
    // A diagram of a model made for the tests: blocks with an input terminal on their left side and an
    // output terminal on their right, on the root diagram of a definition in a source file.
    public class TestBlock : Node
    {
        public override Terminal CreateTerminal(string identifier)
        {
            return new NodeTerminal { Identifier = identifier };
        }
    }

    public class TestCanvas : RootDiagram
    {
    }

    public class TestDefinition : Definition, IModel
    {
        public IWiringBehavior Behavior { get; set; }

        public string ModelName
        {
            get { return "RoutingTest"; }
        }

        public IModelGenerator CreateGenerator()
        {
            return null;
        }

        public IWiringBehavior DefaultWiringBehavior
        {
            get { return Behavior; }
        }

        public IList<ModelBatchRule> ModelBatchRules
        {
            get { return new List<ModelBatchRule>(); }
        }
    }

    public sealed class TestDiagram
    {
        private readonly SourceFile _file = new SourceFile();

        public TestDiagram()
        {
            Definition = new TestDefinition();
            Canvas = new TestCanvas();
            Run(() =>
            {
                var ns = new Namespace { Name = new QualifiedName("Tests") };
                ns.Definitions.Add(Definition);
                _file.Namespaces.Add(ns);
                Definition.Children.Add(Canvas);
            });
        }

        public TestDefinition Definition { get; private set; }

        public TestCanvas Canvas { get; private set; }

        public void Run(Action action)
        {
            using (var transaction = _file.TransactionManager.BeginTransaction("test", TransactionPurpose.User))
            {
                action();
                transaction.Commit();
            }
        }

        // A block at (x, y), 28 by 28, with its input's hotspot at the middle of its left side and its
        // output's at the middle of its right side.
        public TestBlock AddBlock(double x, double y)
        {
            var block = new TestBlock();
            Run(() =>
            {
                Canvas.Nodes.Add(block);
                block.Left = x;
                block.Top = y;
                block.Width = 28;
                block.Height = 28;
                block.Terminals.Add(new NodeTerminal(Direction.Input, BuiltinDataType.Void, "in", "in", new Rect(0, 7, 7, 14), new Point(0, 0.5)));
                block.Terminals.Add(new NodeTerminal(Direction.Output, BuiltinDataType.Void, "out", "out", new Rect(21, 7, 7, 14), new Point(1, 0.5)));
            });
            return block;
        }

        // The wire being drawn from a terminal: one joint, at the terminal's hotspot.
        public Wire StartWire(WireableTerminal terminal)
        {
            var wire = new Wire();
            Run(() =>
            {
                Canvas.Wires.Add(wire);
                wire.MakeJoint(terminal.TransformActualHotspot(Canvas));
            });
            return wire;
        }
    }
}
