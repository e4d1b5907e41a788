using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Collections.Generic;
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
/// Class LeftTimingSourceBorderNode.
/// </summary>
public class LeftTimingSourceBorderNode : TimedLoopBuiltIn, IMergeSource
{
    /// <summary>
    /// Name of this Element in XML.
    /// </summary>
    private const string ElementName = "LeftTimingSourceBorderNode";

    /// <summary>
    /// These values are given to a node that has no alarm name yet, either when it is newly created
    /// or when it is loaded without one.
    /// </summary>
    internal static readonly string DefaultDefaultTimingSourceName = TimedLoopEnums.TimingSource1kHzName;
    /// <summary>
    /// The type is kept as a string, so it is persisted through the string serializer like the
    /// other two properties.
    /// </summary>
    internal static readonly string DefaultDefaultTimingSourceType = "1";

    /// <summary>
    /// NationalInstruments.DynamicProperties.PropertySymbol associated with the AlarmName property
    /// </summary>
    public static readonly NationalInstruments.DynamicProperties.PropertySymbol AlarmNamePropertySymbol = NationalInstruments.SourceModel.Element.ExposeStaticProperty<LeftTimingSourceBorderNode>(
        "AlarmName",
        (LeftTimingSourceBorderNode obj) => obj.AlarmName,
        (LeftTimingSourceBorderNode obj, Object value) => obj.AlarmName = (string)value,
        NationalInstruments.SourceModel.Persistence.PropertySerializers.StringSerializer);

    /// <summary>
    /// NationalInstruments.DynamicProperties.PropertySymbol associated with the DefaultTimingSourceName property
    /// </summary>
    public static readonly NationalInstruments.DynamicProperties.PropertySymbol DefaultTimingSourceNamePropertySymbol = NationalInstruments.SourceModel.Element.ExposeStaticProperty<LeftTimingSourceBorderNode>(
        "DefaultTimingSourceName",
        (LeftTimingSourceBorderNode obj) => obj.DefaultTimingSourceName,
        (LeftTimingSourceBorderNode obj, Object value) => obj.DefaultTimingSourceName = (string)value,
        NationalInstruments.SourceModel.Persistence.PropertySerializers.StringSerializer);

    /// <summary>
    /// NationalInstruments.DynamicProperties.PropertySymbol associated with the DefaultTimingSourceType property
    /// </summary>
    public static readonly NationalInstruments.DynamicProperties.PropertySymbol DefaultTimingSourceTypePropertySymbol = NationalInstruments.SourceModel.Element.ExposeStaticProperty<LeftTimingSourceBorderNode>(
        "DefaultTimingSourceType",
        (LeftTimingSourceBorderNode obj) => obj.DefaultTimingSourceType,
        (LeftTimingSourceBorderNode obj, Object value) => obj.DefaultTimingSourceType = (string)value,
        NationalInstruments.SourceModel.Persistence.PropertySerializers.StringSerializer);

    private string _defaultTimingSourceName;
    private string _defaultTimingSourceType;

    /// <summary>
    /// Gets or sets AlarmName.
    /// </summary>
    public string AlarmName
    {
        // Unlike the two default timing source properties, this property is not enlisted with the
        // transaction recruiter, so changing it is not undoable.
        get;
        set;
    }

    /// <summary>
    /// Gets or sets DefaultTimingSourceName.
    /// </summary>
    public string DefaultTimingSourceName
    {
        get
        {
            return _defaultTimingSourceName;
        }
        set
        {
            // Assigning an equal value records no undo item.
            if (_defaultTimingSourceName != value)
            {
                // The undo item is enlisted before the field changes, so it captures the old
                // value. On undo or redo the callback writes the field directly and does not
                // enlist again.
                TransactionRecruiter.EnlistPropertyItem(this, "DefaultTimingSourceName", _defaultTimingSourceName,
                    value, (string name, TransactionItemCallbackReason _) => _defaultTimingSourceName = name,
                    TransactionHints.Semantic);

                _defaultTimingSourceName = value;
            }
        }
    }

    /// <summary>
    /// Gets or sets DefaultTimingSourceType.
    /// </summary>
    public string DefaultTimingSourceType
    {
        get
        {
            return _defaultTimingSourceType;
        }
        set
        {
            // Assigning an equal value records no undo item.
            if (_defaultTimingSourceType != value)
            {
                // This follows the same undo pattern as DefaultTimingSourceName. The old value is
                // captured before the field is overwritten.
                TransactionRecruiter.EnlistPropertyItem(this, "DefaultTimingSourceType", _defaultTimingSourceType,
                    value, (string type, TransactionItemCallbackReason _) => _defaultTimingSourceType = type,
                    TransactionHints.Semantic);

                _defaultTimingSourceType = value;
            }
        }
    }

    /// <summary>
    /// Adjusts my position and size when my parent is adjusted.
    /// </summary>
    /// <param name="hints">The EnsureView hints for this element, which are provided by the object responsible for changing it.</param>
    /// <param name="oldBoundsMinusNewBounds"></param>
    public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
    {
        base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);

