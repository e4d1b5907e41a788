// Stand-in for the FPGA module's source-model pieces of the HLS algorithm node that a hosting diagram (the multirate
// diagram, 238) builds on: the node's interface and helpers, its dependency on the algorithm VI, its documentation, its
// terminal layout base and the palette's template provider contract. The module is absent: these hold only what 238's
// node, view model and template provider call, written from those callers; the module's own version facts of a loaded
// node are not in the tree, so a node loaded from an older file is left as it was saved.
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Fpga.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Fpga.SourceModel
{
    /// <summary>
    /// An HLS algorithm node: a call of an algorithm VI that the FPGA compiler hands to HLS.
    /// </summary>
    public interface IAlgorithmIntegrationNode
    {
        /// <summary>Gets the target the node calls, as resolved (null while unresolved).</summary>
        IMethodCallTarget SelectedMethodCallTarget { get; }

        /// <summary>Gets the node as the source of its dependencies.</summary>
        IQualifiedSource Source { get; }

        /// <summary>Gets or sets the name of the algorithm VI the node calls.</summary>
        QualifiedName Target { get; set; }

        /// <summary>Gets the node.</summary>
        Node AsNode { get; }
    }

    /// <summary>
    /// The helpers a hosting diagram's algorithm node calls.
    /// </summary>
    public static class AlgorithmIntegrationNodeUtilities
    {
        /// <summary>Builds the compiler's name of the node's target and the target's method type (unset while unresolved).</summary>
        public static void BuildTargetNameAndTargetType(IAlgorithmIntegrationNode node, out ExtendedQualifiedName targetName, out ValriTor targetType)
        {
            var target = node.SelectedMethodCallTarget;
            targetName = target != null
                ? NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(target.QualifiedTarget)
                : ExtendedQualifiedName.CreateName(node.Target);
            targetType = target?.Signature ?? ValriTor.Unset;
        }

        /// <summary>Gets the envoy of the file that holds the node.</summary>
        public static Envoy ReferencingEnvoy(IAlgorithmIntegrationNode node) => Envoy.GetEnvoy(node.AsNode);

        /// <summary>Gets the scope whose services the node's requests are served by.</summary>
        public static IServiceScope ServiceScope(IAlgorithmIntegrationNode node) => node.AsNode.ElementServices?.ServiceScope;

        /// <summary>Gets the scope the node's target name is resolved in: the node's own.</summary>
        public static IQualifiedScope GetParentScope(IAlgorithmIntegrationNode node, IQualifiedScope parentScope) => parentScope;

        /// <summary>Gets the envoy of the algorithm VI the node's target resolves to, or null.</summary>
        public static Envoy FindAlgorithmicVISourceFileReference(IAlgorithmIntegrationNode node) => (node.AsNode as MethodCall)?.GetTargetEnvoy();

        /// <summary>Gets the number of elements of a fixed-size array terminal's type, which the terminal takes as tokens.</summary>
        public static long TokenCount(ValriTor arrayType) => arrayType.IsFixedSizeArray() ? (long)arrayType.GetOneDimFixedSize() : 1;

        /// <summary>Opens the algorithm VI of the node's target in an editor.</summary>
        public static void EditTarget(IAlgorithmIntegrationNode node, Type desiredEditorType)
        {
            FindAlgorithmicVISourceFileReference(node)?.Edit(new EditDocumentInfo
            {
                ActivateExistingMode = ActivateExistingMode.ActivateAny,
                EditorType = desiredEditorType,
            });
        }
    }

    /// <summary>
    /// The dependency of an algorithm node on its algorithm VI.
    /// </summary>
    public class AlgorithmIntegrationNodeVIDependency : MethodCallDependency
    {
        /// <summary>Initializes the dependency of a node on its target.</summary>
        /// <param name="node">The node.</param>
        public AlgorithmIntegrationNodeVIDependency(MethodCall node)
            : base(node)
        {
        }
    }

    /// <summary>
    /// The documentation of an algorithm node: its target's name.
    /// </summary>
    public class AlgorithmIntegrationNodeDocumentation : IDocumentation
    {
        private readonly IAlgorithmIntegrationNode _node;

        /// <summary>Initializes the documentation of a node.</summary>
        /// <param name="node">The node.</param>
        public AlgorithmIntegrationNodeDocumentation(IAlgorithmIntegrationNode node)
        {
            _node = node;
        }

        /// <inheritdoc />
        public string Name => _node.Target?.Last ?? string.Empty;

        /// <inheritdoc />
        public string Description => Name;

        /// <inheritdoc />
        public string InstanceName => Name;
    }

    /// <summary>
    /// The module's handling of nodes loaded from files of older versions.
    /// </summary>
    public static class Compatibility
    {
        /// <summary>Marks a node loaded from a file of an older semantic version of its namespace. The module's versions are
        /// not in the tree: the node stays as it was loaded.</summary>
        public static void MarkDeserializedNodeIfFromOlderSemanticVersion(Node node, IElementCreateInfo elementCreateInfo)
        {
        }
    }

    /// <summary>
    /// Pairs a terminal made for a target with the node's terminal it stands for (same identifier and direction), so
    /// that terminal keeps its wire.
    /// </summary>
    public class TerminalMapper
    {
        /// <summary>Gets the existing terminal a new one stands for, or null.</summary>
        public virtual NodeTerminal Map(IEnumerable<NodeTerminal> existing, NodeTerminal created)
        {
            return existing.FirstOrDefault(t => t.TerminalIdentifier == created.TerminalIdentifier && t.Direction == created.Direction);
        }
    }
}

