/*
 * Abstract numeric control base that adds five properties: a scale arc, warning arc visibility and
 * brush, a pointer brush and a maximum value. Each property is registered as a static
 * PropertySymbol with a default, plus a serializer where one is needed. Each is read and written
 * as an immediate value through a typed accessor and answered by name in GetPropertyType and
 * DefaultValue, with every other name handed to the base model. The nested abstract XAML helper
 * writes these five properties under their default attribute names.
 */
using System;
using System.Windows;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Represents any vehicle-type numeric.
    /// </summary>
    public abstract class VehicleNumericControlModel : LockedDoubleNumericControlModel
    {
        /// <summary>
        /// Name of the WarningArcVisibility property.
        /// </summary>
        public const string WarningArcVisibilityName = "WarningArcVisibility";

        /// <summary>
        /// Name of the MaximumValue property.
        /// </summary>
        public const string MaximumValueName = "MaximumValue";

        /// <summary>
        /// Name of the PointerBrush property.
        /// </summary>
        public const string PointerBrushName = "PointerBrush";

        /// <summary>
        /// Name of the WarningArcBrush property.
        /// </summary>
        public const string WarningArcBrushName = "WarningArcBrush";

        /// <summary>
        /// Name of the ScaleArc property.
        /// </summary>
        public const string ScaleArcName = "ScaleArc";

        /// <summary>
        /// Registered with the default Visible, which DefaultValue also reports for this name.
        /// </summary>
        public static readonly PropertySymbol WarningArcVisibilitySymbol =
            UIModel.ExposePropertySymbol<VehicleNumericControlModel>(
            WarningArcVisibilityName,
            Visibility.Visible);

        /// <summary>
        /// MaximumValue property symbol.
        /// </summary>
        public static readonly PropertySymbol MaximumValueSymbol =
            UIModel.ExposePropertySymbol<VehicleNumericControlModel>(
            MaximumValueName,
            double.MaxValue);

        /// <summary>
        /// Both brush symbols are registered with a solid brush default and the SMBrush serializer;
        /// DefaultValue builds brushes from the same four arguments, so a change to either default
        /// must be made in both places.
        /// </summary>
        public static readonly PropertySymbol PointerBrushSymbol =
            UIModel.ExposePropertySymbol<VehicleNumericControlModel>(
            PointerBrushName,
            new SMSolidColorBrush(byte.MaxValue, byte.MaxValue, 140, 30),
            SMBrushPropertyExpressionSerializer.StaticInstance);
        public static readonly PropertySymbol WarningArcBrushSymbol =
            UIModel.ExposePropertySymbol<VehicleNumericControlModel>(
            WarningArcBrushName,
            new SMSolidColorBrush(byte.MaxValue, byte.MaxValue, 163, 75),
            SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// ScaleArc property symbol.
        /// </summary>
        public static readonly PropertySymbol ScaleArcSymbol =
            UIModel.ExposePropertySymbol<VehicleNumericControlModel>(
            ScaleArcName,
            new ArcSweep(240, -300).SafeFreeze(),
            ScaleArcPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Reads the stored arc, or the symbol's default, which had SafeFreeze applied to it at
        /// registration.
        /// </summary>
        public ArcSweep ScaleArc
        {
            get
            {
                return this.ImmediateValueOrDefault<ArcSweep>(VehicleNumericControlModel.ScaleArcSymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(VehicleNumericControlModel.ScaleArcSymbol, value);
            }
        }

        /// <summary>
        /// WarningArc Visibility.
        /// </summary>
        public Visibility WarningArcVisibility
        {
            get
            {
                return this.ImmediateValueOrDefault<Visibility>(VehicleNumericControlModel.WarningArcVisibilitySymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(VehicleNumericControlModel.WarningArcVisibilitySymbol, value);
            }
        }

        /// <summary>
        /// MaximumValue.
        /// </summary>
        public double MaximumValue
        {
            get
            {
                // With no stored value this yields double.MaxValue from the symbol registration.
                return this.ImmediateValueOrDefault<double>(VehicleNumericControlModel.MaximumValueSymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(VehicleNumericControlModel.MaximumValueSymbol, value);
            }
        }

        public SMBrush PointerBrush
        {
            get
            {
                // Typed as SMBrush, so any brush kind can be stored, although the default is a
                // solid color brush.
                return this.ImmediateValueOrDefault<SMBrush>(VehicleNumericControlModel.PointerBrushSymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(VehicleNumericControlModel.PointerBrushSymbol, value);
            }
        }
        public SMBrush WarningArcBrush
        {
            get
            {
                return this.ImmediateValueOrDefault<SMBrush>(VehicleNumericControlModel.WarningArcBrushSymbol);
            }

            set
            {
                this.SetOrReplaceImmediateValue(VehicleNumericControlModel.WarningArcBrushSymbol, value);
            }
        }
        /// <summary>
        /// GetPropertyType.
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // PointerBrush and WarningArcBrush share a case because both are SMBrush; unmatched
            // names, such as those of base or derived properties, go to the base model.
            switch (identifier.Name)
            {
                case ScaleArcName:
                    return typeof(ArcSweep);
                case WarningArcVisibilityName:
                    return typeof(Visibility);
                case MaximumValueName:
                    return typeof(double);
                case PointerBrushName:
                case WarningArcBrushName:
                    return typeof(SMBrush);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// DefaultValue.
        /// </summary>
        /// <param name="identifier">PropertySymbol.</param>
        /// <returns>Object.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            // Matches the defaults registered on the symbols but builds new objects on each call,
            // so two ScaleArc requests return two distinct ArcSweep instances. Any default edited
            // here must also be edited on its symbol.
            switch (identifier.Name)
            {
                case ScaleArcName:
                    return new ArcSweep(240, -300);
                case WarningArcVisibilityName:
                    return Visibility.Visible;
                case MaximumValueName:
                    return double.MaxValue;
                case PointerBrushName:
                    return new SMSolidColorBrush(byte.MaxValue, byte.MaxValue, 140, 30);
                case WarningArcBrushName:
                    return new SMSolidColorBrush(byte.MaxValue, byte.MaxValue, 163, 75);
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Constructor meant to be used by using injection that uses <see cref="IXNodeActivator"/>
        /// </summary>
        protected VehicleNumericControlModel()
        {
        }

        /// <summary>
        /// Abstract helper for the XAML generation of derived controls; it sets only the attribute
        /// naming for the five properties above and leaves everything else to
        /// NumericControlXamlHelper and its subclasses.
        /// </summary>
        public abstract class VehicleNumericControlXamlHelper : NumericControlXamlHelper
        {
            /// <summary>
            /// AttributeName.
            /// </summary>
            /// <param name="model">Model.</param>
            /// <param name="propertyName">PropertyName.</param>
            /// <returns>NameWithNamespace.</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // The five names declared by the model map to their default attribute names;
                // anything else, including properties of derived models, uses the base naming.
                switch (propertyName.Name)
                {
                    case WarningArcVisibilityName:
                    case MaximumValueName:
                    case PointerBrushName:
                    case WarningArcBrushName:
                    case ScaleArcName:
                        {
                            return DefaultAttributeName(propertyName);
                        }

                    default:
                        {
                            return base.AttributeName(model, propertyName);
                        }
                }
            }
        }
    }
}
