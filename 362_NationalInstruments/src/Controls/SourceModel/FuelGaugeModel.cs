/*
 * Models a fuel gauge control for saving, loading and XAML generation, adding two properties to
 * the vehicle numeric model: a warning arc percentage (default 0.125) and a low-fuel brush
 * (default solid red). Both values sit in the property store under their symbols; the getters read
 * through ImmediateValueOrDefault and the setters through SetOrReplaceImmediateValue.
 * GetPropertyType and DefaultValue answer for these two names and pass every other name to the
 * base class. The parser builds instances through Create, registered under the same element name
 * and namespace that XmlElementName writes. FuelGaugeXamlHelper maps both properties to attributes
 * on the FuelGauge control.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Represents a Fuel Gauge control.
    /// </summary>
    public class FuelGaugeModel : VehicleNumericControlModel
    {
        #region Constants

        /// <summary>
        /// Used by both XmlElementName and the Create factory attribute, so a saved gauge and the
        /// parser agree on the element name.
        /// </summary>
        private const string FuelGaugeName = "FuelGauge";

        #endregion

        /// <summary>
        /// Symbol for WarningArcPercentage.
        /// </summary>
        public static readonly PropertySymbol WarningArcPercentageSymbol = ExposePropertySymbol<FuelGaugeModel>(WarningArcPercentageName, 0.125);

        /// <summary>
        /// Symbol for LowFuelBrush.
        /// </summary>
        public static readonly PropertySymbol LowFuelBrushSymbol = ExposePropertySymbol<FuelGaugeModel>(LowFuelBrushName, new SMSolidColorBrush(SMColors.Red), SMBrushPropertyExpressionSerializer.StaticInstance);

        #region Names for serialization
        /// <summary>
        /// Name for WarningArcPercentage.
        /// </summary>
        public const string WarningArcPercentageName = "WarningArcPercentage";

        /// <summary>
        /// Name for LowFuelBrush.
        /// </summary>
        public const string LowFuelBrushName = "LowFuelBrush";

        #endregion Names for serialization

        /// <summary>
        /// Create a control.
        /// </summary>
        protected FuelGaugeModel()
        {
        }

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            // The namespace must stay identical to the one in Create's XmlParserFactoryMethod
            // attribute, or saved gauges could not be matched back to this factory.
            get { return XName.Get(FuelGaugeName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// Gets the design parts of this control.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // Yields an empty sequence rather than null, so callers can enumerate it and find
                // no design parts.
                yield break;
            }
        }


        /// <summary>
        /// Deserialize FuelGauge from a parse context.
        /// </summary>
        /// <param name="info">context from which to construct FuelGauge.</param>
        /// <returns>FuelGauge object.</returns>
        [XmlParserFactoryMethod(FuelGaugeName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static FuelGaugeModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so this factory is the way outside code gets an
            // instance.
            FuelGaugeModel fuelGauge = new FuelGaugeModel();
            // Init runs only after construction, so it fills in a fully built object from the
            // parse context.
            fuelGauge.Init(info);
            return fuelGauge;
        }

        /// <summary>
        /// Gets or sets WarningArcPercentage.
        /// </summary>
        public double WarningArcPercentage
        {
            get
            {
                // With nothing stored, this returns the 0.125 that was given when the symbol was
                // exposed.
                return ImmediateValueOrDefault<double>(WarningArcPercentageSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(WarningArcPercentageSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets LowFuelBrush.
        /// </summary>
        public SMBrush LowFuelBrush
        {
            // Reads and writes the symbol whose default is a red solid brush, so an unset gauge
            // reports red.
            get
            {
                return ImmediateValueOrDefault<SMBrush>(LowFuelBrushSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(LowFuelBrushSymbol, value);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Matches on the symbol's name string, so any symbol named "WarningArcPercentage" or
            // "LowFuelBrush" gets these types.
            switch (identifier.Name)
            {
                case WarningArcPercentageName:
                    return typeof(double);
                case LowFuelBrushName:
                    return typeof(SMBrush);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // These defaults match the ones passed to ExposePropertySymbol above.
            switch (identifier.Name)
            {
                case WarningArcPercentageName:
                    return 0.125;
                case LowFuelBrushName:
                    // Each call returns a new brush instance, so callers never share one default
                    // brush object.
                    return new SMSolidColorBrush(SMColors.Red);
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                // Each access returns a new helper instance.
                return new FuelGaugeXamlHelper();
            }
        }

        /// <summary>
        /// FuelGauge specific Xaml generation rules.
        /// </summary>
        public class FuelGaugeXamlHelper : VehicleNumericControlXamlHelper
        {

            /// <inheritdoc />
            public override Type ControlType
            {
                get
                {
                    // The generated XAML element is typed as FuelGauge.
                    return typeof(FuelGauge);
                }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // Both gauge properties get the standard attribute name, and every other property
                // keeps the vehicle numeric helper's mapping.
                switch (propertyName.Name)
                {
                    case WarningArcPercentageName:
                    case LowFuelBrushName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
        }
    }
}
