using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Base of nodes that execute a control proxy method.
    /// </summary>
    public abstract class ControlProxyMethod :
        NationalInstruments.SourceModel.Node,
        IDfirBuilderNodeProvider
    {
        #region PropertySymbols
        /// <summary>
        /// Property for the NodeTerminals property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ControlProxyMethod>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
        #endregion

        #region RuntimeTypes
        /// <summary>
        /// Cached after the first read of ControlReferenceProxyType; the unset value marks that it
        /// has not been computed yet.
        /// </summary>
        private static ValriTor _controlReferenceProxyType;
        
        /// <summary>
        /// Gets the data type for the reference to a ControlProxy
        /// </summary>
        protected internal static ValriTor ControlReferenceProxyType
        {
            get
            {
                // The check and assignment are not locked, so two threads reading this at once may
                // each run the conversion; the last result wins.
                if (_controlReferenceProxyType.IsUnset())
                {
#pragma warning disable CS0618
                    _controlReferenceProxyType = typeof(ControlProxy).ConvertDotNetTypeToValriTorDeprecated(propertyTypeResolver: new ControlProxyPropertyTypeResolver());
#pragma warning restore CS0618
                }

                return _controlReferenceProxyType;
            }
        }
        #endregion

        #region NodeTerminals
        // The following properties help to access terminals by index.

        /// <summary>
        /// Gets the terminal accessing the reference in the method.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                // Terminal order is fixed by GetTerminalInfo: index 0 is reference in, 1 reference
                // out, 2 error in, 3 error out. These accessors throw if fewer terminals exist.
                return NodeTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Gets the terminal accessing the reference output in the method.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(1);
            }
        }

        /// <summary>
        /// Gets the terminal accessing the error in the method.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(2);
            }
        }

        /// <summary>
        /// Gets the terminal accessing the error output in the method.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(3);
            }
        }
        #endregion

        /// <summary>
        /// Builds the Dfir node for the current node
        /// </summary>
        /// <param name="terminalInfo">PluginNodeTerminalInfo containing the plugin node terminal information</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper used by the plugin for creation of Dfir node</param>
        /// <returns>The Dfir node that corresponds to the current node</returns>
        public abstract NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper);

        /// <summary>
        /// Called to initialize the state of the control proxy method.
        /// </summary>
        /// <param name="info">The information available at create time.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Terminals must be added before SetIconViewGeometry, which walks Terminals to assign
            // hotspots; with no terminals the geometry step only sets the size.
            foreach (var item in GetTerminalInfo().CreateSourceModelTerminals())
            {
                AddComponent(item);
            }

            SetIconViewGeometry();

            // Only files persisted at or below the cutoff version get the list view hotspot fixup;
            // newer files are assumed to have correct hotspots already.
            if (info.ForParse && info.ParsableVersionInformation != null)
            {
                var persistedVersion = info.ParsableVersionInformation.GetPersistedVersion(this.XmlElementName);

                var cutoffVersion = new Version(6, 2, 0, 49152);

                if (persistedVersion <= cutoffVersion)
                {
                    // The ordering makes the hotspot fixup run after the data type serializer
                    // fixup, so terminal types are resolved before the list view is rearranged.
                    info.FixupRegistrar.AddPostParseFixupOrder(DataTypeSerializer.DataTypeSerializerPostParseFixupName, "ListViewHotSpotPostParseFixup");
                    info.FixupRegistrar.RegisterPostParseFixup(
                        this,
                        (element, services) => ListViewTerminalHotSpotPostParseFixup(element, services),
                        "ListViewHotSpotPostParseFixup");
                }
            }
        }

        private static void ListViewTerminalHotSpotPostParseFixup(Element element, IElementServices services)
        {
            // The registration in Initialize passes only ControlProxyMethod instances here, so the
            // cast holds.
            var controlProxyMethod = (ControlProxyMethod)element;
            if (controlProxyMethod.Template == ViewElementTemplate.ListView)
            {
                // Don't trigger dirty flag when bounds changed
                var previousHeight = controlProxyMethod.Height;

                // ArrangeListView can change Height as a side effect; only the hotspot positions
                // are wanted from it.
                controlProxyMethod.ArrangeListView();

                // Reset bounds if they changed from reinitalizing the icon view geometry.
                if (previousHeight != controlProxyMethod.Height)
                {
                    // Because we have reset the bounds to the correct values, ideally we would not mark as
                    // dirty, and not pollute the fixup table that we use to determine when outside changes
                    // have happened.  However, because of a bug in the way we process single element
                    // constraints, we need to make sure to register these changes that happen outside the
                    // transaction.
                    controlProxyMethod.Height = previousHeight;
                }
            }
        }

        /// <summary>
        /// Called by EnsureView when updating elements with changed properties.
        /// </summary>
        /// <param name="hints">The hints used in fulfilling the view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout, while a bounds-only change just
            // realigns the outputs of the list view.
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
                // A user resizing the node can cause the hotspot for our error out to be
                // off by one.  We use the hint to force it back into alignment.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets the positions of all additional terminals (if any)
        /// </summary>
        protected virtual void SetIconViewGeometry()
        {
            // Size is reset to the custom size before positions are built, so any user resize is
            // discarded in icon view.
            Width = CustomWidth;
            Height = CustomHeight;

            var terminalPointStore = BuildAvailableTerminalPositions(Width, Height);

            // Hotspots are handed out in terminal order, so inputs take the left edge top-down and
            // outputs the right edge top-down. Terminals that are neither input nor output keep
            // their current hotspot.
            foreach (WireableTerminal terminal in Terminals)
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

        private static TerminalPositionStore BuildAvailableTerminalPositions(float width, float height)
        {
            var terminalPointStore = new TerminalPositionStore();
            // Edge points start at 5 and step by 10 while below the height; for a height of 40
            // that gives y = 5, 15, 25, 35, which is four points per side.
            for (var y = 5; y < height; y += 10)
            {
                terminalPointStore.AddInputTerminalPoint(new SMPoint(0, y));
            }

            for (var y = 5; y < height; y += 10)
            {
                terminalPointStore.AddOutputTerminalPoint(new SMPoint(width, y));
            }

            // Top and bottom points run from 15 to width - 15 in steps of 10. The epsilon keeps
            // the last point when width - 15 lands exactly on a step. For a width of 40 this gives
            // x = 15 and 25, each added twice, once for the top edge and once for the bottom.
            for (var x = 15; x <= width - 15f + float.Epsilon; x += 10)
            {
                terminalPointStore.AddNeutralTerminalPoint(new SMPoint(x, 0));
                terminalPointStore.AddNeutralTerminalPoint(new SMPoint(x, height));
            }

            return terminalPointStore;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _components ?? OwnerComponentCollection.EmptyComponents;
        private OwnerComponentCollection _components;
        
        /// <inheritdoc/>
        protected override IOwnerComponentCollection ComponentsForModify => 
            _components ?? (_components = new OwnerComponentCollection(this));

        #region Custom Geometry
        /// <summary>
        /// Hands out candidate hotspots once each. When an edge runs out, inputs fall back to the
        /// front of the top and bottom list and outputs to its back. An exception is thrown when no
        /// point of either kind remains.
        /// </summary>
        private sealed class TerminalPositionStore
        {
            private readonly LinkedList<SMPoint> _inputTerminalPoints = new LinkedList<SMPoint>();
            private readonly LinkedList<SMPoint> _outputTerminalPoints = new LinkedList<SMPoint>();
            private readonly LinkedList<SMPoint> _neutralTerminalPoints = new LinkedList<SMPoint>();

            /// <summary>
            /// Takes the lowest input point, removing it from the pool; throws if the input list is
            /// empty.
            /// </summary>
            internal SMPoint GetErrorInTerminalPoint()
            {
                var terminalPoint = _inputTerminalPoints.Last();
                _inputTerminalPoints.RemoveLast();
                return terminalPoint;
            }

            internal SMPoint GetErrorOutTerminalPoint()
            {
                var terminalPoint = _outputTerminalPoints.Last();
                _outputTerminalPoints.RemoveLast();
                return terminalPoint;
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
                    var terminalPoint = _inputTerminalPoints.First();
                    _inputTerminalPoints.RemoveFirst();
                    return terminalPoint;
                }

                if (_neutralTerminalPoints.Count > 0)
                {
                    var terminalPoint = _neutralTerminalPoints.First;
                    _neutralTerminalPoints.RemoveFirst();
                    return terminalPoint.Value;
                }

                throw new InvalidOperationException("Do not have any available terminal anymore.");
            }

            internal SMPoint GetNextOutputTerminalPoint()
            {
                if (_outputTerminalPoints.Count > 0)
                {
                    var terminalPoint = _outputTerminalPoints.First();
                    _outputTerminalPoints.RemoveFirst();
                    return terminalPoint;
                }

                if (_neutralTerminalPoints.Count > 0)
                {
                    // Outputs take from the end of the neutral list so they do not collide with
                    // the points inputs take from the front.
                    var terminalPoint = _neutralTerminalPoints.Last;
                    _neutralTerminalPoints.RemoveLast();
                    return terminalPoint.Value;
                }

                throw new InvalidOperationException("Do not have any available terminal anymore.");
            }
        }

        /// <summary>
        /// Gets a value indicating the custom width.
        /// </summary>
        protected virtual int CustomWidth => 40;

        /// <summary>
        /// Gets a value indicating the custom height.
        /// </summary>
        protected virtual int CustomHeight => 40;
        #endregion
        /// <summary>
        /// Gets the terminal information for the node.
        /// </summary>
        protected abstract IReadOnlyList<CommonPluginNodeTerminalInfo> GetTerminalInfo();
    }
}
