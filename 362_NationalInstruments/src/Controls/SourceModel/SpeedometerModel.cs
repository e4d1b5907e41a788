using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source model for a <see cref="NationalInstruments.Controls.Speedometer"/>.
    /// </summary>
    public class SpeedometerModel : VehicleNumericControlModel
    {
        #region Public Identifier Names

        /// <summary>
        /// The property definition name for <see cref="DependentScaleVisibility"/>.
        /// </summary>
        public const string DependentScaleVisibilityName = "DependentScaleVisibility";

        /// <summary>
        /// The property definition name for <see cref="WarningArcThreshold"/>.
        /// </summary>
        public const string WarningArcThresholdName = "WarningArcThreshold";
        
        /// <summary>
        /// The property definition name for <see cref="ScaleType"/>.
        /// </summary>
        public const string ScaleTypeName = "ScaleType";

        #endregion

        private const string SpeedometerName = "Speedometer";

        /// <summary>
        /// Initializes a new instance of the <see cref="SpeedometerModel"/> class.
        /// </summary>
        protected SpeedometerModel()
        {
        }

        /// <summary>
        /// Gets the XML element name of this model.
        /// </summary>
        public override XName XmlElementName => XName.Get(SpeedometerName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates a new model.
        /// </summary>
        /// <param name="info">The instance creation info.</param>
        /// <returns>The new model.</returns>
        [XmlParserFactoryMethod(SpeedometerName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static SpeedometerModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so this factory is the only way the XML parser obtains
            // a model; Init must run before the model is returned.
            SpeedometerModel newModel = new SpeedometerModel();
            newModel.Init(info);
            return newModel;
        }

        /// <inheritdoc cref="UIModel.ControlDesignParts"/>
        public override IEnumerable<PartInformation> ControlDesignParts => Enumerable.Empty<PartInformation>();

        #region Public Properties

        /// <summary>
        /// The property that controls the visibility of KPH/MPH labels. Sets the <see cref="Speedometer.DependentScaleVisibility"/>
        /// value.
        /// </summary>
        public Visibility DependentScaleVisibility
        {
            // Reads fall back to the default registered with the symbol (Visible) when no
            // immediate value has been set.
            get => ImmediateValueOrDefault<Visibility>(DependentScaleVisibilitySymbol);
            set => SetOrReplaceImmediateValue(DependentScaleVisibilitySymbol, value);
        }

        /// <summary>
        /// The property that controls the range of the warning arcs. Sets the <see cref="Speedometer.WarningArcThreshold"/>
        /// value.
        /// </summary>
        public double WarningArcThreshold
        {
            // Defaults to 0.0 when unset, matching both the symbol registration and DefaultValue
            // below.
            get => ImmediateValueOrDefault<double>(WarningArcThresholdSymbol);
            set => SetOrReplaceImmediateValue(WarningArcThresholdSymbol, value);
        }

        /// <summary>
        /// The property that controls whether the scale is in miles (mph) or kilometers (kph).
        /// Sets the <see cref="Speedometer.ScaleType"/> value.
        /// </summary>
        public SpeedometerScaleType ScaleType
        {
            // Defaults to Mph when unset; the enum serializer on the symbol controls how the value
            // is persisted.
            get => ImmediateValueOrDefault<SpeedometerScaleType>(ScaleTypeSymbol);
            set => SetOrReplaceImmediateValue(ScaleTypeSymbol, value);
        }

        #endregion

        #region Public Identifier Fields

        /// <summary>
        /// The symbol that defines <see cref="DependentScaleVisibility"/>.
        /// </summary>
        public static readonly PropertySymbol DependentScaleVisibilitySymbol =
            ExposePropertySymbol<SpeedometerModel>(DependentScaleVisibilityName, Visibility.Visible);

        /// <summary>
        /// The symbol that defines <see cref="WarningArcThreshold"/>.
        /// </summary>
        public static readonly PropertySymbol WarningArcThresholdSymbol =
            ExposePropertySymbol<SpeedometerModel>(WarningArcThresholdName, 0.0);
        
        /// <summary>
        /// The symbol which defines <see cref="ScaleType"/>.
        /// </summary>
        public static readonly PropertySymbol ScaleTypeSymbol =
            ExposePropertySymbol<SpeedometerModel>(
                ScaleTypeName,
                SpeedometerScaleType.Mph,
                EnumObjectPropertySerializer.StaticInstance);

        #endregion

        #region PropertyProvider Overrides

        /// <inheritdoc cref="PropertyProvider.GetPropertyType(PropertySymbol)"/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // The type returned here must match the type each symbol was registered with, or
            // values will not round-trip through the property system.
            switch (identifier.Name)
            {
                case DependentScaleVisibilityName:
                    return typeof(Visibility);
                case WarningArcThresholdName:
                    return typeof(double);
                case ScaleTypeName:
                    return typeof(SpeedometerScaleType);
            }

            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc cref="PropertyProvider.DefaultValue(PropertySymbol)"/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // These defaults duplicate the values passed to ExposePropertySymbol; change both
            // together or unset properties will report different defaults depending on the path
            // used.
            switch (identifier.Name)
            {
                case DependentScaleVisibilityName:
                    return Visibility.Visible;
                case WarningArcThresholdName:
                    return 0.0;
                case ScaleTypeName:
                    return SpeedometerScaleType.Mph;
            }

            return base.DefaultValue(identifier);
        }

        #endregion

        #region XamlHelper

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper => new SpeedometerXamlHelper();

        /// <summary>
        /// Holds codegen-specific APIs to assist in the serialization of <see cref="SpeedometerModel"/>
        /// instances to XAML.
        /// </summary>
        public class SpeedometerXamlHelper : VehicleNumericControlXamlHelper
        {
            /// <inheritdoc />
            public override Type ControlType => typeof(Speedometer);

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // The three speedometer properties map to attributes of the same name on the
                // control in generated XAML; everything else defers to the vehicle numeric helper.
                switch (propertyName.Name)
                {
                    case DependentScaleVisibilityName:
                    case WarningArcThresholdName:
                    case ScaleTypeName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
        }
  
        #endregion
    }
}