namespace NationalInstruments.Fpga.Design
{
    /// <summary>
    /// Gives the FPGA palette an algorithm node of a hosting diagram.
    /// </summary>
    public interface IAlgorithmIntegrationNodeTemplateProviderForPalette
    {
        /// <summary>Creates the node the palette places.</summary>
        IAlgorithmIntegrationNode CreateTemplateNode();

        /// <summary>Gets the clipboard format of the hosting diagram.</summary>
        string ClipboardDataFormat { get; }

        /// <summary>Gets the identifier of the hosting diagram's palette.</summary>
        string PaletteIdentifier { get; }

        /// <summary>Gets the keyword the provider binds to.</summary>
        BindingKeyword BindsToKeyword { get; }
    }
}

namespace NationalInstruments.Restricted.Fpga.SourceModel
{
    /// <summary>
    /// Lays out an algorithm node: its terminals are made again for the target's signature (<see cref="CreateTerminal"/>
    /// for each parameter, an existing terminal paired with a new one keeping its wire), inputs on the left edge and
    /// outputs on the right.
    /// </summary>
    public abstract class AlgorithmIntegrationNodeTerminalLayout : MethodCallTerminalLayout
    {
        /// <summary>Initializes the layout.</summary>
        protected AlgorithmIntegrationNodeTerminalLayout(Node node, IMethodCallTarget selectedMethodCallTarget, ControlProtocol controlProtocol, TerminalMode inputMode, TerminalMode outputMode)
            : base(node, selectedMethodCallTarget)
        {
            ControlProtocol = controlProtocol;
            InputMode = inputMode;
            OutputMode = outputMode;
        }

        /// <summary>Gets how the node's terminals hand data on.</summary>
        public ControlProtocol ControlProtocol { get; }

        /// <summary>Gets how the inputs take their data.</summary>
        public TerminalMode InputMode { get; }

        /// <summary>Gets how the outputs take their data.</summary>
        public TerminalMode OutputMode { get; }

        /// <summary>Makes a terminal for a parameter of the target.</summary>
        protected virtual NodeTerminal CreateTerminal(Direction direction, ValriTor dataType, string identifier, string name, SMPoint hotPoint)
        {
            return new NodeTerminal(direction, dataType, identifier, hotPoint);
        }

        /// <summary>Makes the node's terminals for the target's signature: each parameter's terminals made by
        /// <see cref="CreateTerminal"/>; an existing terminal the mapper pairs with one stays, with its wire, and takes its
        /// type; the others go.</summary>
        protected void UpdateTerminalsCore(TerminalMapper mapper, MethodCallSignatureChangeReason reason)
        {
            var existing = Node.NodeTerminals.ToList();
            var wanted = new List<NodeTerminal>();
            if (SelectedMethodCallTargetValid)
            {
                uint inputRow = 0, outputRow = 0;
                foreach (var parameter in SelectedMethodCallTarget.Signature.GetParameters())
                {
                    string name = parameter.GetName();
                    if (!parameter.IsOutputOnlyParameter())
                    {
                        wanted.Add(Keep(mapper, existing, CreateTerminal(Direction.Input, parameter.GetDataType(), name, name, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, inputRow++))));
                    }
                    if (!parameter.IsInputOnlyParameter())
                    {
                        string identifier = parameter.IsOutputOnlyParameter() ? name : name + MethodCall.InOutOutputTerminalSuffix;
                        wanted.Add(Keep(mapper, existing, CreateTerminal(Direction.Output, parameter.GetDataType(), identifier, name, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Node.Width, outputRow++))));
                    }
                }
            }
            foreach (var terminal in existing.Except(wanted))
            {
                terminal.ConnectedTerminal = null;
                Node.RemoveComponent(terminal);
            }
            for (int index = 0; index < wanted.Count; index++)
            {
                if (wanted[index].Owner == null)
                {
                    Node.InsertTerminal(index, wanted[index]);
                }
            }
        }

        /// <summary>Places the node's terminals: inputs in rows on the left edge, outputs on the right.</summary>
        protected void MoveTerminals()
        {
            uint inputRow = 0, outputRow = 0;
            foreach (var terminal in Node.NodeTerminals)
            {
                terminal.Hotspot = terminal.Direction == Direction.Input
                    ? TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, inputRow++)
                    : TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Node.Width, outputRow++);
            }
        }

        private static NodeTerminal Keep(TerminalMapper mapper, IEnumerable<NodeTerminal> existing, NodeTerminal created)
        {
            var terminal = mapper.Map(existing, created);
            if (terminal == null)
            {
                return created;
            }
            terminal.DataType = created.DataType;
            return terminal;
        }
    }
}
