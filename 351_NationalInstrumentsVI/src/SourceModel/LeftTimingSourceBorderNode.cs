using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Model of a LeftTimingSourceBorderNode Border Node built-in element.
    /// This is not intended to be used directly from code.
    /// </summary>
    public class LeftTimingSourceBorderNode : TimedLoopBuiltIn, IMergeSource
    {
        /// <summary>
        /// Must match the name given to the parser factory attribute and to XmlElementName so saved
        /// files load back into this type.
        /// </summary>
        private const string ElementName = "LeftTimingSourceBorderNode";

        #region Property Symbols and Backing Fields

        /// <summary>The AlarmName property</summary>
        public static readonly PropertySymbol AlarmNamePropertySymbol = ExposeStaticProperty<LeftTimingSourceBorderNode>(
            "AlarmName", obj => obj.AlarmName, (obj, value) => obj.AlarmName = (string)value, PropertySerializers.StringSerializer);
                
        /// <summary>The DefaultTimingSourceName property</summary>
        public static readonly PropertySymbol DefaultTimingSourceNamePropertySymbol = ExposeStaticProperty<LeftTimingSourceBorderNode>(
            "DefaultTimingSourceName", obj => obj.DefaultTimingSourceName, (obj, value) => obj.DefaultTimingSourceName = (string)value, PropertySerializers.StringSerializer);
                
        /// <summary>The DefaultTimingSourceType property</summary>
        public static readonly PropertySymbol DefaultTimingSourceTypePropertySymbol = ExposeStaticProperty<LeftTimingSourceBorderNode>(
            "DefaultTimingSourceType", obj => obj.DefaultTimingSourceType, (obj, value) => obj.DefaultTimingSourceType = (string)value, PropertySerializers.StringSerializer);

        private string _alarmName;
        private string _defaultTimingSourceName;
        private string _defaultTimingSourceType;
                
        #pragma warning disable 1591
        
        /// <summary>
        /// Gets/Sets the AlarmName property
        /// </summary>
        public string AlarmName
        {
            get => _alarmName;
            set
            {
                if (_alarmName != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "AlarmName", _alarmName, value, (name, _) => _alarmName = name, TransactionHints.Semantic);
                    _alarmName = value;
                }
            }
        }
                
        /// <summary>
        /// Gets/Sets the DefaultTimingSourceName property
        /// </summary>
        public string DefaultTimingSourceName
        {
            get => _defaultTimingSourceName;
            set
            {
                // Skipping equal values keeps no-op assignments out of the undo history.
                if (_defaultTimingSourceName != value)
                {
                    // The transaction item captures the old and new value so undo and redo can
                    // restore the field directly without going back through this setter.
                    TransactionRecruiter.EnlistPropertyItem(this, "DefaultTimingSourceName", _defaultTimingSourceName, value, (name, _) => _defaultTimingSourceName = name, TransactionHints.Semantic);
                    _defaultTimingSourceName = value;
                }
            }
        }
                
        /// <summary>
        /// Gets/Sets the DefaultTimingSourceType property
        /// </summary>
        public string DefaultTimingSourceType
        {
            get => _defaultTimingSourceType;
            set
            {
                if (_defaultTimingSourceType != value)
                {
                    // Same pattern as the name setter: enlist the old and new value for undo
                    // before storing the new one.
                    TransactionRecruiter.EnlistPropertyItem(this, "DefaultTimingSourceType", _defaultTimingSourceType, value, (type, _) => _defaultTimingSourceType = type, TransactionHints.Semantic);
                    _defaultTimingSourceType = value;
                }
            }
        }
        #pragma warning restore 1591

        #endregion

        #region Constructor and creation methods

        /// <summary>
        /// Factory method used by the XML deserializer
        /// </summary>
        /// <param name="elementCreateInfo">The create info for this element.</param>
        /// <returns>The deserialized element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static LeftTimingSourceBorderNode Create(IElementCreateInfo elementCreateInfo)
        {
            var newLeftBorderNode = new LeftTimingSourceBorderNode();
            newLeftBorderNode.Initialize(elementCreateInfo);
            return newLeftBorderNode;
        }

        /// <summary>
        /// Base constructor that each user instantiatable class will call
        /// </summary>
        protected LeftTimingSourceBorderNode()
            : base(NationalInstruments.Dfir.TimingSourceTerminals.LeftBorderNodeTerminalInfo)
        {
            // Left docking places this node on the loop's left border.
            Docking = BorderNodeDocking.Left;
        }
        #endregion

        #region Border Node Behavior
        /// <summary>
        /// Ensures the directional view properties for an element and
        /// keeps the top of the matching right border node aligned.
        /// </summary>
        public override void EnsureViewDirectional(
            EnsureViewHints hints,
            RectDifference oldBoundsMinusNewBounds)
        {
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            // Keeps the right timing source border node level with this one after any bounds
            // change, so the pair stays aligned on the loop.
            SetMatchedTops(TimedLoop.RightTimingSourceBorderNode);
        }        
        #endregion  
        /// <summary>
        /// Gets the XName for XmlElement associated with this object.
        /// </summary>        
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");

        internal static readonly string DefaultDefaultTimingSourceName = NationalInstruments.Dfir.TimedLoopEnums.TimingSource1kHzName;
        /// <summary>
        /// Default type paired with the default 1 kHz timing source name below.
        /// </summary>
        internal static readonly string DefaultDefaultTimingSourceType = "1";

        /// <summary>
        /// When parsing, saved property values are not applied yet, so defaults must wait for a
        /// post-parse fixup; otherwise they would be set before the stored AlarmName is read and
        /// the check would see it empty.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(
                    this,
                    (element, services) => InitializeTimingSourceProperties());
            }
            else
            {
                InitializeTimingSourceProperties();
            }
        }

        /// <summary>
        /// An empty or null AlarmName marks a node that has never been initialized; a loaded node
        /// with a stored name keeps its saved timing source values.
        /// </summary>
        private void InitializeTimingSourceProperties()
        {
            if (String.IsNullOrEmpty(AlarmName))
            {
                SetUniqueAlarmName();
                // Defaults are applied only together with a fresh alarm name, so a node that
                // already has a name is never reset to the 1 kHz source.
                SetTimingSourceDefaults();
            }
        }

        private void SetUniqueAlarmName()
        {
            // A new GUID keeps alarm names distinct between nodes; the "L" prefix marks the name
            // as coming from a left node.
            AlarmName = String.Format(CultureInfo.CurrentCulture, "L{0}", Guid.NewGuid());
        }

        private void SetTimingSourceDefaults()
        {
            DefaultTimingSourceName = DefaultDefaultTimingSourceName;
            DefaultTimingSourceType = DefaultDefaultTimingSourceType;
        }

        #region IElementVisitor Members
        /// <summary>
        /// Accepts the visitor specified
        /// </summary>
        /// <param name="visitor">Visitor instance</param>        
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitLeftTimingSourceBorderNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region IMergeSource Members

        /// <summary>
        /// Items to add to the selections, before the actual merge is done.
        /// </summary>
        public IEnumerable<Element> ItemsToAddToSelection { get; private set; }
 
        /// <summary>
        /// Gets the items to add to the given builder.
        /// </summary>
        public IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            // This node contributes no extra elements to a merge.
            return Enumerable.Empty<MergeElement>();
        }

        /// <summary>
        /// Additional fused properties to add to the builder, if any.
        /// </summary>
        public void AddFusedParameters(MergeScriptBuilder builder)
        {
        }
        
        /// <summary>
        /// Process the item.
        /// </summary>
        public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            // Refresh the unique alarm name for the left node
            SetUniqueAlarmName();
        }
        #endregion
    }    
}