        // The right-hand timing source node is kept level with this node after each resize.
        SetMatchedTops(TimedLoop.RightTimingSourceBorderNode);
    }

    /// <summary>
    /// XML element name.
    /// </summary>
    public override XName XmlElementName
    {
        get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
    }

    /// <summary>
    /// Initializes this element and sets up its timing source properties, after parsing when loaded from XML.
    /// </summary>
    protected override void Init(IElementCreateInfo info)
    {
        base.Init(info);

        // During parsing, the properties read from XML are not yet assigned. Defaulting is
        // therefore deferred to a post-parse fixup; otherwise every loaded node would look unnamed
        // and would receive a new alarm.
        if (info.ForParse)
            info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => InitTimingSourceProperties());
        else
            InitTimingSourceProperties();
    }

    private void InitTimingSourceProperties()
    {
        // A node that already has an alarm name keeps both its name and its saved timing source
        // defaults. Only an unnamed node, whether null or empty, gets both the name and the
        // defaults.
        if (string.IsNullOrEmpty(AlarmName))
        {
            SetUniqueAlarmName();
            SetTimingSourceDefaults();
        }
    }

    /// <summary>
    /// Every call replaces any existing name. Each call gives a new value, such as "L" followed by
    /// a freshly generated GUID in its default hyphenated form.
    /// </summary>
    private void SetUniqueAlarmName()
    {
        // Default alarm names of L{guid digits}
        AlarmName = string.Format(CultureInfo.CurrentCulture, "L{0}", Guid.NewGuid());
    }

    private void SetTimingSourceDefaults()
    {
        // These assignments go through the undoable setters, so they are recorded with the current
        // transaction.
        DefaultTimingSourceName = DefaultDefaultTimingSourceName;
        DefaultTimingSourceType = DefaultDefaultTimingSourceType;
    }

    #region IMergeSource Members

    #region Properties

    /// <summary>
    /// Gets the elements to add to the selection.
    /// </summary>
    public IEnumerable<Element> ItemsToAddToSelection
    {
        // This property is never assigned in the shown code, so it stays null.
        get;
        private set;
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Gets a list of merge elements, based on the calling context
    /// </summary>
    /// <param name="isPrimary">Indicates if this Diagram is the merge target diagram</param>
    public IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
    {
        // This node contributes no extra elements to a merge.
        return Enumerable.Empty<MergeElement>();
    }

    /// <summary>
    /// Add parameters to builder which are loosely associated with this module.
    /// </summary>
    /// <param name="builder">Provides methods to build the resulting script</param>
    public void AddFusedParameters(MergeScriptBuilder builder)
    {
    }

    /// <summary>
    /// Processes the contents of this module
    /// </summary>
    /// <param name="resolver">Instance of the resolver</param>
    /// <param name="target">The diagram we will merge into</param>
    /// <param name="startingMergeLocation">The element to add this element at</param>
    public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
    {
        // set up copied alarms
        SetUniqueAlarmName();
    }

    #endregion Methods

    #endregion IMergeSource Members

    /// <summary>
    /// Parses this element from XML. This method is called by the UI.
    /// </summary>
    /// <param name="elementCreateInfo">Contains information needed to initialize the element.</param>
    /// <returns><see cref="LeftTimingSourceBorderNode"/>.</returns>
    [XmlParserFactoryMethod("LeftTimingSourceBorderNode", "http://www.ni.com/LabVIEW.VI")]
    public static LeftTimingSourceBorderNode Create(IElementCreateInfo elementCreateInfo)
    {
        // Construction and Init are kept apart so that Init can defer its work when the element is
        // being parsed.
        var newElement = new LeftTimingSourceBorderNode();
        newElement.Init(elementCreateInfo);
        return newElement;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LeftTimingSourceBorderNode" /> class.
    /// </summary>
    protected LeftTimingSourceBorderNode()
        : base(TimingSourceTerminals.LeftBorderNodeTerminalInfo, BorderNodeType.LeftTimingSource)
    {
        // Docking is limited to the left edge of the loop.
        Docking = BorderNodeDocking.Left;
    }

    /// <inheritdoc/>
    public override void AcceptVisitor(IElementVisitor visitor)
    {
        // Visitors that do not know this type still reach it through the base dispatch in the else
        // branch.
        var visitors = visitor as IVirtualInstrumentVisitor;
        if (visitors != null)
        {
            // BaseCalling decides whether the generic base visit runs before or after
            // VisitLeftTimingSourceBorderNode.
            if (visitors.BaseCalling == ElementVisitorBaseCalling.StartOfMethod)
                base.AcceptVisitor(visitor);

            visitors.VisitLeftTimingSourceBorderNode(this);

            if (visitors.BaseCalling == ElementVisitorBaseCalling.EndOfMethod)
                base.AcceptVisitor(visitor);
        }
        else
            base.AcceptVisitor(visitor);
    }
}
}
