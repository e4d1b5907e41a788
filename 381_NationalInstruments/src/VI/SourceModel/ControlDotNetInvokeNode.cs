using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Common;
using NationalInstruments.MocCommon.IO;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Invoke front panel control .NET method icon.
    /// </summary>
    public abstract class ControlDotNetInvokeNode : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Created on first write through ComponentsForModify, so a node that never had a component
        /// added keeps this null and reads as the shared empty collection.
        /// </summary>
        private OwnerComponentCollection _components;
        private static ValriTor _controlReferenceProxyType;

        internal static ValriTor ControlReferenceProxyType
        {
            get
            {
                // Built once on first read and then cached for every node type; the conversion
                // runs again only while the cached type is still unset.
                if (_controlReferenceProxyType.IsUnset())
                {
                    _controlReferenceProxyType = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(ControlProxy), (IDescribePropertyType)null, new ControlProxyPropertyTypeResolver());
                }

                return _controlReferenceProxyType;
            }
        }

        /// <summary>
        /// Gets reference in terminal. 
        /// </summary>
        public NodeTerminal ReferenceInTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Gets reference out terminal.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Gets error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// Gets error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(3);

        /// <summary>
        /// Gets components.
        /// </summary>
        public override IEnumerable<Element> Components => _components ?? OwnerComponentCollection.EmptyComponents;

        /// <inheritdoc />
        protected override IOwnerComponentCollection ComponentsForModify => _components ?? (_components = new OwnerComponentCollection(this));

        /// <inheritdoc />
        protected virtual int CustomWidth => 40;

        /// <inheritdoc />
        protected virtual int CustomHeight => 40;

        /// <inheritdoc />
        public abstract NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper);

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Terminals are added in the order the terminal info produces them, and the indexed
            // terminal properties of this class and its subclasses depend on that order.
            foreach (var t in GetTerminalInfo().CreateSourceModelTerminals())
            {
                AddComponent(t);
            }

            // Hotspots are placed only after all terminals exist, because the layout walks
            // Terminals and would miss any added later.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout; a bounds change alone only moves the
            // list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets up the proper view geometry for a control invoke. That is, sets the width and height,
        /// and positions the terminals.
        /// </summary>
        protected virtual void SetIconViewGeometry()
        {
            // Set up common icon parameters
            Width = CustomWidth;
            // Both sizes come from the overridable Custom values, so a subclass can resize the
            // icon without touching the layout code.
            Height = CustomHeight;

            // The positions are built from the final size, so Width and Height must be set before
            // this call.
            var terminalPosStore = BuildAvailableTerminalPositions(Width, Height);

            // Position the terminals
            foreach (var t in Terminals)
            {
                // Terminals that are neither input nor output keep whatever hotspot they already
                // had.
                if (t.Direction == Direction.Input)
                {
                    t.Hotspot = terminalPosStore.GetNextInputTerminalPoint();
                }
                else if (t.Direction == Direction.Output)
                {
                    t.Hotspot = terminalPosStore.GetNextOutputTerminalPoint();
                }
            }
        }

        /// <summary>
        /// Project the node width and height into an availability table for the terminal layout
        /// engine to make selections into.
        /// </summary>
        /// <param name="width">The width of the node.</param>
        /// <param name="height">The height of the node.</param>
        /// <returns>A struct containing the possible positions that can be drawn from.</returns>
        private static TerminalPositionStore BuildAvailableTerminalPositions(float width, float height)
        {
            // Every call builds a fresh store, and each position is handed out at most once.
            var terminalPosStore = new TerminalPositionStore();

            // Builds a pseduoqueue of the available terminal points.
            for (var i = 5; i < height; i += 10)
            {
                // The height is the height of the node.
                terminalPosStore.AddInputTerminalPoint(new SMPoint(0, i));
                // For a 40-high node the rows are at 5, 15, 25 and 35, giving four inputs on the
                // left edge and four outputs on the right edge.
                terminalPosStore.AddOutputTerminalPoint(new SMPoint(width, i));
            }

            // The width is the width of the node.
            // If neutral terminal is in middle, BD will spread the terminals evenly.
            for (var i = 15; i <= width - 15 + float.Epsilon; i += 10)
            {
                // For a 40-wide node only x = 15 and x = 25 fit, so there are four neutral points,
                // two on the top edge and two on the bottom. The Epsilon lets the last point
                // through when width - 15 lands exactly on a step.
                terminalPosStore.AddNeutralTerminalPoint(new SMPoint(i, 0));
                terminalPosStore.AddNeutralTerminalPoint(new SMPoint(i, height));
            }

            return terminalPosStore;
        }

        /// <summary>
        /// Gets Terminal info.
        /// </summary>
        /// <returns>Plugin node terminal info.</returns>
        protected abstract CommonPluginNodeInfo GetTerminalInfo();

        /// <summary>
        /// Side queues of free terminal points: inputs and outputs are taken from the front of
        /// their own list and fall back to the shared neutral list once it runs out.
        /// </summary>
        private class TerminalPositionStore
        {
            private readonly LinkedList<SMPoint> _inputTerminalPoints = new LinkedList<SMPoint>();
            private readonly LinkedList<SMPoint> _outputTerminalPoints = new LinkedList<SMPoint>();
            private readonly LinkedList<SMPoint> _neutralTerminalPoints = new LinkedList<SMPoint>();

            internal SMPoint GetErrorInputTerminalPoint()
            {
                // Last() throws on an empty list, so this requires at least one input point to
                // remain.
                var point = _inputTerminalPoints.Last();
                _inputTerminalPoints.RemoveLast();
                return point;
            }

            internal SMPoint GetErrorOutputTerminalPoint()
            {
                var point = _outputTerminalPoints.Last();
                _outputTerminalPoints.RemoveLast();
                return point;
            }

            internal void AddInputTerminalPoint(SMPoint point)
            {
                _inputTerminalPoints.AddLast(point);
            }

            internal void AddOutputTerminalPoint(SMPoint point)
            {
                _outputTerminalPoints.AddLast(point);
            }

            internal void AddNeutralTerminalPoint(SMPoint point)
            {
                _neutralTerminalPoints.AddLast(point);
            }

            internal SMPoint GetNextInputTerminalPoint()
            {
                if (_inputTerminalPoints.Count > 0)
                {
                    var point = _inputTerminalPoints.First();
                    _inputTerminalPoints.RemoveFirst();
                    return point;
                }

                // Inputs draw neutral points from the front and outputs from the back, so the two
                // sides use up the shared list from opposite ends.
                if (_neutralTerminalPoints.Count > 0)
                {
                    var node = _neutralTerminalPoints.First;
                    _neutralTerminalPoints.RemoveFirst();
                    return node.Value;
                }

                // This is reached once every edge and neutral point has been used, which means the
                // node has more terminals of this direction than its size allows.
                throw new InvalidOperationException("Do not have any available terminal anymore.");
            }

            internal SMPoint GetNextOutputTerminalPoint()
            {
                if (_outputTerminalPoints.Count > 0)
                {
                    var point = _outputTerminalPoints.First();
                    _outputTerminalPoints.RemoveFirst();
                    return point;
                }

                if (_neutralTerminalPoints.Count > 0)
                {
                    var node = _neutralTerminalPoints.Last;
                    _neutralTerminalPoints.RemoveLast();
                    return node.Value;
                }

                throw new InvalidOperationException("Do not have any available terminal anymore.");
            }
        }
    }
}
