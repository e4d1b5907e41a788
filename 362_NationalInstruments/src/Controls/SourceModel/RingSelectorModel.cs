using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

using Foundation;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using System.ComponentModel;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Preserve keeps all members, because the model is reached by reflection through the parser
    /// factory attribute and the exported type provider.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class RingSelectorModel : LVSelectorModel, IAdaptToType, IRingSelectorModel
    {
        /// <summary>
        /// Element name for a ring selector model
        /// </summary>
        private const string RingName = "RingSelector";

        /// <summary>
        /// The property symbol for AllowNonSequentialValues
        /// </summary>
        public static readonly PropertySymbol AllowNonSequentialValuesSymbol = ExposePropertySymbol<RingSelectorModel>(
            AllowNonSequentialValuesName, false);

        /// <summary>
        /// The property symbol for Maximum
        /// </summary>
        public static readonly PropertySymbol MaximumSymbol = ExposePropertySymbol<RingSelectorModel>(MaximumName,
            (ushort) 65535);

        /// <summary>
        /// The property symbol for Minimum
        /// </summary>
        public static readonly PropertySymbol MinimumSymbol =
            ExposePropertySymbol<RingSelectorModel>(MinimumName, (ushort) 0);

        /// <summary>
        /// The property symbol for NumericValueWidth
        /// </summary>
        public static readonly PropertySymbol NumericValueWidthSymbol = ExposePropertySymbol<RingSelectorModel>(
            NumericValueWidthName, double.NaN);

        /// <summary>
        /// The property symbol for ValueFormatter
        /// </summary>
        public static readonly PropertySymbol ValueFormatterSymbol = ExposePropertySymbol<RingSelectorModel>(
            ValueFormatterName,
            ValueFormatterConverter.LVFormatterPrefix + ValueFormatterConverter.DefaultLVFormatterSuffix);

        /// <summary>
        /// Maximum property name to be used in various places
        /// </summary>
        public const string MaximumName = "Maximum";

        /// <summary>
        /// Minimum property name to be used in various places
        /// </summary>
        public const string MinimumName = "Minimum";

        /// <summary>
        /// AllowNonSequentialValues property name to be used in various places
        /// </summary>
        public const string AllowNonSequentialValuesName = "AllowNonSequentialValues";

        /// <summary>
        /// NumericValueWidth property name to be used in various places
        /// </summary>
        public const string NumericValueWidthName = "NumericValueWidth";

        /// <summary>
        /// ValueFormatter property name to be used in various places.
        /// </summary>
        public const string ValueFormatterName = "ValueFormatter";

        /// <summary>
        /// Minimum and Maximum are listed together so a change to one can adjust the other.
        /// </summary>
        private readonly string[] _entangledProperties = {MinimumName, MaximumName};

        /// <summary>
        /// Only these ten numeric types may back a ring; the moderator checks binding compatibility
        /// against this exact list.
        /// </summary>
        private ValriTor[] _validValueTypes =
        {
            PFTypes.UInt64,
            PFTypes.UInt32,
            PFTypes.UInt16,
            PFTypes.Int64,
            PFTypes.Int32,
            PFTypes.Int16,
            PFTypes.UInt8,
            PFTypes.Int8,
            PFTypes.Single,
            PFTypes.Double
        };

        /// <summary>
        /// Constructor
        /// </summary>
        protected RingSelectorModel()
        {
        }

        static RingSelectorModel()
        {
            // Registered once per type in the static constructor, so ValueType queries on any ring
            // resolve through this provider before an instance exists.
            ValueTypeSymbol.AttachService(new RingSelectorModelTypeProvider(), typeof (RingSelectorModel));
        }

        /// <summary>
        /// Gets the XML element name of the ring selector
        /// </summary>
        public override XName XmlElementName
        {
            // Changing this name or namespace breaks loading of saved files, which are matched on
            // the same pair in the Create attribute.
            get { return XName.Get(RingName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Create a new instance of the RingSelectorModel
        /// </summary>
        /// <param name="info">The creation info.</param>
        /// <returns>An instance of <see cref="RingSelectorModel"/>.</returns>
        [XmlParserFactoryMethod("RingSelector", FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static RingSelectorModel Create(IElementCreateInfo info)
        {
            // The constructor is protected so the parser and this factory are the only ways in;
            // Init must run before the model is used.
            var model = new RingSelectorModel();
            model.Init(info);
            return model;
        }

        /// <summary>
        /// Gets the parts of the control that can be customized
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // A new array on each get; the content placeholder is the only part given a
                // dynamic position.
                return new[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty,
                        LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(NumericRenderProperties.IncrementBackgroundImageProperty,
                        LocalizedStrings.NumericRenderProperties_IncrementBackgroundImageName),
                    new PartInformation(NumericRenderProperties.DecrementBackgroundImageProperty,
                        LocalizedStrings.NumericRenderProperties_DecrementBackgroundImageName),
                    new PartInformation(LVSelectorRenderProperties.DropDownPopupBackgroundImageProperty,
                        LocalizedStrings.LVSelectorRenderProperties_DropDownPopupBackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty,
                        LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName,
                        PartBehaviors.DynamicPosition)
                };
            }
        }

        /// <summary>
        /// Gets or sets minimum value for the control
        /// </summary>
        public object Minimum
        {
            // Typed as object because the stored value follows ValueType; the ushort defaults are
            // used only until a value is set.
            get { return ImmediateValueOrDefault<object>(MinimumSymbol); }
            set { SetOrReplaceImmediateValue(MinimumSymbol, value); }
        }

        /// <summary>
        /// Gets or sets maximum value for the control
        /// </summary>
        public object Maximum
        {
            get { return ImmediateValueOrDefault<object>(MaximumSymbol); }
            set { SetOrReplaceImmediateValue(MaximumSymbol, value); }
        }        

        /// <summary>
        /// Gets or sets whether to consider the ring control items values as sequential or not.
        /// </summary>
        public bool AllowNonSequentialValues
        {
            get { return ImmediateValueOrDefault<bool>(AllowNonSequentialValuesSymbol); }
            set { SetOrReplaceImmediateValue(AllowNonSequentialValuesSymbol, value); }
        }

        /// <summary>
        /// Gets whether the choices are fixed to particular names and values: a ring's choices are the user's to edit
        /// (as the diagram's ring constant answers).
        /// </summary>
        public bool HasFixedValuesAndNames => false;

        /// <summary>
        /// Gets or sets the extra width for numeric part of the set control
        /// </summary>
        public double NumericValueWidth
        {
            get { return ImmediateValueOrDefault<double>(NumericValueWidthSymbol); }
            set { SetOrReplaceImmediateValue(NumericValueWidthSymbol, value); }
        }

        /// <summary>
        /// Provides the control model type provider for this model.
        /// </summary>
        /// <typeparam name="T">The requested service type.</typeparam>
        /// <returns>The query result.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IControlModelTypeProvider))
            {
                return new QueryResult<T>(new RingSelectorModelTypeProvider() as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// This method is used to get the type of the property.
        /// </summary>
        /// <param name="identifier">the symbol to find the type for</param>
        /// <returns>>the type of the property</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case MaximumName:
                case MinimumName:
                    // Minimum and Maximum take the runtime type of the current ValueType, so their
                    // type changes when the representation changes.
                    return PFTypes.ValriTorToRuntimeType(ValueType);
                case AllowNonSequentialValuesName:
                    return typeof (Boolean);
                case AllowUndefinedValueEntryName:
                    return typeof (Boolean);
                case NumericValueWidthName:
                    return typeof (Double);
                case ValueFormatterName:
                    return typeof(string);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// This method is used to represent the default value for the given symbol
        /// </summary>
        /// <param name="identifier">the symbol to find the default value for</param>
        /// <returns>the default value</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case MaximumName:
                    // The defaults span the full ushort range, 0 to 65535, although the default
                    // ValueType is Int32.
                    return (ushort) 65535;
                case MinimumName:
                    return (ushort) 0;

                case AllowNonSequentialValuesName:
                    return false;
                case AllowUndefinedValueEntryName:
                    return false;
                case NumericValueWidthName:
                    // The symbol default is NaN while this reports 40, so which width applies
                    // depends on which default the caller reads.
                    return 40.00;
                case ValueTypeName:
                    // Int32 is the representation a new ring starts with.
                    return PFTypes.Int32;
                case ValueFormatterName:
                    // Must match the symbol default so an unset formatter and a reset one agree.
                    return ValueFormatterConverter.LVFormatterPrefix + ValueFormatterConverter.DefaultLVFormatterSuffix;
                case ValueName:
                    return 0;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Determines whether the components in this VisualModelBase should be transferred to the new VisualModelBase.
        /// </summary>
        /// <param name="replaced">The old VisualModelBase.</param>
        /// <param name="replacement">The new VisualModelBase.</param>
        /// <returns>
        /// True if the components should be transferred; otherwise, false.
        /// </returns>
        public override bool ShouldTransferComponents(UIModel replaced, UIModel replacement)
        {
            // Components carry over only from an enum selector, and only when neither control
            // depends on a type definition.
            if (!replaced.HasTypeDefinitionDependency() && !replacement.HasTypeDefinitionDependency() &&
                replaced is EnumSelectorModel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets an instance of XamlGenerationHelper associated with this source model.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new RingXamlHelper(this); }
        }

        /// <summary>
        /// An IEnumerable of the names of the properties that are mutually entangled with this one.
        /// For example, Minimum and Maximum are entangled, so changing the Minimum may cause
        /// the Maximum to be adjusted as well.
        /// </summary>
        public override IList<string> EntangledProperties
        {
            get
            {
                // Minimum and Maximum are added to a copy of the base list (a fixed-size array), which stays as it is.
                return base.EntangledProperties.Concat(_entangledProperties).ToList();
            }
        }

        /// <summary>
        /// Returns all valid value types for this movel
        /// </summary>
        /// <returns>List of valid value types for this model.</returns>
        public override IList<ValriTor> GetValidValueTypes()
        {
            return _validValueTypes;
        }

        /// <summary>
        /// Gets a property type moderator for this panel control.
        /// </summary>
        /// <returns>The <see cref="IPropertyTypeModerator"/>.</returns>
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new RingSelectorPropertyTypeModerator(this);
        }

        #region NumericControlModel

        /// <summary>
        /// Setting the representation also retypes the data item, so the bound data follows the new
        /// numeric type.
        /// </summary>
        public ValriTor RepresentationType
        {
            get { return ValueType; }
            set
            {
                ValueType = value;
                UpdateDataItemType(value);
            }
        }

        public ISelectorInfoModel CreateInfoModel()
        {
            return RingSelectorInfoModel.Create(ElementCreateInfo.ForNew);
        }

        public ValriTor ModelType
        {
            get { return ValueType; }
        }

        /// <summary>
        /// Radix and unit annotation are fixed for rings; their setters drop the value, and
        /// CanShowRadix and CanShowUnitAnnotation report false to match.
        /// </summary>
        public SMVisibility RadixVisibility
        {
            get { return SMVisibility.Collapsed; }
            set { }
        }

        public RadixBase Radix
        {
            get { return RadixBase.Decimal; }
            set { }
        }

        public string UnitAnnotation
        {
            get { return string.Empty; }
            set { }
        }


        public string ValueFormatter
        {
            get { return (string) ImmediateValueOrDefault<object>(ValueFormatterSymbol); }
            set { SetOrReplaceImmediateValue(ValueFormatterSymbol, value); }
        }

        public bool CanShowRadix
        {
            get { return false; }
        }

        public bool CanShowUnitAnnotation
        {
            get { return false; }
        }

        /// <summary>
        /// Empty while the representation is unset; otherwise one type, the array of name and value
        /// clusters.
        /// </summary>
        public IEnumerable<ValriTor> DependentTypes
        {
            get
            {
                if (!RepresentationType.IsUnset())
                {
                    return BuildRingClusterArray(ModelType).ToEnumerable();
                }
                return Enumerable.Empty<ValriTor>();
            }
        }

        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            return GetValriTorOfProperty(propertyName, moderatedName, ModelType);
        }

        private static Type GetControlType(ValriTor type)
        {
            // Each numeric kind maps to its own generic runtime control; any other kind throws
            // ArgumentException.
            switch (type.GetKind())
            {
                case ValriTorKind.UInt8:
                    return typeof (RingSelectorUInt8);
                case ValriTorKind.Int8:
                    return typeof (RingSelectorInt8);
                case ValriTorKind.Int16:
                    return typeof (RingSelectorInt16);
                case ValriTorKind.UInt16:
                    return typeof (RingSelectorUInt16);
                case ValriTorKind.Int32:
                    return typeof (RingSelectorInt32);
                case ValriTorKind.UInt32:
                    return typeof (RingSelectorUInt32);
                case ValriTorKind.Int64:
                    return typeof (RingSelectorInt64);
                case ValriTorKind.UInt64:
                    return typeof (RingSelectorUInt64);
                case ValriTorKind.Single:
                    return typeof (RingSelectorSingle);
                case ValriTorKind.Double:
                    return typeof (RingSelectorDouble);
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }

        private static ValriTor GetValriTorOfProperty(string propertyName, string moderatedName, ValriTor propertyType)
        {
            // Only ItemsAndValues has a dynamic type; every other name yields Unset.
            if (moderatedName == "ItemsAndValues")
            {
                return BuildRingClusterArray(propertyType);
            }
            return ValriTor.Unset;
        }

        private static ValriTor BuildRingClusterArray(ValriTor modelType)
        {
            // For an Int32 ring this builds an array of clusters, each holding a String field and
            // an Int32 Value field.
            var clusterBuilder = PFTypes.Factory.DefineCluster();
            clusterBuilder.DefineField(PFTypes.String, "String");
            clusterBuilder.DefineField(modelType, ValueName);
            return clusterBuilder.CreateType().MakeArray();
        }

        public class RingXamlHelper : LVSelectorXamlHelper
        {
            private readonly RingSelectorModel _ringModel;

            public RingXamlHelper(RingSelectorModel model)
            {
                _ringModel = model;
            }

            public override Type ControlType
            {
                get
                {
                    return GetControlType(_ringModel.ValueType);
                }
            }

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case MinimumName:
                    case MaximumName:
                    case ValueFormatterName:
                    case NumericValueWidthName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol,
                PropertyExpression propertyValue,
                TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // A change of value type regenerates the numeric template and, when a type
                // serializer exists, the proxy descriptors for ItemsAndValues.
                if (propertySymbol.Name == ValueTypeName)
                {
                    var template = RingSelectorViewModel.GetDataTemplateXaml(ControlType, _ringModel.ValueType);
                    uiElement.ElementPropertyValues.Add(new NameWithNamespace("LVSelector.NumericValueTemplate",
                        uiElement.ParsedType.Namespace), template);

                    if (context.TypeSerializer != null)
                    {
                        var ringArrayType = _ringModel.GetValriTorOfProperty(String.Empty, "ItemsAndValues");

                        ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors(uiElement, context,
                            ringArrayType,
                            typeof (RuntimeAttachedProperties), "ItemsAndValues",
                            "ItemsAndValuesProxyTypeDescriptor");
                    }
                }
                else if (propertySymbol.Name == ValueFormatterName)
                {
                    // Formatter and width are written as plain attributes with no namespace rather
                    // than through the base visitor.
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace(RingSelectorModel.ValueFormatterName, String.Empty),
                        _ringModel.ValueFormatter);
                }
                else if (propertySymbol.Name == NumericValueWidthName)
                {
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace(RingSelectorModel.NumericValueWidthName, String.Empty),
                        _ringModel.NumericValueWidth);
                }
                else
                {
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }
        }

        /// <summary>
        /// Property Type moderator for ring selector model
        /// </summary>
        protected class RingSelectorPropertyTypeModerator : LVSelectorPropertyTypeModerator
        {
            private readonly IList<ValriTor> _validValueTypes;

            /// <summary>
            /// Initializes a new instance of the <see cref="RingSelectorPropertyTypeModerator"/> class.
            /// </summary>
            /// <param name="model">The <see cref="UIModel"/>.</param>
            public RingSelectorPropertyTypeModerator(LVSelectorModel model)
                : base(model)
            {
                _validValueTypes = model.GetValidValueTypes();
            }

            /// <summary>
            /// Core method that determines is this property is compatible with current binding
            /// </summary>
            /// <param name="propertyName">Name of the property</param>
            /// <param name="newBehavior">New binding behavior</param>
            /// <returns>True if given property type is compatible</returns>
            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName,
                PropertyBindingBehavior newBehavior)
            {
                // Only Value can bind. Enumerations match perfectly, while numeric types match
                // only when they are scalar and in the valid type list.
                if (propertyName == RingSelectorModel.ValueName)
                {
                    if (newBehavior.DataType.IsEnumeration())
                    {
                        return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Ok);
                    }
                    else
                    {
                        return new PropertyTypeCompatibilityResult(newBehavior.DataType.IsNumeric() &&
                                                                   !newBehavior.DataType.IsArray() &&
                                                                   _validValueTypes.Contains(newBehavior.DataType)
                            ? PropertyTypeCompatibility.Compatible
                            : PropertyTypeCompatibility.Incompatible);
                    }
                }
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Incompatible);
            }

            /// <summary>
            /// Gets the dynamic type of a property.
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            /// <param name="moderatedName">Moderated name of the property.</param>
            /// <param name="newtype">The existing type of the pin moderated to this control.</param>
            /// <returns>
            /// The dynamic type of the property.
            /// </returns>
            public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
            {
                return GetValriTorOfProperty(propertyName, moderatedName, newtype);
            }

            /// <summary>
            /// Get control type based on the datatype
            /// </summary>
            /// <param name="type">Type for the control</param>
            /// <returns>Returns type of the control</returns>
            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                return GetControlType(type);
            }
        }

        private class RingSelectorModelTypeProvider : IControlModelTypeProvider
        {
            public ValriTor GetControlType(UIModel controlModel)
            {
                // The cast throws if the provider is given a model other than a ring.
                return ((RingSelectorModel) controlModel).ValueType;
            }
        }

        #endregion
    }
}
