/*
 * Runs single control-method and component decomposition steps on hand-built DFIR diagrams and
 * checks the nodes each step leaves behind. The steps are internal, so CreateStep loads them by
 * name from the NativeTarget compiler assembly. Decompose runs each step alone in a compound
 * decomposition before semantic analysis and blocks until it ends. Most tests find each rewritten
 * node as a Frame holding one MethodCall and follow wires by terminal index to check what feeds or
 * reads that call.
 */
using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.CommonModel;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using NationalInstruments.VI.Dfir;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's control-method and VI-server steps (the compile handler lists them): a node becomes a call of its
    /// proxy's method, an editor enum input cast to the method's .NET enum or given its default, a path output converted from
    /// the method's text; an open component reference becomes the get-component-by-name node, which decomposes into the
    /// runtime's call.
    /// </summary>
    public class ControlMethodDecompositionTests
    {
        /// <summary>
        /// The "true" argument lets Activator use a non-public constructor. A type name that does
        /// not resolve gives null, which then fails inside CreateInstance.
        /// </summary>
        private static IDecompositionStep CreateStep(string name) => (IDecompositionStep)Activator.CreateInstance(
            typeof(NativeInfiniteWhileLoopDecomposition).Assembly.GetType("NationalInstruments.NativeTarget.Compiler.Transforms." + name), true);

        private static void Decompose(DfirRoot root, string stepName) => new CompoundDecomposition(DecomposeStrategy.BeforeSemanticAnalysis, CreateStep(stepName))
            .ExecuteAsync(root, CompileCancellationToken.NonCancellableToken).Wait();

        [Fact]
        public void FitScaleOnceBecomesTheAxisCallWithItsFitOptionCastOrDefaulted()
        {
            var root = DfirRoot.Create();
            var axisType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(AxisProxy), null, null, null);
            // One node is left unwired and one is wired to a default constant of its fit option
            // type, so both input cases reach the step.
            FitScaleOnceNode.Create(root.BlockDiagram, axisType);
            var wired = FitScaleOnceNode.Create(root.BlockDiagram, axisType);
            var option = Constant.Create(root.BlockDiagram, wired.FitOptionTerminal.DataType.CreateDefaultValue(), wired.FitOptionTerminal.DataType);
            WiringHelpers.WireTogether(option.OutputTerminal, wired.FitOptionTerminal);

            Decompose(root, "FitScaleOnceNodesDecompositionStep");

            Assert.Empty(root.BlockDiagram.Nodes.OfType<FitScaleOnceNode>());
            // Each FitScaleOnce node is expected to become its own Frame with one MethodCall.
            var calls = root.BlockDiagram.Nodes.OfType<Frame>().Select(frame => frame.Diagram.Nodes.OfType<MethodCall>().Single()).ToList();
            Assert.Equal(2, calls.Count);
            Assert.All(calls, call => Assert.Equal("FitScaleOnce", call.MethodSignature.GetName()));
            // Terminal 4 is the fit option input. The wired node's input must pass through one
            // TypeCastPrimitive, while the unwired node gets a Constant typed like the call's
            // terminal.
            var sources = calls.Select(call => call.Terminals[4].GetImmediateSourceTerminal().ParentNode).ToList();
            Assert.Single(sources.OfType<TypeCastPrimitive>());
            Assert.Equal(calls.Single(call => call.Terminals[4].GetImmediateSourceTerminal().ParentNode is Constant).Terminals[4].DataType,
                sources.OfType<Constant>().Single().OutputTerminal.DataType);
        }

        [Fact]
        public void AnOpenComponentReferenceBecomesAGetComponentByNameNodeWiredAsItWas()
        {
            var root = DfirRoot.Create();
            var open = OpenComponentReferenceNode.Create(root.BlockDiagram);
            var name = Constant.Create(root.BlockDiagram, "Library", SolvaNia.String);
            WiringHelpers.WireTogether(name.OutputTerminal, open.NameTerminal);

            Decompose(root, "ComponentNodesDecompositionStep");

            Assert.DoesNotContain(open, root.BlockDiagram.Nodes);
            var byName = root.BlockDiagram.Nodes.OfType<GetComponentByNameNode>().Single();
            Assert.Same(name.OutputTerminal, byName.ComponentNameTerminal.GetImmediateSourceTerminal());
            // The new node's own decomposition is put off until after semantic analysis.
            Assert.Equal(DecomposeStrategy.AfterSemanticAnalysis, byName.DecomposeWhen(null));
        }
        [Fact]
        public void MenuItemInfoBundlesTheShortcutOutputsAndAnInsertAfterAnIndexCallsTheByIndexMethod()
        {
            var root = DfirRoot.Create();
            var menuType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(NationalInstruments.PanelRuntime.ApplicationMenuProxy), null, null, null);
            var info = GetMenuItemInfoNode.Create(root.BlockDiagram, menuType);
            // This property node reads the fields of the shortcut output, so the step has to
            // rebuild that output and keep this reader attached.
            var unbundle = PropertyNode.Create(root.BlockDiagram, info.ShortcutTerminal.DataType, false);
            WiringHelpers.WireTogether(info.ShortcutTerminal, unbundle.InstanceInTerminal);
            var insert = InsertMenuItemsNode.Create(root.BlockDiagram, menuType);
            // An Int32 after-item input is what should make the insert call the by-index method.
            insert.AfterItemInTerminal.DataType = SolvaNia.Int32;

            Decompose(root, "MenuItemNodesDecompositionStep");

            var calls = root.BlockDiagram.Nodes.OfType<Frame>().Select(frame => frame.Diagram.Nodes.OfType<MethodCall>().Single()).ToList();
            Assert.Contains(calls, call => call.MethodSignature.GetName() == "InsertMenuItemByIndex");
            var infoCall = calls.Single(call => call.MethodSignature.GetName() == "GetMenuItemInfo");
            var bundle = infoCall.ParentDiagram.Nodes.OfType<PropertyNode>().Single();
            // The path followed is the new bundle's instance output, then its single sink node,
            // then that node's single output, which must feed the original reader's instance
            // input.
            Assert.Same(unbundle.InstanceInTerminal, bundle.InstanceOutTerminal.GetImmediateSinkTerminals().Single().ParentNode.Terminals.Single(t => t.IsOutput).GetImmediateSinkTerminals().Single());
            Assert.Equal(new[] { "include shift key", "include control key", "shortcut key" }, bundle.PropertyItems.Select(item => item.Property.Path.ToString()));
            // Call terminals 9, 10 and 11 must feed the bundle's three items in the order listed
            // above.
            Assert.Equal(Enumerable.Range(9, 3).Select(i => infoCall.Terminals[i]), bundle.PropertyItems.Select(item => item.Terminal.GetImmediateSourceTerminal()));
        }

        /// <summary>A control's proxy whose method answers a folder as text, which the node shows as a path.</summary>
        public sealed class FolderProxy
        {
            public string GetFolder() => string.Empty;
        }

        [Fact]
        public void AControlMethodsPathOutputComesFromTheProxysTextThroughAStringToPathConversion()
        {
            var root = DfirRoot.Create();
            var referenceType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(FolderProxy), null, null, null);
            var terminals = ControlMethodNode.CreateBasicTerminalInfo(referenceType);
            terminals.Add(new CommonPluginNodeTerminalInfo { Name = "folder", Direction = Direction.Output, DataType = SolvaNia.Path });
            var node = ControlMethodNode.Create(root.BlockDiagram, typeof(FolderProxy), "GetFolder", terminals);
            var sink = PathToStringPrimitive.Create(root.BlockDiagram);
            // Index 4 is where the test expects the added folder output to land, after the basic
            // terminals.
            WiringHelpers.WireTogether(node.Terminals[4], sink.PathInTerminal);

            Decompose(root, "ControlProxyMethodDecomposition");

            var frameDiagram = root.BlockDiagram.Nodes.OfType<Frame>().Single().Diagram;
            var call = frameDiagram.Nodes.OfType<MethodCall>().Single();
            var conversion = frameDiagram.Nodes.OfType<StringToPathPrimitive>().Single();
            Assert.Same(call.Terminals[4], conversion.StringInTerminal.GetImmediateSourceTerminal());
            Assert.NotEmpty(conversion.PathOutTerminal.GetImmediateSinkTerminals());
            // The original path consumer must stay connected to the conversion's output.
            Assert.True(sink.PathInTerminal.IsConnected);
        }

        [Fact]
        public void SetMenuItemInfoDefaultsAnUnwiredShortcutAndTellsTheCallWhichInputsWereWired()
        {
            var root = DfirRoot.Create();
            var menuType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(NationalInstruments.PanelRuntime.ApplicationMenuProxy), null, null, null);
            var set = SetMenuItemInfoNode.Create(root.BlockDiagram, menuType);
            var enabled = Constant.Create(root.BlockDiagram, true, SolvaNia.Boolean);
            WiringHelpers.WireTogether(enabled.OutputTerminal, set.IsEnabledTerminal);

            Decompose(root, "MenuItemNodesDecompositionStep");

            var call = root.BlockDiagram.Nodes.OfType<Frame>().Single().Diagram.Nodes.OfType<MethodCall>().Single();
            Assert.Equal("SetMenuItemInfo", call.MethodSignature.GetName());
            // Terminals 8 to 10 are each fed by a constant, so the unwired shortcut inputs get
            // default values.
            Assert.All(Enumerable.Range(8, 3), i => Assert.IsType<Constant>(call.Terminals[i].GetImmediateSourceTerminal().ParentNode));
            var status = Assert.IsType<Constant>(call.Terminals[11].GetImmediateSourceTerminal().ParentNode);
            // Terminal 11 gets a Boolean array of wired flags. Only the second flag is true, and
            // the test wires only one input, IsEnabled.
            Assert.Equal(new[] { false, true, false, false }, (bool[])status.Value);
        }
    }
}
