using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Lays out a method call's terminals for its selected target: the node's fixed terminals (the first
    /// <c>fixedTerminalCount</c>) keep their hotspots; the parameter terminals follow in small rows from the vertical
    /// offset, inputs on the left edge and outputs on the right, and the node is sized to hold them. Clients derive
    /// from it to size the node their own way (<see cref="CalculateWidth"/>, <see cref="CalculateHeight"/>,
    /// <see cref="PostLayoutMethodCall"/>). A call that sets <see cref="HasErrorTerminals"/> has its terminals made here.
    /// </summary>
    public class MethodCallTerminalLayout
    {
        /// <summary>The width a method call has at least.</summary>
        public const float MinimumWidth = 40;

        private readonly bool _includeUnusedTerminals;
        private readonly int _fixedTerminalCount;
        private readonly float _verticalOffset;

        // The identifiers of the terminals a call with error terminals is given, as the compiled call names them.
        private const string InstanceInIdentifier = "reference in";
        private const string InstanceOutIdentifier = "reference out";
        private const string ErrorInIdentifier = "#ei";
        private const string ErrorOutIdentifier = "#e0";
        private const string ReturnValueIdentifier = "return";

        /// <summary>Creates a layout of all the node's terminals as parameter terminals.</summary>
        public MethodCallTerminalLayout(Node node, IMethodCallTarget selectedMethodCallTarget)
            : this(node, selectedMethodCallTarget, true, 0, 0)
        {
        }

        /// <summary>Creates a layout whose first <paramref name="fixedTerminalCount"/> terminals are fixed, the parameter rows starting at <paramref name="verticalOffset"/>.</summary>
        public MethodCallTerminalLayout(Node node, IMethodCallTarget selectedMethodCallTarget, int fixedTerminalCount, float verticalOffset)
            : this(node, selectedMethodCallTarget, true, fixedTerminalCount, verticalOffset)
        {
        }

        /// <summary>
        /// Creates a layout whose first <paramref name="fixedTerminalCount"/> terminals are fixed, the parameter rows
        /// starting at <paramref name="verticalOffset"/>; <paramref name="includeUnusedTerminals"/> sizes the node
        /// for every parameter terminal rather than the wired ones only.
        /// </summary>
        public MethodCallTerminalLayout(Node node, IMethodCallTarget selectedMethodCallTarget, bool includeUnusedTerminals, int fixedTerminalCount, float verticalOffset)
        {
            Node = node ?? throw new ArgumentNullException(nameof(node));
            SelectedMethodCallTarget = selectedMethodCallTarget;
            _includeUnusedTerminals = includeUnusedTerminals;
            _fixedTerminalCount = fixedTerminalCount;
            _verticalOffset = verticalOffset;
            ParameterTerminalMapping = new Dictionary<ValriTor, IEnumerable<NodeTerminal>>();
        }

        /// <summary>Gets the method call laid out.</summary>
        public Node Node { get; }

        /// <summary>Gets the target the call is laid out for (null while unresolved).</summary>
        public IMethodCallTarget SelectedMethodCallTarget { get; }

        /// <summary>Gets each parameter of the target's signature with its terminals (after <see cref="LayoutMethodCall"/>).</summary>
        public Dictionary<ValriTor, IEnumerable<NodeTerminal>> ParameterTerminalMapping { get; private set; }

        /// <summary>
        /// Gets or sets whether the call has error in and out terminals. A call that sets it (the .NET method call, a plain
        /// node) has all its terminals after the fixed ones made by <see cref="LayoutMethodCall"/> from the target's
        /// signature, in the order of the compiled call: for an instance method the instance terminals (only the output for
        /// a constructor), the error terminals, each parameter's terminals and the return value.
        /// </summary>
        public bool HasErrorTerminals { get; set; }

        /// <summary>Gets whether the target is there and has a signature.</summary>
        protected virtual bool SelectedMethodCallTargetValid => SelectedMethodCallTarget != null && !SelectedMethodCallTarget.Signature.IsUnset();

        /// <summary>Gets the terminals after the fixed ones.</summary>
        protected IEnumerable<NodeTerminal> ParameterTerminals => Node.NodeTerminals.Skip(_fixedTerminalCount);

        /// <summary>Maps the target's parameters to the terminals, sizes the node and places the parameter terminals.</summary>
        public void LayoutMethodCall(MethodCallSignatureChangeReason reason)
        {
            if (HasErrorTerminals)
            {
                MakeTerminals();
            }
            UpdateTerminals(reason);
            var terminals = ParameterTerminals.ToList();
            var mapping = new Dictionary<ValriTor, IEnumerable<NodeTerminal>>();
            if (SelectedMethodCallTargetValid)
            {
                foreach (var parameter in SelectedMethodCallTarget.Signature.GetParameters())
                {
                    string name = parameter.GetName();
                    mapping[parameter] = terminals
                        .Where(t => t.TerminalIdentifier == name || t.TerminalIdentifier == name + MethodCall.InOutOutputTerminalSuffix)
                        .ToList();
                }
            }
            ParameterTerminalMapping = mapping;

            Node.Width = CalculateWidth(_includeUnusedTerminals);
            Node.Height = CalculateHeight(_includeUnusedTerminals);
            uint inputRow = 0;
            uint outputRow = 0;
            foreach (var terminal in terminals)
            {
                if (terminal.Direction == Direction.Input)
                {
                    terminal.Hotspot = Offset(TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, inputRow++));
                }
                else if (terminal.Direction == Direction.Output)
                {
                    terminal.Hotspot = Offset(TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Node.Width, outputRow++));
                }
            }
            PostLayoutMethodCall();
            (SelectedMethodCallTarget as IPatchMethodCallTerminalLayout)?.PatchMethodCallTerminalLayout(Node);
        }

        /// <summary>Makes the node's terminals again for the target before they are mapped and placed (the FPGA module's
        /// algorithm node layout); nothing here.</summary>
        /// <param name="reason">Why the call is laid out.</param>
        protected virtual void UpdateTerminals(MethodCallSignatureChangeReason reason)
        {
        }

        /// <summary>Gets the node's width: its present width, at least <see cref="MinimumWidth"/>.</summary>
        protected virtual float CalculateWidth(bool includeUnusedTerminals)
        {
            return Math.Max(Node.Width, MinimumWidth);
        }

        /// <summary>Gets the node's height: the vertical offset and a small row for each row of parameter terminals (the taller side), at least the present height of the fixed terminals' rows.</summary>
        protected virtual float CalculateHeight(bool includeUnusedTerminals)
        {
            var counted = ParameterTerminals.Where(t => includeUnusedTerminals || t.Connected).ToList();
            int rows = Math.Max(counted.Count(t => t.Direction == Direction.Input), counted.Count(t => t.Direction == Direction.Output));
            float fixedRows = Node.NodeTerminals.Take(_fixedTerminalCount)
                .Select(t => t.Hotspot.Y + TerminalHotspots.SmallTerminalHotspotOffset)
                .DefaultIfEmpty(0)
                .Max();
            return Math.Max(_verticalOffset + (rows * TerminalHotspots.SmallTerminalSize), Math.Max(fixedRows, TerminalHotspots.SmallTerminalSize));
        }

        /// <summary>Runs after the terminals are placed; clients adjust the node here.</summary>
        protected virtual void PostLayoutMethodCall()
        {
        }

        // Makes the terminals after the fixed ones follow the signature: a terminal whose identifier and direction still
        // fit stays (with its wire) and takes the type; the others go.
        private void MakeTerminals()
        {
            var existing = ParameterTerminals.ToList();
            var wanted = new List<NodeTerminal>();
            void Want(Direction direction, ValriTor dataType, string identifier)
            {
                var terminal = existing.FirstOrDefault(t => t.Direction == direction && t.TerminalIdentifier == identifier && !wanted.Contains(t))
                    ?? new NodeTerminal(direction, dataType, identifier);
                terminal.DataType = dataType;
                wanted.Add(terminal);
            }
            ValriTor signature = SelectedMethodCallTargetValid ? SelectedMethodCallTarget.Signature : ValriTor.Unset;
            if (!signature.IsUnset() && !signature.GetIsStatic() && !signature.IsDynamicDispatchMethod())
            {
                if (!signature.GetIsConstructor())
                {
                    Want(Direction.Input, PFTypes.Void, InstanceInIdentifier);
                }
                Want(Direction.Output, PFTypes.Void, InstanceOutIdentifier);
            }
            Want(Direction.Input, PFTypes.Error, ErrorInIdentifier);
            Want(Direction.Output, PFTypes.Error, ErrorOutIdentifier);
            if (!signature.IsUnset())
            {
                foreach (var parameter in signature.GetParameters())
                {
                    string name = parameter.GetName();
                    bool outputOnly = parameter.IsOutputOnlyParameter();
                    if (!outputOnly)
                    {
                        Want(Direction.Input, parameter.GetDataType(), name);
                    }
                    if (!parameter.IsInputOnlyParameter())
                    {
                        Want(Direction.Output, parameter.GetDataType(), outputOnly ? name : name + MethodCall.InOutOutputTerminalSuffix);
                    }
                }
                var returnType = signature.GetReturnType();
                if (!returnType.IsUnset() && !returnType.IsVoid())
                {
                    Want(Direction.Output, returnType, ReturnValueIdentifier);
                }
            }
            foreach (var terminal in existing.Except(wanted))
            {
                terminal.ConnectedTerminal = null;
                Node.RemoveComponent(terminal);
            }
            for (int index = 0; index < wanted.Count; index++)
            {
                if (wanted[index].Owner == null || Node.Terminals.ElementAt(_fixedTerminalCount + index) != wanted[index])
                {
                    Node.InsertTerminal(_fixedTerminalCount + index, wanted[index]);
                }
            }
        }

        private Core.SMPoint Offset(Core.SMPoint hotspot)
        {
            return new Core.SMPoint(hotspot.X, hotspot.Y + _verticalOffset);
        }
    }
}
