using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.DataComms.VI.SourceModel
{
    /// <summary>
    /// Represents a Tag Read property node on a diagram.
    /// </summary>
    public class TagRead : TagBase, IDfirSourceModelReflector
    {
        /// <summary>
        /// The element name and the namespace must match between the factory attribute and
        /// XmlElementName, so a saved node parses back to this type.
        /// </summary>
        internal const string ElementName = "TagRead";

        /// <summary>
        /// Factory method used to create the source model.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        [XmlParserFactoryMethodAttribute(TagRead.ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TagRead Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new TagRead();
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo info)
        {
            // Here the fixed terminals are added before base.Init, while TagWaitForState and
            // TagWrite add theirs after it. Moving this call changes which components exist while
            // the base Init runs. The Add order also sets the order of Components.
            _components.Add(_refInTerminal);
            _components.Add(_dataInTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_dataTerminal);
            _components.Add(_timestampTerminal);
            _components.Add(_errorOutTerminal);

            base.Init(info);
        }

        #region fields

        /// <summary>
        /// Filled by Init, not the constructor. Its contents are what Components returns, and
        /// ReflectDfirToSourceModel inserts into and removes from it.
        /// </summary>
        private readonly OwnerComponentCollection _components;
        readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, TagBaseNode.TagReferenceDataType, TagBaseNode.ReferenceInTerminalName);
        readonly NodeTerminal _dataInTerminal = new NodeTerminal(Direction.Input, TagBaseNode.ElementDataType, "data in");
        readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, TagBaseNode.TagReferenceDataType, TagBaseNode.ReferenceOutTerminalName);
        readonly NodeTerminal _dataTerminal = new NodeTerminal(Direction.Output, TagBaseNode.ElementDataType, "Data");
        readonly NodeTerminal _timestampTerminal = new NodeTerminal(Direction.Output, PFTypes.Timestamp, "Timestamp");
        readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// This exposes the fixed terminal set of TagRead, saved through the connected
        /// fixed-reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TagRead>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Protected so TagReadWithState can derive from it. Instances come from Create, which runs
        /// Init right after construction.
        /// </summary>
        protected TagRead()
        {
            // The collection must exist before Init runs, because Init adds the terminals to it.
            _components = new OwnerComponentCollection(this);
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(TagRead.ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <inheritdoc />
        public NodeTerminal RefInTerminal
        {
            get
            {
                return _refInTerminal;
            }
        }

        /// <inheritdoc />
        public NodeTerminal RefOutTerminal
        {
            get
            {
                return _refOutTerminal;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // Size of terminal + size of name label
            Bounds = new SMRect(Left, Top, 40f, 40f);

            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _dataInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            // Input row 2 is left empty so error in stays on row 3, the same row every node in
            // this file uses for its error terminals.
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            // Output hotspots sit at x = 40f, the right edge of the 40-wide bounds set above. If
            // the width changes, this offset has to change with it.
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 0);
            _dataTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 1);
            _timestampTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 2);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 3);
        }

        /// <summary>
        /// Called by the compiler to generate the corresponding Dataflow Internal Representation (Dfir) object
        /// in order to compile the VI. Builds a Dfir node to represent this generic VI node during execution.
        /// </summary>
        /// <param name="terminalInfo">Terminal block indexes for all the nodes wired to this node.</param>
        /// <param name="helper">The helper implements callback functionalities to provide DFIR building support.</param>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The read node is built from the wiring info and the dependencies of the current
            // build spec.
            return new Dfir.TagReadNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Reflect from Dfir to the source model so the source model matches the Dfir as appropriate.
        /// </summary>
        /// <param name="dfirNode">The Dfir node of this SourceModel element.</param>
        public void ReflectDfirToSourceModel(NationalInstruments.Dfir.Node dfirNode)
        {
            var tagReadNode = dfirNode as Dfir.TagReadNode;
            // Terminals are matched by reference name, so "Timestamp" here must stay equal to the
            // name given to _timestampTerminal.
            var timestampTerminalExists = this.Components.Any(term => term.ReferenceName == "Timestamp");

            // Only a TagReadNode can change the terminals; null or any other Dfir node leaves the
            // model untouched. Each branch runs only on a mismatch, so repeating the call with the
            // same node changes nothing.
            if (tagReadNode != null && tagReadNode.HasTimestamp && !timestampTerminalExists)
            {
                //Node has a Timestamp terminal, it just doesn't display in the model - insert the Timestamp terminal.
                InsertComponent(0, _timestampTerminal);
            }
            else if (tagReadNode != null && !tagReadNode.HasTimestamp && timestampTerminalExists)
            {
                //Node does not have a Timestamp terminal, but the model contains one - remove the Timestamp terminal.
                RemoveComponent(_timestampTerminal);
            }
        }
    }

    /// <summary>
    /// Represents a VI source model variant of the Tag Read property node on a diagram that also provides the state that was read.
    /// </summary>
    public class TagReadWithState : TagRead
    {
        /// <summary>
        /// new hides TagRead.ElementName inside this class. XmlElementName is overridden as well,
        /// so saves use this name instead of the base one.
        /// </summary>
        internal new const string ElementName = "TagReadWithState";

        /// <summary>
        /// Factory method used to create the source model.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        [XmlParserFactoryMethodAttribute(TagReadWithState.ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TagReadWithState Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new TagReadWithState();
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo info)
        {
            // The State output is added before TagRead.Init, so it is already present when TagRead
            // adds its fixed terminals and calls TagBase.Init.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.UInt16, "State"));
            base.Init(info);
        }

        /// <summary>
        /// Private, so the only way to get an instance is Create, which always calls Init.
        /// </summary>
        private TagReadWithState() { }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(TagReadWithState.ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // The base call must come first. It sets the 40 by 40 bounds and every fixed hotspot,
            // and this override then moves only the State terminal.
            base.SetIconViewGeometry();

            // Override the state position setting for the terminal
            var stateSourceModelTerminal = Terminals.First(t => t.ReferenceName == "State");
            // First throws InvalidOperationException when no terminal is named "State", so Init
            // must have added it before layout runs. The name here must match the one used in
            // Init. The bottom hotspot at index 2 with 40f lines up with the 40-unit size of the
            // base bounds.
            stateSourceModelTerminal.Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 2, 40f);
        }
    }

    /// <summary>
    /// Represents a Tag Wait for State property node on a diagram.
    /// </summary>
    public class TagWaitForState : TagBase
    {
        private const string ElementName = "TagWaitForState";


        /// <summary>
        /// Factory method used to create the source model.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        [XmlParserFactoryMethodAttribute(TagWaitForState.ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TagWaitForState Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new TagWaitForState();
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo info)
        {
            // Here base.Init runs before any terminal is added, which is the reverse of TagRead.
            base.Init(info);
            _components.Add(_refInTerminal);
            _components.Add(_stateTerminal);
            _components.Add(_timeoutTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_stateOutTerminal);
            _components.Add(_timedOutTerminal);
            _components.Add(_errorOutTerminal);
        }

        #region fields

        private readonly OwnerComponentCollection _components;
        /// <summary>
        /// Both reference terminals use the generic tag reference type, unlike TagRead and
        /// TagWrite, which use TagReferenceDataType.
        /// </summary>
        readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, TagBaseNode.TagReferenceGenericDataType, TagBaseNode.ReferenceInTerminalName);
        readonly NodeTerminal _stateTerminal = new NodeTerminal(Direction.Input, PFTypes.UInt16, "State");
        readonly NodeTerminal _timeoutTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "Timeout");
        readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, TagBaseNode.TagReferenceGenericDataType, TagBaseNode.ReferenceOutTerminalName);
        readonly NodeTerminal _stateOutTerminal = new NodeTerminal(Direction.Output, PFTypes.UInt16, "State Out");
        readonly NodeTerminal _timedOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Boolean, "Timed out");
        readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// This exposes the fixed terminal set of TagWaitForState for saving and loading.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TagWaitForState>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Private, so instances come only from Create. The collection must exist before Init adds
        /// the terminals.
        /// </summary>
        private TagWaitForState()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(TagWaitForState.ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <inheritdoc />
        public NodeTerminal RefInTerminal
        {
            get
            {
                return _refInTerminal;
            }
        }

        /// <inheritdoc />
        public NodeTerminal RefOutTerminal
        {
            get
            {
                return _refOutTerminal;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }

        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The terminal is compared by reference with the field, so only this exact instance
            // gets the default. The value is boxed as an int to match the Int32 type of Timeout.
            // Every other terminal falls back to the base default.
            if (terminal == _timeoutTerminal)
                return 10000;

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // Size of terminal + size of name label
            Bounds = new SMRect(Left, Top, 40f, 40f);

            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            // Inputs fill rows 0 to 3 in the same order they are added in Init, with error in last
            // on row 3.
            _stateTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _timeoutTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 0);
            // Outputs mirror the inputs row by row, with error out on row 3 at the right edge of
            // the bounds.
            _stateOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 1);
            _timedOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 2);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 3);
        }

        /// <summary>
        /// Called by the compiler to generate the corresponding Dataflow Internal Representation (Dfir) object
        /// in order to compile the VI. Builds a Dfir node to represent this generic VI node during execution.
        /// </summary>
        /// <param name="terminalInfo">Terminal block indexes for all the nodes wired to this node.</param>
        /// <param name="helper">The helper implements callback functionalities to provide DFIR building support.</param>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The wait node is built from the wiring info and the dependencies of the current
            // build spec.
            return new Dfir.TagWaitForStateNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }
    }

    /// <summary>
    /// Represents a Tag Write property node on a diagram.
    /// </summary>
    public class TagWrite : TagBase, IDfirSourceModelReflector
    {
        internal const string ElementName = "TagWrite";


        /// <summary>
        /// Factory method used to create the source model.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        [XmlParserFactoryMethodAttribute(TagWrite.ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TagWrite Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new TagWrite();
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            _components.Add(_refInTerminal);
            _components.Add(_dataTerminal);
            _components.Add(_timestampTerminal);
            _components.Add(_errorInTerminal);
            _components.Add(_refOutTerminal);
            _components.Add(_errorOutTerminal);
        }

        #region fields

        private readonly OwnerComponentCollection _components;
        readonly NodeTerminal _refInTerminal = new NodeTerminal(Direction.Input, TagBaseNode.TagReferenceDataType, TagBaseNode.ReferenceInTerminalName);
        readonly NodeTerminal _dataTerminal = new NodeTerminal(Direction.Input, TagBaseNode.ElementDataType, "Data");
        readonly NodeTerminal _timestampTerminal = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "Timestamp");
        readonly NodeTerminal _errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, DataCommsBaseNode.ErrorInTermName);
        readonly NodeTerminal _refOutTerminal = new NodeTerminal(Direction.Output, TagBaseNode.TagReferenceDataType, TagBaseNode.ReferenceOutTerminalName);
        readonly NodeTerminal _errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, DataCommsBaseNode.ErrorOutTermName);

        /// <summary>
        /// This exposes the fixed terminal set of TagWrite for saving and loading.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = NationalInstruments.SourceModel.Node.ExposeFixedNodeTerminalsProperty<TagWrite>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Protected so TagWriteWithState can derive from it. The collection is created here
        /// because Init fills it.
        /// </summary>
        protected TagWrite()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(TagWrite.ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <inheritdoc />
        public NodeTerminal RefInTerminal
        {
            get
            {
                return _refInTerminal;
            }
        }

        /// <inheritdoc />
        public NodeTerminal RefOutTerminal
        {
            get
            {
                return _refOutTerminal;
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _components;
            }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // Size of terminal + size of name label
            Bounds = new SMRect(Left, Top, 40f, 40f);

            _refInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            // Data and Timestamp take input rows 1 and 2, so error in stays on row 3.
            _dataTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);
            _timestampTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
            _refOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 0);
            // Output rows 1 and 2 are left empty so error out stays on row 3, matching the other
            // nodes.
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, 40f, 3);
        }

        /// <summary>
        /// Called by the compiler to generate the corresponding Dataflow Internal Representation (Dfir) object
        /// in order to compile the VI. Builds a Dfir node to represent this generic VI node during execution.
        /// </summary>
        /// <param name="terminalInfo">Terminal block indexes for all the nodes wired to this node.</param>
        /// <param name="helper">The helper implements callback functionalities to provide DFIR building support.</param>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The write node is built from the wiring info and the dependencies of the current
            // build spec.
            return new Dfir.TagWriteNode(null, terminalInfo, CreateDependencies(helper.BuildSpec));
        }

        /// <summary>
        /// Reflect from Dfir to the source model so the source model matches the Dfir as appropriate.
        /// </summary>
        /// <param name="dfirNode">The Dfir node of this SourceModel element.</param>
        public void ReflectDfirToSourceModel(NationalInstruments.Dfir.Node dfirNode)
        {
            var tnode = dfirNode as Dfir.TagWriteNode;
            // The match is by reference name, so "Timestamp" must stay equal to the name given to
            // _timestampTerminal, whatever the local is called.
            var stateTerminalExists = this.Components.Any(term => term.ReferenceName == "Timestamp");

            // Only a TagWriteNode can change the terminals; null or any other Dfir node leaves the
            // model as it is. Each branch acts only on a mismatch, so a repeated call is a no-op.
            if (tnode != null && tnode.HasTimestamp && !stateTerminalExists)
            {
                //Node has a Timestamp terminal, it just doesn't display in the model - insert the Timestamp terminal.
                InsertComponent(0, _timestampTerminal);
            }
            else if (tnode != null && !tnode.HasTimestamp && stateTerminalExists)
            {
                //Node does not have a Timestamp terminal, but the model contains one - remove the Timestamp terminal.
                RemoveComponent(_timestampTerminal);
            }
        }
    }

    /// <summary>
    /// Represents a Tag Write property node on a diagram that provides state.
    /// </summary>
    public class TagWriteWithState : TagWrite
    {
        /// <summary>
        /// new hides TagWrite.ElementName here. XmlElementName is overridden as well, so this
        /// variant saves and loads under its own element.
        /// </summary>
        internal new const string ElementName = "TagWriteWithState";

        /// <summary>
        /// Factory method used to create the source model.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        [XmlParserFactoryMethodAttribute(TagWriteWithState.ElementName, "http://www.ni.com/LabVIEW.DataComms")]
        public static TagWriteWithState Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new TagWriteWithState();
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo info)
        {
            // The State output is added before TagWrite.Init, so it is present when TagBase.Init
            // runs and before the fixed terminals are added after it.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.UInt16, "State"));
            base.Init(info);
        }

        private TagWriteWithState() { }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(TagWriteWithState.ElementName, "http://www.ni.com/LabVIEW.DataComms");
            }
        }

        /// <inheritdoc/>
        protected override void SetIconViewGeometry()
        {
            // The base call must come first. It sets the bounds and the TagWrite hotspots, and
            // this override then places only the State terminal.
            base.SetIconViewGeometry(); 

            // Override the state position setting for the terminal
            var stateSourceModelTerminal = Terminals.First(t => t.ReferenceName == "State");
            // First throws InvalidOperationException when no terminal is named "State", so the
            // name must match the one added in Init. State goes on the bottom edge because
            // TagWrite leaves only output rows 1 and 2 free and this places it elsewhere.
            stateSourceModelTerminal.Hotspot = 
                TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 2, 40f);
        }
    }
}
