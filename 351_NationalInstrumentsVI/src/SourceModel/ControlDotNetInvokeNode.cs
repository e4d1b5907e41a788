/*
 * Provides an abstract diagram node whose terminals come from the terminal info each subclass
 * supplies, placed on a square icon. Init adds those terminals as components in order and then
 * places them. The icon layout fills a TerminalPositionStore with candidate points: inputs go down
 * the left edge, outputs go down the right edge, and points on the top and bottom edges are used
 * once a side runs out. The component collection is created only when it is first modified, and
 * ControlReferenceProxyType is converted once and kept in a static field.
 */
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.MocCommon.SourceModel;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    public abstract class ControlDotNetInvokeNode : NationalInstruments.SourceModel.Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Starts unset and is filled by the first read of ControlReferenceProxyType; it is static,
        /// so all instances share it.
        /// </summary>
        private static ValriTor _controlReferenceProxyType;
        private OwnerComponentCollection _components;

        public abstract NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper);
        protected abstract CommonPluginNodeInfo GetTerminalInfo();
        internal static ValriTor ControlReferenceProxyType
        {
            get
            {
                // The conversion runs only while the cached value is unset, so later reads return
                // the stored type.
                if (ValriTorExtensions.IsUnset(_controlReferenceProxyType))
                {
                    _controlReferenceProxyType = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(
                        typeof(ControlProxy),
                        null,
                        new ControlProxyPropertyTypeResolver() as IDiagramTypeIdResolver);
                }
                return _controlReferenceProxyType;
            }
        }

        /// <summary>
        /// These accessors depend on the order in which Init added the terminals, and ElementAt
        /// throws if fewer than four exist.
        /// </summary>
        public NodeTerminal ReferenceInTerminal => NodeTerminals.ElementAt(0);
        public NodeTerminal ReferenceOutTerminal => NodeTerminals.ElementAt(1);
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(2);
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(3);

        public override IEnumerable<Element> Components
        {
            // Until something is added, reads get the shared empty collection, so a node with no
            // components allocates nothing.
            get { return _components ?? OwnerComponentCollection.EmptyComponents; }
        }

        protected override IOwnerComponentCollection ComponentsForModify
        {
            get
            {
                // The owner collection is created on the first modification, such as an
                // AddComponent call from Init.
                if (_components == null)
                {
                    _components = new OwnerComponentCollection(this);
                }
                return _components;
            }
        }

        /// <summary>
        /// The 40 by 40 default gives four input and four output slots. A subclass that overrides
        /// these sizes changes how many slots exist.
        /// </summary>
        protected virtual int CustomWidth => 40;

        protected virtual int CustomHeight => 40;
        protected ControlDotNetInvokeNode()
        {
        }

        /// <summary>
        /// Terminals are added after base.Init and in the order GetTerminalInfo creates them, which
        /// fixes the indexes the accessors use. Geometry can only be set once the terminals exist.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            foreach (NodeTerminal terminal in GetTerminalInfo().CreateSourceModelTerminals())
            {
                AddComponent(terminal);
            }

            SetIconViewGeometry();
        }

        /// <summary>
        /// A template change re-lays the whole node as an icon or a list, while a bounds change
        /// only rearranges the list view outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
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
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Walks Terminals in order. Each input takes the next free left-edge point from the top
        /// down, and each output takes the next right-edge point; terminals with any other
        /// direction keep their hotspot. On 40 by 40, inputs land at y = 5, 15, 25 and 35.
        /// </summary>
        protected virtual void SetIconViewGeometry()
        {
            Width = CustomWidth;
            Height = CustomHeight;

            TerminalPositionStore terminalPointStore = BuildAvailableTerminalPositions(Width, Height);
            foreach (var terminal in Terminals)
            {
                if (terminal.Direction == Direction.Input)
                {
                    terminal.Hotspot = terminalPointStore.GetNextInputTerminalPoint();
                }
                else if (terminal.Direction == Direction.Output)
                {
                    terminal.Hotspot = terminalPointStore.GetNextOutputTerminalPoint();
                }
            }
        }

        /// <summary>
        /// For a 40 by 40 box, both side loops give y = 5, 15, 25 and 35. The edge loop gives x =
        /// 15 and 25, which adds (15,0), (15,40), (25,0) and (25,40) in that order; the epsilon
        /// keeps x = width - 15 inside the inclusive bound.
        /// </summary>
        private static TerminalPositionStore BuildAvailableTerminalPositions(float width, float height)
        {
            var positionsToReturn = new TerminalPositionStore();
            for (int y = 5; y < height; y += 10)
            {
                positionsToReturn.AddInputTerminalPoint(new SMPoint(0, y));
            }

            for (int y = 5; y < height; y += 10)
            {
                positionsToReturn.AddOutputTerminalPoint(new SMPoint(width, y));
            }

            for (int x = 15; x <= width - 15 + float.Epsilon; x += 10)
            {
                positionsToReturn.AddNeutralTerminalPoint(new SMPoint(x, 0));
                positionsToReturn.AddNeutralTerminalPoint(new SMPoint(x, height));
            }

            return positionsToReturn;
        }

        /// <summary>
        /// Keeps three ordered lists of candidate points, and each Get removes the point it returns
        /// so no two terminals receive the same hotspot.
        /// </summary>
        private class TerminalPositionStore
        {
            private readonly LinkedList<SMPoint> _inputTerminalPoints = new LinkedList<SMPoint>();
            private readonly LinkedList<SMPoint> _outputTerminalPoints = new LinkedList<SMPoint>();
            private readonly LinkedList<SMPoint> _neutralTerminalPoints = new LinkedList<SMPoint>();

            /// <summary>
            /// Takes the bottom-most remaining input point, the last one added, instead of the top
            /// one.
            /// </summary>
            internal SMPoint GetErrorInputTerminalPoint()
            {
                var pointToReturn = _inputTerminalPoints.Last();
                _inputTerminalPoints.RemoveLast();
                return pointToReturn;
            }

            internal SMPoint GetErrorOutputTerminalPoint()
            {
                var pointToReturn = _outputTerminalPoints.Last();
                _outputTerminalPoints.RemoveLast();
                return pointToReturn;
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

            /// <summary>
            /// Once the left edge is used up, inputs take edge points from the front, which is
            /// (15,0) for a 40 by 40 box. When both lists are empty it throws.
            /// </summary>
            internal SMPoint GetNextInputTerminalPoint()
            {
                if (_inputTerminalPoints.Count > 0)
                {
                    var pointToReturn = _inputTerminalPoints.First();
                    _inputTerminalPoints.RemoveFirst();
                    return pointToReturn;
                }
                else if (_neutralTerminalPoints.Count > 0)
                {
                    var pointToReturn = _neutralTerminalPoints.First;
                    _neutralTerminalPoints.RemoveFirst();
                    return pointToReturn.Value;
                }

                throw new InvalidOperationException("Do not have any available terminal anymore.");
            }

            /// <summary>
            /// Outputs take edge points from the back, (25,40) for a 40 by 40 box, so inputs and
            /// outputs use the shared edge list from opposite ends.
            /// </summary>
            internal SMPoint GetNextOutputTerminalPoint()
            {
                if (_outputTerminalPoints.Count > 0)
                {
                    var pointToReturn = _outputTerminalPoints.First();
                    _outputTerminalPoints.RemoveFirst();
                    return pointToReturn;
                }
                else if (_neutralTerminalPoints.Count > 0)
                {
                    var pointToReturn = _neutralTerminalPoints.Last;
                    _neutralTerminalPoints.RemoveLast();
                    return pointToReturn.Value;
                }

                throw new InvalidOperationException("Do not have any available terminal anymore.");
            }
        }
    }
}
