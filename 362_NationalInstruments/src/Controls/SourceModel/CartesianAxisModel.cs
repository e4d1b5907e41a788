/*
 * Models one axis of a cartesian graph or chart. Each setting is stored under a property symbol,
 * through the element's immediate-value storage or, for the two limit markers, its model-value
 * storage. Creation goes through Create and then Init, which adds high and low limit models only
 * when the owner is a CartesianGraphModel, and always makes sure there are major divisions with a
 * label formatter. The chosen ValueType drives several derived types: AxisBaseType caches a
 * constructed Axis<> type, GetPropertyType picks the matching Range type, and the XAML helper
 * picks a concrete axis control class. Two nested helpers turn the model into output: one writes
 * HTML attributes or JSON fields, the other writes XAML attributes, and both rename or reshape
 * several properties along the way.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Json;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model for an axis of a cartesian graph or chart.
    /// </summary>
    [DebuggerDisplay("{GetType().Name} ({Identifier}): Label={Label}, Orientation={Orientation}, Range={Range}")]
    public class CartesianAxisModel : AxisModel, IHtmlGenerable, IDataTypeReferenceOwner, IScaleInvertible, ITimeValueFormatterOwner
    {
        #region Xml Constants

        /// <summary>
        /// The name of the Element for the <see cref="CartesianAxisModel"/>.
        /// </summary>
        public const string AxisName = "Axis";

        /// <summary>
        /// The name of the ValueType property.
        /// </summary>
        public const string ValueTypeName = "ValueType";

        /// <summary>
        /// The name of the Range property.
        /// </summary>
        public const string RangeName = "Range";

        /// <summary>
        /// The name of the ScaleKind property.
        /// </summary>
        public const string ScaleKindName = "ScaleKind";

        /// <summary>
        /// The name of the IsInverted property.
        /// </summary>
        public const string IsInvertedName = "IsInverted";

        /// <summary>
        /// The name of the Orientation property.
        /// </summary>
        public const string OrientationName = "Orientation";

        /// <summary>
        /// The name of the High Limit Marker property.
        /// </summary>
        public const string HighLimitName = "HighLimit";

        /// <summary>
        /// The name of the Low Limit Marker property.
        /// </summary>
        public const string LowLimitName = "LowLimit";
        #endregion

        #region Identifiers

        /// <summary>
        /// Identifier for <see cref="CartesianAxisModel.Adjuster"/>.
        /// This is a design-time identifier only. No underlying representation for this (Element) exists yet.
        /// </summary>
        public static readonly PropertySymbol AdjusterSymbol = ExposePropertySymbol<CartesianAxisModel>("Adjuster", RangeAdjuster.FitLoosely,
            EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Identifier for <see cref="ValueType"/>.
        /// </summary>
        public static readonly PropertySymbol ValueTypeSymbol = ExposePropertySymbol<CartesianAxisModel>(ValueTypeName, TypeCode.Double);

        /// <summary>
        /// Identifier for Range.
        /// </summary>
        public static readonly PropertySymbol RangeSymbol = ExposePropertySymbol<CartesianAxisModel>(RangeName, new Range<double>(0, 10));

        /// <summary>
        /// Identifier for ScaleKind.
        /// </summary>
        public static readonly PropertySymbol ScaleKindSymbol = ExposePropertySymbol<CartesianAxisModel>(ScaleKindName, RangeScaleKind.Linear);

        /// <summary>
        /// Identifier for IsInverted.
        /// </summary>
        public static readonly PropertySymbol IsInvertedSymbol = ExposePropertySymbol<CartesianAxisModel>(IsInvertedName, false);

        /// <summary>
        /// Identifier for Orientation.
        /// </summary>
        public static readonly PropertySymbol OrientationSymbol = ExposePropertySymbol<CartesianAxisModel>(OrientationName, SMOrientation.Vertical);

        /// <summary>
        /// Identifier for HighLimit.
        /// </summary>
        public static readonly PropertySymbol HighLimitSymbol = ExposePropertySymbol<CartesianAxisModel>(HighLimitName, null);

        /// <summary>
        /// Identifier for LowLimit.
        /// </summary>
        public static readonly PropertySymbol LowLimitSymbol = ExposePropertySymbol<CartesianAxisModel>(LowLimitName, null);
        #endregion

        /// <summary>
        /// Localization retrieval service for CartesianAxisModel.
        /// </summary>
        private static readonly ElementLocalizableContentService _localizableContentService =
            new ElementLocalizableContentService(MakeDictionaryKeyName);

        /// <summary>
        /// Cache for the constructed Axis&lt;&gt; type. Null means it has not been built yet, or
        /// that the ValueType setter has cleared it.
        /// </summary>
        private Type _axisBaseType;

        #region IHtmlGenerable Members
        /// <summary>
        /// Each read returns a new generator. The generator holds no reference to this model; it
        /// reads the model from context.ControlModel on every call.
        /// </summary>
        HtmlGenerationHelper2 IHtmlGenerable.HtmlGenerationHelper
        {
            // A new instance per read, so nothing is shared between generation passes.
            get { return new CartesianAxisHtmlGenerator(); }
        }
        #endregion

        /// <summary>
        /// Object used to generate XAML for this UIModel.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // The helper keeps this model, and ControlType and GenerateAdditionalData read the
            // model's values at the moment they run.
            get { return new CartesianAxisXamlHelper(this); }
        }

        #region IDataTypeReferenceOwner Implementation

        /// <summary>
        /// Gets the CLR type to use for TAxis in the Axis component.
        /// </summary>
        public Type AxisBaseType
        {
            get
            {
                // The type is built lazily and then reused until ValueType changes. For example, a
                // ValueType whose runtime type is int yields Axis<int>.
                if (_axisBaseType == null)
                {
                    // PFTypes.ValriTorToRuntimeType gives the CLR type, which becomes the single
                    // type argument of Axis<>.
                    _axisBaseType = typeof(Axis<>).MakeGenericType(PFTypes.ValriTorToRuntimeType(ValueType));
                }
                return _axisBaseType;
            }
        }
        #endregion

        #region CartesianAxisModel Implementation


        #region Layout/Presentation
        /// <summary>
        /// The value type of the Axis.
        /// </summary>
        public ValriTor ValueType
        {
            get { return ImmediateValueOrDefault<ValriTor>(ValueTypeSymbol); }
            set
            {
                // The cache is cleared before the new value is stored. Without this, AxisBaseType
                // would keep returning the generic type built for the previous value type.
                _axisBaseType = null;
                SetOrReplaceImmediateValue(ValueTypeSymbol, value);
            }
        }

        /// <summary>
        /// The auto scale adjuster that will be used by this Axis.
        /// </summary>
        public RangeAdjuster Adjuster
        {
            // Design-time only. The symbol's default is RangeAdjuster.FitLoosely, and the
            // HTML/JSON and XAML helpers each emit this value in their own form.
            get { return ImmediateValueOrDefault<RangeAdjuster>(AdjusterSymbol); }
            set { SetOrReplaceImmediateValue(AdjusterSymbol, value); }
        }

        /// <summary>
        /// The min/max range.
        /// </summary>
        public IRange Range
        {
            // Stored as IRange, because the element type of the range follows ValueType.
            // GetPropertyType reports which Range<> type is expected.
            get { return ImmediateValueOrDefault<IRange>(RangeSymbol); }
            set { SetOrReplaceImmediateValue(RangeSymbol, value); }
        }

        #region IScaleInvertible
        /// <summary>
        /// The ScaleKind of the Axis.
        /// </summary>
        public RangeScaleKind ScaleKind
        {
            get { return ImmediateValueOrDefault<RangeScaleKind>(ScaleKindSymbol); }
            set { SetOrReplaceImmediateValue(ScaleKindSymbol, value); }
        }

        /// <summary>
        /// Whether or not the axis is inverted.
        /// </summary>
        public bool IsInverted
        {
            // Read by the XAML helper, which writes it as a raw attribute value.
            get { return ImmediateValueOrDefault<bool>(IsInvertedSymbol); }
            set { SetOrReplaceImmediateValue(IsInvertedSymbol, value); }
        }

        /// <summary>
        /// Specifies whether or not the axis supports inversion 
        /// </summary>
        public bool CanInvert
        {
            // A cartesian axis can always be inverted, whatever its orientation or scale kind.
            get { return true; }
        }

        #endregion
        #endregion

        /// <summary>
        /// Orientation of the Axis.
        /// </summary>
        public SMOrientation Orientation
        {
            // Orientation also chooses the default label formatter in
            // EnsureMajorDivisionsWithValuePresenter, and the axis-position string written to
            // HTML/JSON.
            get { return ImmediateValueOrDefault<SMOrientation>(OrientationSymbol); }
            set { SetOrReplaceImmediateValue(OrientationSymbol, value); }
        }

        /// <summary>
        /// High Limit Range Marker of the Axis
        /// </summary>
        public RangeLimitModel HighLimit
        {
            // The limits are child models stored through SetModelValue rather than as immediate
            // values. The setter is private, so only EnsureLimits assigns them.
            get { return ModelValueOrDefault<RangeLimitModel>(HighLimitSymbol); }
            private set { SetModelValue(HighLimitSymbol, value); }
        }

        /// <summary>
        /// Low Limit Range Marker of the Axis
        /// </summary>
        public RangeLimitModel LowLimit
        {
            // Null until EnsureLimits creates it. Init only calls EnsureLimits for graph owners,
            // so chart axes keep null here.
            get { return ModelValueOrDefault<RangeLimitModel>(LowLimitSymbol); }
            private set { SetModelValue(LowLimitSymbol, value); }
        }

        /// <summary>
        /// Name of xml element
        /// </summary>
        public override XName XmlElementName
        {
            // This name matches the XmlParserFactoryMethod attribute on Create, so parsing and
            // writing use the same element name and namespace.
            get { return XName.Get(AxisName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion

        /// <summary>
        /// Creates an <see cref="CartesianAxisModel"/> with the specified element information.
        /// </summary>
        /// <param name="info">The information to use when instantiating this UIModel.</param>
        /// <returns>A new CartesianAxisModel.</returns>
        [XmlParserFactoryMethod(AxisName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static CartesianAxisModel Create(IElementCreateInfo info)
        {
            // The parser reaches this factory through the attribute above. Init runs right after
            // construction.
            CartesianAxisModel model = new CartesianAxisModel();
            model.Init(info);
            return model;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            // Only graph axes get limit markers. Any other owner, including a chart, skips them.
            if (Owner is CartesianGraphModel)
            {
                EnsureLimits(info);
            }

            // Runs for every owner. It makes sure MajorDivisions exists and has a label formatter.
            EnsureMajorDivisionsWithValuePresenter();
        }

        /// <summary>
        /// Ensures that the limit models are instantiated.
        /// </summary>
        /// <param name="info">element create info</param>
        public void EnsureLimits(IElementCreateInfo info)
        {
            // The stored range must be a Range<double> here, which is the symbol's default. A
            // range of another element type makes this cast throw InvalidCastException.
            var range = (Range<double>)this.Range;

            // Only a missing limit is created. Limits that were already parsed keep their values,
            // and calling this method again changes nothing.
            if (HighLimit == null)
            {
                HighLimit = CreateRangeLimit(info, true);
                // Puts the marker at 90% of the current range. For the default 0..10 range this
                // gives 0 + 10 × 0.9 = 9. For 100..200 it gives 100 + 100 × 0.9 = 190, replacing
                // the fixed 9 set by CreateRangeLimit.
                HighLimit.Value = range.Minimum + (range.Maximum - range.Minimum) * 0.9;
            }
            if (LowLimit == null)
            {
                LowLimit = CreateRangeLimit(info, false);
                // Puts the marker at 10% of the range: 1 for 0..10, or 110 for 100..200.
                LowLimit.Value = range.Minimum + (range.Maximum - range.Minimum) * 0.1;
            }
        }

        /// <summary>
        /// Create a default range limit.
        /// </summary>
        /// <param name="info">element create info</param>
        /// <param name="highLimit">indicates whether it is a high limit,
        /// if not then it is expected to be a low limit.</param>
        /// <returns>The range limit model</returns>
        public static RangeLimitModel CreateRangeLimit(IElementCreateInfo info, bool highLimit)
        {
            // A null info falls back to ElementCreateInfo.ForNew, so callers without parse context
            // can still create a limit.
            RangeLimitModel rangeLimit = RangeLimitModel.Create(info ?? ElementCreateInfo.ForNew);
            // New limits start disabled and only show once enabled.
            rangeLimit.Enabled = false;
            // High and low limits get two different brushes. Within each kind, Fill and Stroke
            // share the same color.
            rangeLimit.Fill = highLimit ? new SMSolidColorBrush(255, 238, 28, 36) : new SMSolidColorBrush(255, 0, 166, 78);
            rangeLimit.Stroke = highLimit ? new SMSolidColorBrush(255, 238, 28, 36) : new SMSolidColorBrush(255, 0, 166, 78);
            // Opacity 0.4 lets the shaded region show the plot beneath it.
            rangeLimit.Opacity = 0.4;
            // The fixed values 9 and 1 are the 90% and 10% points of the default 0..10 range.
            // EnsureLimits then recomputes them from the actual range.
            rangeLimit.Value = highLimit ? 9 : 1;
            return rangeLimit;
        }

        #region User Interface

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Divisions read from a file get the same DivisionsType that CreateMajorDivisions sets
            // on new ones. This is done before the base call adds the component.
            if (component is RangeLabeledDivisionsModel rangeLabeledDivisions)
            {
                rangeLabeledDivisions.DivisionsType = typeof(RangeLabeledDivisions);
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Creates the Major Axis Marks for the Axis.
        /// </summary>
        /// <param name="info">The information needed to create the Element</param>
        protected override RangeLabeledDivisionsModel CreateMajorDivisions(IElementCreateInfo info)
        {
            // The base creates the model, and this override only sets the runtime divisions type
            // on it.
            RangeLabeledDivisionsModel divisions = base.CreateMajorDivisions(info);
            // RangeLabeledDivisions is the runtime type used for this axis's major divisions,
            // whether they are created here or parsed.
            divisions.DivisionsType = typeof(RangeLabeledDivisions);
            return divisions;
        }

        /// <summary>
        /// Returns the default value of the property indicated by the specified identifier.
        /// </summary>
        /// <param name="identifier">The PropertySymbol identifying the property.</param>
        /// <returns>The default value for the property.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                // Returned as an ValriTor while GetPropertyType reports TypeCode for this property;
                // the symbol itself defaults to TypeCode.Double.
                case ValueTypeName:
                    return PFTypes.Double;
                // Matches the symbol's own 0..10 default, so a reset gives the same range as a new
                // axis.
                case RangeName:
                    return new Range<double>(0, 10);
                case HighLimitName:
                case LowLimitName:
                    // Models are instantiated separately
                    return null;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Returns the underlying CLR type of the property indicated by the specified identifier.
        /// </summary>
        /// <param name="identifier">The PropertySymbol identifying the property.</param>
        /// <returns>The CLR type for the property.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Reports the CLR type that each named property is expected to hold. Names not listed
            // here fall through to the base.
            switch (identifier.Name)
            {
                case ValueTypeName:
                    return typeof(TypeCode);
                case RangeName:
                    // The Range type depends on the current ValueType. A double value type gives
                    // Range<double>, and a DateTime value type gives Range<DateTime>. A value type
                    // that is not listed in TypeCodeToRangeType makes this throw
                    // ArgumentException.
                    return TypeCodeToRangeType(Type.GetTypeCode(PFTypes.ValriTorToRuntimeType(ValueType)));
                case ScaleKindName:
                    return typeof(RangeScaleKind);
                case IsInvertedName:
                    return typeof(bool);
                case OrientationName:
                    return typeof(SMOrientation);
                case MajorGridLinesName:
                    return typeof(GridLinesModel);
                // Both limits report RangeLimitModel, matching the model-valued getters above.
                case HighLimitName:
                case LowLimitName:
                    return typeof(RangeLimitModel);
                case AdjusterName:
                    return typeof(RangeAdjuster);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Gets an instance of the specified service provided by this control.
        /// </summary>
        /// <typeparam name="T">The type of service object to return.</typeparam>
        /// <returns>The service object, or an empty result if the service is not provided by this control.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Only the localizable content service is answered here, and it is one static instance
            // shared by every axis. Every other service request is passed to the base.
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                // Since T is exactly ILocalizableContentService here, the as-cast yields the
                // shared service instance.
                return new QueryResult<T>(_localizableContentService as T);
            }
            return base.QueryService<T>();
        }

        #region Unique Name Service Behavior

        /// <summary>
        /// Builds the localization dictionary key for an axis, using the owning graph's axis
        /// collection when there is one.
        /// </summary>
        private static string MakeDictionaryKeyName(Element element)
        {
            // The direct cast throws InvalidCastException if the service is handed an element that
            // is not a CartesianAxisModel.
            var axis = (CartesianAxisModel)element;
            var graph = axis.Owner as ICartesianGraphModel;
            // When the owner is not an ICartesianGraphModel, axes is null and null is passed on to
            // the two-argument overload.
            var axes = graph?.Axes;

            return MakeDictionaryKeyName(axis, axes);
        }

        #endregion

        /// <summary>
        /// Maps a TypeCode to the closed Range&lt;&gt; type. It covers the eight integer widths,
        /// Double, Single and DateTime. Any other code, such as Decimal, Boolean or String, throws
        /// ArgumentException.
        /// </summary>
        private static Type TypeCodeToRangeType(TypeCode code)
        {
            switch (code)
            {
                case TypeCode.Byte:
                    return typeof(Range<byte>);
                case TypeCode.SByte:
                    return typeof(Range<sbyte>);
                case TypeCode.Int16:
                    return typeof(Range<short>);
                case TypeCode.UInt16:
                    return typeof(Range<ushort>);
                case TypeCode.Int32:
                    return typeof(Range<int>);
                case TypeCode.UInt32:
                    return typeof(Range<uint>);
                case TypeCode.Int64:
                    return typeof(Range<long>);
                case TypeCode.UInt64:
                    return typeof(Range<ulong>);
                case TypeCode.Double:
                    return typeof(Range<double>);
                case TypeCode.Single:
                    return typeof(Range<float>);
                case TypeCode.DateTime:
                    return typeof(Range<DateTime>);
                default:
                    throw new ArgumentException("TypeCode must be a numeric TypeCode.");
            }
        }

        /// <summary>
        /// Creates the documentation for UIModel.
        /// </summary>
        /// <returns>The instantiated documentation.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            // Starts from the base documentation and then adjusts its instance name.
            Documentation doc = new Documentation(base.CreateDocumentation());
            // With no base instance name, the label alone is used. Otherwise the label is added in
            // parentheses; for example, base name "Graph" and label "Time" give "Graph (Time)".
            if (string.IsNullOrEmpty(doc.InstanceName))
            {
                doc.InstanceName = Label;
            }
            else
            {
                doc.InstanceName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", doc.InstanceName, Label);
            }
            return doc;
        }

        /// <inheritdoc />
        protected override void EnsureMajorDivisionsWithValuePresenter()
        {
            // Passing null info lets the divisions be created with default create info, so
            // MajorDivisions is not null when read on the next line.
            EnsureMajorDivisions(null);
            // A formatter that is already set, not null and not default, is kept as it is. Only an
            // empty presenter gets a default.
            if (MajorDivisions.LabelPresenter.IsNullOrDefault())
            {
                // Vertical axes default to a significant-digits formatter. Horizontal axes default
                // to a digits-of-precision formatter.
                MajorDivisions.LabelPresenter = Orientation == SMOrientation.Vertical ? GraphModelHelpers.DefaultSignificantDigitsAxisFormatter : GraphModelHelpers.DefaultDigitsOfPrecisionAxisFormatter;
            }
        }
        #endregion

        #region Grow Only Behavior
        /// <summary>
        /// Gets whether or not the Grow Only auto scale adjuster is supported at runtime.
        /// </summary>
        public virtual bool SupportsGrowOnlyAutoScale => true;
        #endregion

        #region Value Formatter
        /// <inheritdoc />
        public SMTimeValueFormatter ValueFormatter
        {
            // A typed view over the major divisions' label presenter. It returns null when the
            // presenter is some other kind of formatter. Both accessors need MajorDivisions to
            // exist.
            get { return MajorDivisions.LabelPresenter as SMTimeValueFormatter; }
            set { MajorDivisions.LabelPresenter = value; }
        }
        #endregion

        #region IDataTypeReferenceOwner methods
        /// <summary>
        /// Sets the ValriTor for the Axis symbol.
        /// </summary>
        /// <param name="dataType">The ValriTor.</param>
        /// <param name="symbol">The symbol of the property for the given data type.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol argument is ignored. Any owned data type becomes ValueType, which also
            // clears the cached AxisBaseType.
            ValueType = dataType;
        }

        /// <summary>
        /// Gets the owned ValriTor object.
        /// </summary>
        /// <param name="symbol">The symbol of the property to get the data type for.</param>
        /// <returns>Owned ValriTor.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // The same ValueType is returned for every symbol.
            return ValueType;
        }
        #endregion

        /// <summary>
        /// HTML Generation helper for the <see cref="CartesianAxisModel"/>.
        /// </summary>
        private class CartesianAxisHtmlGenerator : UIComponentHtmlGenerationHelper
        {
            /// <summary>
            /// Matches the property name that MajorDivisions arrives under in the switch statements
            /// below.
            /// </summary>
            private const string MajorDivisionsName = "MajorDivisions";
            /// <summary>
            /// Fallback used when the model has no grid lines object to read visibility from.
            /// </summary>
            private const SMVisibility DefaultGridLinesVisibility = SMVisibility.Visible;
            /// <summary>
            /// Fallback used when the model has no major divisions to read tick visibility from.
            /// </summary>
            private const SMVisibility DefaultTickVisibility = SMVisibility.Visible;

            //  Offset between January 1, 1904 and January 1, 1970 in milliseconds.
            private const double NITimeEpochOffsetFromJSEpoch = -2082844800000;

            /// <summary>
            /// Model kind written into the generated JSON for this axis.
            /// </summary>
            public override string JsonModelKind
            {
                get { return "niCartesianAxis"; }
            }

            public override string HtmlElementName
            {
                // Custom element name used in the generated HTML.
                get { return "ni-cartesian-axis"; }
            }

            /// <summary>
            /// Returns true when this helper wrote the property itself. Some properties write more
            /// than one attribute, each through its own context from CreatePropertyContext.
            /// Unhandled names go to the base. Keep this method in step with
            /// TryGenerateJsonProperty, which uses the same cases with camelCase names.
            /// </summary>
            public override bool TryGenerateHtmlProperty(
                string propertyName,
                PropertyExpression propertyExpression,
                HtmlPropertyGenerationContext context)
            {
                var model = (CartesianAxisModel)context.ControlModel;
                switch (propertyName)
                {
                    // The adjuster is read from the model, not from propertyExpression, and is
                    // written as an auto-scale attribute.
                    case "Adjuster":
                        context.AttributeName = "auto-scale";
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializeAutoScale(model.Adjuster);
                        return true;
                    // Location and Orientation both write the same axis-position, because the
                    // position depends on both of them. Whichever one is visited writes the
                    // combined value.
                    case "Location":
                    case OrientationName:
                        context.AttributeName = "axis-position";
                        context.AttributeValue = SerializeAxisPosition(model);
                        return true;
                    // A single MajorDivisions property expands into three attributes: format,
                    // show-tick-labels and show-ticks.
                    case MajorDivisionsName:
                        context.AttributeName = "format";
                        // The null-conditional passes a null presenter to the serializer when the
                        // model has no major divisions.
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializeValueFormatter(model.MajorDivisions?.LabelPresenter);

                        var tickLabelsContext = context.CreatePropertyContext();
                        tickLabelsContext.AttributeName = "show-tick-labels";
                        tickLabelsContext.AttributeValue = SerializeShowTickLabels(model.MajorDivisions);

                        var showTicksContext = context.CreatePropertyContext();
                        // The visibility is compared with DefaultTickVisibility, which also covers
                        // a missing divisions model.
                        showTicksContext.GenerateVisibility("show-ticks",
                            model.MajorDivisions?.TickVisibility,
                            DefaultTickVisibility);

                        return true;
                    case "MajorGridLines":
                        return context.GenerateVisibility("grid-lines",
                            model.MajorGridLines?.Visibility,
                            DefaultGridLinesVisibility);
                    // Minor tick visibility comes straight from the expression's current value,
                    // with no default passed.
                    case "MinorTickVisibility":
                        return context.GenerateVisibility("show-minor-ticks",
                            (SMVisibility)propertyExpression.CurrentValue);
                    case RangeName:
                        // The range is split into two double attributes, minimum and maximum.
                        // Integer bounds are widened; for example, Range<int>(0, 100) writes
                        // minimum 0 and maximum 100.
                        var range = (IRange)propertyExpression.CurrentValue;
                        context.GenerateDouble("minimum", Convert.ToDouble(range.GetMinimum(), CultureInfo.InvariantCulture));
                        var maximumContext = context.CreatePropertyContext();
                        maximumContext.GenerateDouble("maximum", Convert.ToDouble(range.GetMaximum(), CultureInfo.InvariantCulture));
                        return true;
                    case ScaleKindName:
                        context.AttributeName = "log-scale";
                        // Only a Linear scale writes false. Every other scale kind writes true.
                        context.AttributeValue = SerializeLogScale((RangeScaleKind)propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <summary>
            /// JSON version of TryGenerateHtmlProperty. It has the same cases and the same
            /// serializers, but writes camelCase field names such as autoScale, axisPosition and
            /// showTickLabels.
            /// </summary>
            public override bool TryGenerateJsonProperty(
                string propertyName,
                PropertyExpression propertyExpression,
                JsonPropertyGenerationContext context)
            {
                var model = (CartesianAxisModel)context.ControlModel;
                switch (propertyName)
                {
                    case "Adjuster":
                        context.AttributeName = "autoScale";
                        // Same auto-scale value as the HTML path, written under autoScale.
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializeAutoScale(model.Adjuster);
                        return true;
                    case "Location":
                    case OrientationName:
                        context.AttributeName = "axisPosition";
                        context.AttributeValue = SerializeAxisPosition(model);
                        return true;
                    case MajorDivisionsName:
                        context.AttributeName = "format";
                        // As in the HTML path, MajorDivisions expands into format, showTickLabels
                        // and showTicks.
                        context.AttributeValue = ControlsJsonDataTypeSerializer.SerializeValueFormatter(model.MajorDivisions?.LabelPresenter);

                        var tickLabelsContext = context.CreatePropertyContext();
                        tickLabelsContext.AttributeName = "showTickLabels";
                        tickLabelsContext.AttributeValue = SerializeShowTickLabels(model.MajorDivisions);

                        var showTicksContext = context.CreatePropertyContext();
                        showTicksContext.GenerateVisibility("showTicks",
                            model.MajorDivisions?.TickVisibility,
                            DefaultTickVisibility);

                        return true;
                    case "MajorGridLines":
                        return context.GenerateVisibility("gridLines",
                            model.MajorGridLines?.Visibility,
                            DefaultGridLinesVisibility);
                    case "MinorTickVisibility":
                        return context.GenerateVisibility("showMinorTicks",
                            (SMVisibility)propertyExpression.CurrentValue);
                    case RangeName:
                        var range = (IRange)propertyExpression.CurrentValue;
                        // Bounds are converted with the invariant culture, exactly as in the HTML
                        // path.
                        context.GenerateDouble("minimum", Convert.ToDouble(range.GetMinimum(), CultureInfo.InvariantCulture));
                        var maximumContext = context.CreatePropertyContext();
                        maximumContext.GenerateDouble("maximum", Convert.ToDouble(range.GetMaximum(), CultureInfo.InvariantCulture));
                        return true;
                    case ScaleKindName:
                        context.AttributeName = "logScale";
                        context.AttributeValue = SerializeLogScale((RangeScaleKind)propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }

            /// <summary>
            /// Runs after the base has added its data, and adds one extra property for endpoint
            /// output.
            /// </summary>
            public override void GenerateAdditionalData(UIModel model,
                TypelessHtmlElement uiElement,
                HtmlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                // timeFormatEpoch is added only when the EndPoint hint flag is set. Other outputs
                // do not get it.
                if (context.Hints.AreFlagsSet(HtmlGenerationHints.EndPoint))
                {
                    // TimeFormatEpoch is a render-time only helper property for the JSON, and is not a real
                    // property in the model. The JSON axis node will need this in order to re-calculate
                    // a time value from the value that LabVIEW sends.
                    uiElement.AddHtmlProperty("timeFormatEpoch", JsonDataTypeSerializer.SerializeDouble(NITimeEpochOffsetFromJSEpoch).ToString());
                }
            }

            /// <summary>
            /// Horizontal with Far gives "bottom", and horizontal with any other location gives
            /// "top". Vertical with Far gives "left", and vertical with any other location gives
            /// "right".
            /// </summary>
            private JsonValue SerializeAxisPosition(CartesianAxisModel model)
            {
                string position;
                if (model.Orientation == SMOrientation.Horizontal)
                {
                    position = model.Location == RelativeLocation.Far ? "bottom" : "top";
                }
                else
                {
                    position = model.Location == RelativeLocation.Far ? "left" : "right";
                }

                return JsonDataTypeSerializer.SerializeString(position);
            }

            private JsonValue SerializeLogScale(RangeScaleKind rangeScaleKind)
            {
                return JsonDataTypeSerializer.SerializeBoolean(!rangeScaleKind.Equals(RangeScaleKind.Linear));
            }

            private JsonValue SerializeShowTickLabels(RangeLabeledDivisionsModel model)
            {
                // "all" is the result when there are no divisions.
                string serializedValue = "all";
                if (model != null)
                {
                    // Collapsed labels give "none", whatever the mode. Labels that are not
                    // collapsed give "all" in Auto mode and "endpoints" in any other mode. Hidden,
                    // as opposed to Collapsed, therefore still falls through to the mode check.
                    serializedValue =
                        model.LabelVisibility == SMVisibility.Collapsed ? "none"
                        : model.Mode == RangeDivisionsMode.Auto ? "all"
                        : "endpoints";
                }

                return JsonDataTypeSerializer.SerializeString(serializedValue);
            }

            private JsonValue SerializeTickVisibility(RangeLabeledDivisionsModel model)
            {
                return JsonDataTypeSerializer.SerializeVisibility(model?.TickVisibility ?? DefaultTickVisibility);
            }
        }

        /// <summary>
        /// XAML generation helper.
        /// </summary>
        private class CartesianAxisXamlHelper : AxisXamlHelper
        {
            /// <summary>
            /// The axis that ControlType and GenerateAdditionalData read. It is set once in the
            /// constructor.
            /// </summary>
            private readonly CartesianAxisModel _model;

            /// <summary>
            /// Creates a new XamlHelper.
            /// </summary>
            /// <param name="model">The UI model to create a XAML helper object for.</param>
            public CartesianAxisXamlHelper(CartesianAxisModel model)
            {
                _model = model;
            }

            /// <summary>
            /// Gets the control type for this control.
            /// </summary>
            public override Type ControlType
            {
                get
                {
                    // Chooses a concrete, non-generic axis control class for the value type. The
                    // mapping covers the same eleven type codes as TypeCodeToRangeType, and any
                    // other code throws ArgumentException.
                    switch (Type.GetTypeCode(PFTypes.ValriTorToRuntimeType(_model.ValueType)))
                    {
                        case TypeCode.Byte:
                            return typeof(AxisUInt8);
                        case TypeCode.SByte:
                            return typeof(AxisInt8);
                        case TypeCode.Int16:
                            return typeof(AxisInt16);
                        case TypeCode.UInt16:
                            return typeof(AxisUInt16);
                        case TypeCode.Int32:
                            return typeof(AxisInt32);
                        case TypeCode.UInt32:
                            return typeof(AxisUInt32);
                        case TypeCode.Int64:
                            return typeof(AxisInt64);
                        case TypeCode.UInt64:
                            return typeof(AxisUInt64);
                        case TypeCode.Single:
                            return typeof(AxisSingle);
                        case TypeCode.Double:
                            return typeof(AxisDouble);
                        case TypeCode.DateTime:
                            return typeof(AxisDateTime);
                        default:
                            throw new ArgumentException(@"Type must be a numeric type.");
                    }
                }
            }


            /// <summary>
            /// Runs after the base and adds XAML that the per-property visits do not write: an
            /// adjuster binding, default major divisions, a chart-owner flag and range proxy
            /// descriptors.
            /// </summary>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                CartesianAxisModel axisModel = (CartesianAxisModel)model;

                // The adjuster attributes are added only when the attached ActualAdjuster
                // attribute is not already present, so the Add calls below do not collide with an
                // existing entry.
                if (!uiElement.AttributePropertyValues.ContainsKey(
                        new NameWithNamespace("ScaleLegendCommandHost.ActualAdjuster",
                            XamlGenerationExtensions.PresentationXamlNamespace)))
                {
                    NameWithNamespace adjusterAttributeName = ScaleLegendCommandHost.ActualAdjusterProperty.GetAttachedPropertyNameWithNamespace(XamlGenerationExtensions.PresentationXamlNamespace);
                    // Sets the attached ActualAdjuster to the model's current adjuster.
                    uiElement.AttributePropertyValues.Add(adjusterAttributeName, ((CartesianAxisModel)model).Adjuster);
                    // Builds a two-way Binding from the element's Adjuster to its own attached
                    // ActualAdjuster, through RelativeSource Self. The adjuster's string form is
                    // used as the fallback value.
                    MarkupExtension bindExtension = new MarkupExtension
                    {
                        Name = new NameWithNamespace("Binding", XamlGenerationExtensions.XamlNamespace)
                    };
                    bindExtension.Properties.Add(new NameWithNamespace("ScaleLegendCommandHost.ActualAdjuster", XamlGenerationExtensions.PresentationXamlNamespace), null);
                    bindExtension.Properties.Add(new NameWithNamespace("Mode", string.Empty), "TwoWay");
                    MarkupExtension relativeSource = new MarkupExtension
                    {
                        Name = new NameWithNamespace("RelativeSource", XamlGenerationExtensions.XamlNamespace)
                    };
                    relativeSource.Properties.Add(new NameWithNamespace("Self", string.Empty), null);
                    bindExtension.Properties.Add(new NameWithNamespace("RelativeSource", XamlGenerationExtensions.XamlNamespace), relativeSource);
                    bindExtension.Properties.Add(new NameWithNamespace("FallbackValue", XamlGenerationExtensions.XamlNamespace), ((CartesianAxisModel)model).Adjuster.ToString());
                    // The binding is stored under the Adjuster attribute name. VisitProperty skips
                    // Adjuster, so this is the only place the attribute is written.
                    uiElement.AttributePropertyValues.Add(AttributeName(model, AdjusterSymbol), bindExtension);
                }


                // A model without divisions still gets a default RangeLabeledDivisionsModel
                // element, unless an element for MajorDivisions was already written.
                if (_model.MajorDivisions == null)
                {
                    var element = XamlGenerationHelper.GenerateXamlForModel(RangeLabeledDivisionsModel.Create(null), context);
                    NameWithNamespace iMajorDivisions = new NameWithNamespace("MajorDivisions", uiElement.ParsedType.Namespace);
                    if (!uiElement.ElementPropertyValues.ContainsKey(iMajorDivisions))
                    {
                        uiElement.ElementPropertyValues.Add(iMajorDivisions, element);
                    }
                }

                // Marks the element when the axis belongs to a chart, so the runtime can tell
                // chart axes from graph axes.
                if (((Element)_model).Owner is ChartModel)
                {
                    uiElement.AttributePropertyValues.Add(AxisHelpers.OwnerIsChartProperty.GetAttachedPropertyNameWithNamespace(XamlGenerationExtensions.PresentationPrimitivesXamlNamespace), true);
                }

                // Writes proxy type descriptors for Range under ScaleProxy_Range, with types
                // resolved by CartesianAxisProxyTypeResolver.
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<CartesianAxisProxyTypeResolver>(uiElement, context,
                    "ScaleProxy_Range", typeof(RuntimeAttachedProperties),
                    RangeName, "RangeProxyTypeDescriptor");
            }

            /// <summary>
            /// The listed properties use the default attribute name for their symbol, and every
            /// other name is left to the base.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case ScaleKindName:
                    case OrientationName:
                    case "Adjuster":
                    case RangeName:
                    case IsInvertedName:
                    case HighLimitName:
                    case LowLimitName:
                        return DefaultAttributeName(propertyName);

                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case RangeName:
                        NameWithNamespace rangeAttributeName = AttributeName(model, propertySymbol);
                        var rangeConverter = new Converters.RangeConverter();
                        // The range is written as one string through RangeConverter with the
                        // invariant culture, so the number format does not depend on the machine's
                        // culture.
                        var rangeAsString = (string)rangeConverter.ConvertToString(null, CultureInfo.InvariantCulture, propertyValue.CurrentValue);
                        uiElement.AttributePropertyValues.Add(rangeAttributeName, rangeAsString);
                        break;
                    case ScaleKindName:
                    case OrientationName:
                    case "Location":
                    case IsInvertedName:
                        NameWithNamespace attributeName = AttributeName(model, propertySymbol);
                        // These values are written as they are, under the name that AttributeName
                        // returns.
                        uiElement.AttributePropertyValues.Add(attributeName, propertyValue.CurrentValue);
                        break;
                    // Nothing is written here for these properties. Adjuster is written as a
                    // binding in GenerateAdditionalData.
                    case "Adjuster":
                    case HighLimitName:
                    case LowLimitName:
                        break;
                    default:
                        // All remaining properties use the base visitor.
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }
    }
}
