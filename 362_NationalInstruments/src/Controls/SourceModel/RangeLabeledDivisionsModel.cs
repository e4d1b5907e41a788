using System;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using PropertySymbolAttributes = NationalInstruments.DynamicProperties.PropertySymbolAttributes;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model for the RangeLabeledDivisions element.
    /// </summary>
    public class RangeLabeledDivisionsModel : UIModel, IXamlGenerable
    {
        #region Static Methods

        /// <summary>
        /// Factory method that creates an instance of the element using the xml representation.
        /// </summary>
        /// <param name="info">Information needed to create an element.</param>
        /// <returns>The created element.</returns>
        [XmlParserFactoryMethod(RangeLabeledDivisionsName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static RangeLabeledDivisionsModel Create(IElementCreateInfo info)
        {
            var model = new RangeLabeledDivisionsModel();
            model.Init(info);
            return model;
        }

        /// <summary>
        /// Update format prefix with time stamp modifier by enabling or disabling the diagram setting for "Show relative time stamps" (i.e. using system locale)
        /// for system time strings (for example ":abs" prefix).
        /// </summary>
        public static SMValueFormatter UpdateFormatPrefixWithTimeStampModifier(Element model, SMValueFormatter formatter)
        {
            bool? preferIndex = null;
            // Walks up the owner chain and stops at the first owner that reports a prefer index
            // setting; if none does, preferIndex stays null.
            for (Element owner = model; !preferIndex.HasValue && owner != null; owner = owner.Owner)
            {
                preferIndex = (owner as IGraphModelWithPreferIndexData)?.PreferIndexData;
            }

            // A time stamp modifier is used only when an owner explicitly turns prefer index off;
            // a missing setting counts as off.
            var useTimeStamp = preferIndex.HasValue && !preferIndex.Value;
            return UpdateFormatPrefixWithTimeStampModifier(formatter, useTimeStamp);
        }

        /// <summary>
        /// Update format prefix with time stamp modifier by enabling or disabling the diagram setting for "Show relative time stamps" (i.e. using system locale)
        /// for system time strings (for example ":abs" prefix).
        /// </summary>
        public static SMValueFormatter UpdateFormatPrefixWithTimeStampModifier(SMValueFormatter formatter, bool useTimeStamp)
        {
            // Null or default formatters are returned unchanged.
            if (!formatter.IsNullOrDefault())
            {
                var kind = formatter.Kind;

                var searchString = ValueFormatterConverter.TimeStampFormatterPrefixModifier;
                bool hasTimeStampModifier = kind.Contains(searchString);
                // Only kinds that already carry the modifier or start with one of the three time
                // or international prefixes are rewritten; others pass through.
                if (hasTimeStampModifier || kind.OrdinalStartsWith(ValueFormatterConverter.LVRelativeTimeFormatterPrefix, ignoreCase: true)
                    || kind.OrdinalStartsWith(ValueFormatterConverter.LVRelativeSecondsFormatterPrefix, ignoreCase: true)
                    || kind.OrdinalStartsWith(ValueFormatterConverter.LVSystemInternationalFormatterPrefix, ignoreCase: true))
                {
                    // Nothing changes when the kind already matches the wanted state, so calling
                    // this twice returns the same formatter.
                    if (useTimeStamp == hasTimeStampModifier)
                    {
                        return formatter;
                    }
                    // Adding appends the modifier minus its final character, while removing
                    // replaces the whole modifier with a colon; the two operations are not exact
                    // inverses of each other.
                    string newKind;
                    if (useTimeStamp)
                    {
                        // Add the " " tag to switch to system locale.
                        newKind = kind + searchString.Substring(0, searchString.Length - 1);
                    }
                    else
                    {
                        // if force to 24 hour mode using system international time format, does nothing if it's using relative time or relative seconds.
                        newKind = kind.Replace(searchString, ":");
                    }
                    return formatter.WithKind(newKind);
                }
            }
            return formatter;
        }
        #endregion Static Methods

        #region Constructor

        /// <summary>
        /// Creates a new instance of RangeLabeledDivisionsModel and initializes its default values.
        /// </summary>
        protected RangeLabeledDivisionsModel()
        {
            // Default implementer type passed to the XAML helper as the generated control type; it
            // can be replaced after construction.
            DivisionsType = typeof(RangeLabeledDivisions);
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets and sets the designated RangeLabeledDivisions implementer.
        /// </summary>
        public Type DivisionsType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets the visibility of labels.
        /// </summary>
        public NationalInstruments.Core.SMVisibility LabelVisibility
        {
            get { return ImmediateValueOrDefault<NationalInstruments.Core.SMVisibility>(LabelVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(LabelVisibilitySymbol, value); }
        }

        /// <summary>
        /// Gets and sets the formatting style to use for divisions.
        /// </summary>
        public SMValueFormatter LabelPresenter
        {
            get { return ImmediateValueOrDefault<SMValueFormatter>(LabelPresenterSymbol); }
            set { SetOrReplaceImmediateValue(LabelPresenterSymbol, value); }
        }

        /// <summary>
        /// Gets and sets the visibility of ticks.
        /// </summary>
        public NationalInstruments.Core.SMVisibility TickVisibility
        {
            get { return ImmediateValueOrDefault<NationalInstruments.Core.SMVisibility>(TickVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(TickVisibilitySymbol, value); }
        }

        /// <summary>
        /// Gets and sets Divisions mode
        /// </summary>
        public RangeDivisionsMode Mode
        {
            // The cast is redundant with the generic getter and has no effect.
            get { return (RangeDivisionsMode)ImmediateValueOrDefault<RangeDivisionsMode>(ModeSymbol); }
            set { SetOrReplaceImmediateValue(ModeSymbol, value); }
        }
        #endregion Public Properties

        #region XML Element Name

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(RangeLabeledDivisionsName, FrontPanelNamespaceSchema.ParsableNamespaceName);
            }
        }
        #endregion XML Element Name

        #region Private fields

        /// <summary>
        /// Symbol for the LabelVisibilityName property
        /// </summary>
        public static readonly PropertySymbol LabelVisibilitySymbol =
            ExposePropertySymbol<RangeLabeledDivisionsModel>(
                LabelVisibilityName,
                Core.SMVisibility.Visible);

        /// <summary>
        /// Symbol for the LabelPresenterName property
        /// </summary>
        public static readonly PropertySymbol LabelPresenterSymbol =
            ExposePropertySymbol<RangeLabeledDivisionsModel>(
                LabelPresenterName,
                new SMValueFormatter(),
                new ValueFormatterPropertySerializer(),
                PropertySymbolAttributes.CustomFormatterPropertySymbol);

        /// <summary>
        /// Symbol for the TickVisibilityName property
        /// </summary>
        public static readonly PropertySymbol TickVisibilitySymbol =
            ExposePropertySymbol<RangeLabeledDivisionsModel>(
                TickVisibilityName,
                Core.SMVisibility.Visible);

        /// <summary>
        /// Symbol for the ModeName property
        /// </summary>
        public static readonly PropertySymbol ModeSymbol =
            ExposePropertySymbol<RangeLabeledDivisionsModel>(
                ModeName,
                RangeDivisionsMode.Auto);

        /// <summary>Name of the XML element of <see cref="RangeLabeledDivisionsModel"/>.</summary>
        public const string RangeLabeledDivisionsName = "RangeLabeledDivisions";

        /// <summary>Name of the XAML property to set <see cref="LabelVisibilitySymbol"/>.</summary>
        public const string LabelVisibilityName = "LabelVisibility";

        /// <summary>Name of the XAML property to set <see cref="LabelPresenterSymbol"/>.</summary>
        public const string LabelPresenterName = "LabelPresenter";

        /// <summary>Name of the XAML property to set <see cref="TickVisibilitySymbol"/>.</summary>
        public const string TickVisibilityName = "TickVisibility";

        /// <summary>Name of the XAML property to set <see cref="ModeSymbol"/>.</summary>
        public const string ModeName = "Mode";

        #endregion Private fields

        #region Model implementation

        /// <inheritdoc />
        public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case LabelVisibilityName:
                    return typeof(Core.SMVisibility);

                case LabelPresenterName:
                    return typeof(SMValueFormatter);

                case TickVisibilityName:
                    return typeof(Core.SMVisibility);

                case ModeName:
                    return typeof(RangeDivisionsMode);

                // Other names defer to the base class for their type.
                default: return base.GetPropertyType(identifier);
            }
        }

        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Reuses an existing searchable service when present, and in either case marks it
                // not searchable so divisions never appear in search results.
                var searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable == null)
                {
                    searchable = new DefaultSearchableService(this);
                }
                searchable.Searchable = false;
                return new QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }

        #endregion Model implementation

        #region IXamlGenerable members

        /// <inheritdoc />
        public XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is made per request and captures the DivisionsType current at that
            // moment.
            get { return new RangeLabeledDivisionsXamlGenerationHelper(DivisionsType); }
        }
        #endregion IXamlGenerable members

        #region Private Methods

        /// <summary>
        /// Helper class to generate the XAML for the diagram divisions element
        /// </summary>
        private class RangeLabeledDivisionsXamlGenerationHelper : PanelCommon.SourceModel.PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Gets the type this XamlGenerationHelper is responsible for.
            /// </summary>
            public override Type ControlType
            {
                get;
            }

            /// <summary>
            /// Initializes a new instance of the RangeLabeledDivisionsXamlGenerationHelper class.
            /// </summary>
            public RangeLabeledDivisionsXamlGenerationHelper(Type divisionsType)
            {
                ControlType = divisionsType;
            }

            /// <inherit />
            public override bool HasSkins
            {
                get { return false; }
            }

            /// <inherit />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var attributeName = propertySymbol.Name;
                switch (attributeName)
                {
                    case LabelPresenterName:

                        NameWithNamespace definitionName = new NameWithNamespace("RangeLabeledDivisions.LabelPresenter", uiElement.ParsedType.Namespace);

                        // Skipped when a label presenter was already generated, which prevents a
                        // duplicate entry, and for angular divisions, which get no time stamp
                        // handling or padding.
                        if (!uiElement.ElementPropertyValues.ContainsKey(definitionName) && ControlType != typeof(AngularRangeLabeledDivisions))
                        {
                            //Support for Warped time stamp
                            //time stamp support will not work if preferIndexData is ON.
                            var graph = model.Owner as UIComponentModel;
                            if (graph != null)
                            {
                                // The stored value is swapped for the adjusted formatter only
                                // during generation and then restored, so the saved model keeps
                                // the formatter the user set.
                                var formatter = (SMValueFormatter)propertyValue.CurrentValue;
                                //Override value to be converted.
                                propertyValue.ImmediateValue = UpdateFormatPrefixWithTimeStampModifier(graph, formatter).AsValueFormatter;
                                // Generated against the owning graph, so the time stamp setting
                                // comes from the graph's owner chain.
                                propertyValue.GenerateXaml(graph, propertySymbol, uiElement, definitionName, context);
                                propertyValue.ImmediateValue = formatter;
                            }

                            var cartesianAxis = model.Owner as CartesianAxisModel;
                            // Padding is added only for vertical cartesian axes and color scales
                            // whose label presenter element was generated above.
                            if ((cartesianAxis != null && cartesianAxis.Orientation == Core.SMOrientation.Vertical ||
                                model.Owner is ColorScaleModel) &&
                                uiElement.TryGetNamedElementValue("RangeLabeledDivisions.LabelPresenter", out TypelessXamlElement labelPresenter))
                            {
                                // The axis tick label element needs extra padding on the side opposite the axis ie. an X axis element
                                // on the left of the axis requires padding on the right and vice versa.
                                Thickness padding = model.Owner is ColorScaleModel || cartesianAxis.Location == RelativeLocation.Near
                                        ? new Thickness() { Left = 4 }
                                        : new Thickness() { Right = 4 };
                                // Four units of padding go on the side away from the axis:
                                // left-placed axes and color scales get left padding, all others
                                // right padding.
                                labelPresenter.AttributePropertyValues.Add(new NameWithNamespace("Padding", string.Empty), padding);
                            }
                        }
                        break;
                    case ModeName:
                    case TickVisibilityName:
                    case LabelVisibilityName:
                        NameWithNamespace name = DefaultAttributeName(propertySymbol);
                        // These plain values are written as attributes under their own names
                        // without going through base handling.
                        uiElement.AttributePropertyValues.Add(name, propertyValue.CurrentValue);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }
        #endregion Private Methods
    }
}
