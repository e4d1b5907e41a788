using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Base class that defines the common properties of array and table
    /// </summary>
    public abstract class TabularControlModel : PanelControlModel
    {
        /// <summary>
        /// Name of the AlternatingRowBackgrounds property
        /// </summary>
        public const string AlternatingRowBackgroundsName = "AlternatingRowBackgrounds";

        /// <summary>Symbol for AlternatingRowBackgrounds</summary>
        public static readonly PropertySymbol AlternatingRowBackgroundsSymbol = UIModel.ExposePropertySymbol<TabularControlModel>(AlternatingRowBackgroundsName, true).WithOverridableMetadata();

        /// <summary>
        /// Getter/setter for the property that determines whether the row backgrounds alternate between two different
        /// colors.
        /// </summary>
        public bool AlternatingRowBackgrounds
        {
            get
            {
                return ImmediateValueOrDefault<bool>(AlternatingRowBackgroundsSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(AlternatingRowBackgroundsSymbol, value);
            }
        }

        /// <summary>
        /// Name of the HeaderForeground property.
        /// </summary>
        public const string HeaderForegroundName = "HeaderForeground";

        /// <summary>
        /// This key names the theme resource that a HeaderForeground value overrides in the
        /// generated markup.
        /// </summary>
        internal const string HeaderForegroundBrushKey = "text_dynamic";

        /// <summary>Symbol for HeaderForeground</summary>
        public static readonly PropertySymbol HeaderForegroundSymbol = UIModel.ExposePropertySymbol<TabularControlModel>(HeaderForegroundName, SMColors.NIBlack);

        /// <summary>
        /// Header Foreground
        /// </summary>
        public SMColor HeaderForeground
        {
            get
            {
                return ImmediateValueOrDefault<SMColor>(HeaderForegroundSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(HeaderForegroundSymbol, value);
            }
        }

        /// <summary>
        /// Name of the HeaderBackground property.
        /// </summary>
        public const string HeaderBackgroundName = "HeaderBackground";

        /// <summary>
        /// This key names the theme resource that a HeaderBackground value overrides in the
        /// generated markup.
        /// </summary>
        internal const string HeaderBackgroundBrushKey = "brush02";

        /// <summary>
        /// Symbol for HeaderBackground
        /// </summary>
        public static readonly PropertySymbol HeaderBackgroundSymbol = UIModel.ExposePropertySymbol<TabularControlModel>(HeaderBackgroundName, default(GetDefaultValueCallback), SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Header Background
        /// </summary>
        public SMBrush HeaderBackground
        {
            get
            {
                return ImmediateValueOrDefault<SMBrush>(HeaderBackgroundSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(HeaderBackgroundSymbol, value);
            }
        }

        /// <summary>
        /// Name of the HorizontalGridLineVisibility property
        /// </summary>
        public const string HorizontalGridLineVisibilityName = "HorizontalGridLineVisibility";

        /// <summary>
        /// The horizontal grid lines are visible by default.
        /// </summary>
        public static readonly PropertySymbol HorizontalGridLineVisibilitySymbol = UIModel.ExposePropertySymbol<TabularControlModel>(HorizontalGridLineVisibilityName, Visibility.Visible);

        /// <summary>
        /// Sets the visibility state of the horizontal grid lines
        /// </summary>
        public Visibility HorizontalGridLineVisibility
        {
            get
            {
                return ImmediateValueOrDefault<Visibility>(HorizontalGridLineVisibilitySymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(HorizontalGridLineVisibilitySymbol, value);
            }
        }

        /// <summary>
        /// Name of the VerticalGridLineVisibility property
        /// </summary>
        public const string VerticalGridLineVisibilityName = "VerticalGridLineVisibility";

        /// <summary>
        /// The vertical grid lines are visible by default.
        /// </summary>
        public static readonly PropertySymbol VerticalGridLineVisibilitySymbol = UIModel.ExposePropertySymbol<TabularControlModel>(VerticalGridLineVisibilityName, Visibility.Visible);

        /// <summary>
        /// Sets the visibility state of the vertical grid lines
        /// </summary>
        public Visibility VerticalGridLineVisibility
        {
            get
            {
                return ImmediateValueOrDefault<Visibility>(VerticalGridLineVisibilitySymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(VerticalGridLineVisibilitySymbol, value);
            }
        }

        /// <summary>
        /// Name of the ColumnHeaderVisibility property
        /// </summary>
        public const string ColumnHeaderVisibilityName = "ColumnHeaderVisibility";

        /// <summary>Symbol for ColumnHeaderVisibility</summary>
        public static readonly PropertySymbol ColumnHeaderVisibilitySymbol = UIModel.ExposePropertySymbol<TabularControlModel>(ColumnHeaderVisibilityName, Visibility.Visible);

        /// <summary>
        /// Sets the visibility state of the column headers
        /// </summary>
        public Visibility ColumnHeaderVisibility
        {
            get
            {
                return ImmediateValueOrDefault<Visibility>(ColumnHeaderVisibilitySymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ColumnHeaderVisibilitySymbol, value);
            }
        }

        /// <summary>
        /// Name of the RowHeaderVisibility property
        /// </summary>
        public const string RowHeaderVisibilityName = "RowHeaderVisibility";

        /// <summary>Symbol for RowHeaderVisibility</summary>
        public static readonly PropertySymbol RowHeaderVisibilitySymbol = UIModel.ExposePropertySymbol<TabularControlModel>(RowHeaderVisibilityName, Visibility.Visible);

        /// <summary>
        /// Sets the visibility state of the row headers
        /// </summary>
        public Visibility RowHeaderVisibility
        {
            get
            {
                return ImmediateValueOrDefault<Visibility>(RowHeaderVisibilitySymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(RowHeaderVisibilitySymbol, value);
            }
        }

        /// <summary>
        /// The name of the CanUserSortColumns property.
        /// </summary>
        public const string CanUserSortColumnsName = "CanUserSortColumns";

        /// <summary>Symbol for CanUserSortColumns</summary>
        public static readonly PropertySymbol CanUserSortColumnsSymbol = UIModel.ExposePropertySymbol<TabularControlModel>(CanUserSortColumnsName, false);

        /// <summary>
        /// Gets or sets a value indicating whether the user can sort the table by
        /// clicking on a column header.
        /// </summary>
        public bool CanUserSortColumns
        {
            get
            {
                return ImmediateValueOrDefault<bool>(CanUserSortColumnsSymbol);
            }
            set
            {
                // The hook runs before the new value is stored, so a derived class reading
                // CanUserSortColumns in the hook still sees the old value.
                CanUserSortColumnsChanging(value);

                SetOrReplaceImmediateValue(CanUserSortColumnsSymbol, value);
            }
        }

        /// <summary>
        /// Method that can be hooked up by derived classes to handle CanUserSortColumnsChanged events.
        /// </summary>
        /// <param name="newValue">New value for CanUserSortColumns</param>
        protected virtual void CanUserSortColumnsChanging(bool newValue)
        {
        }

        /// <summary>
        /// Name of RowHeaderWidth property
        /// </summary>
        public const string RowHeaderWidthName = "RowHeaderWidth";

        /// <summary>Symbol for RowHeaderWidth</summary>
        public static readonly PropertySymbol RowHeaderWidthSymbol = UIModel.ExposePropertySymbol<TabularControlModel>(RowHeaderWidthName, double.NaN);

        /// <summary>
        /// Width for the row header
        /// </summary>
        public double RowHeaderWidth
        {
            get
            {
                return ImmediateValueOrDefault<double>(RowHeaderWidthSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(RowHeaderWidthSymbol, value);
            }
        }

        /// <summary>
        /// Name of IsReadOnly property
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";

        /// <summary>Symbol for IsReadOnly</summary>
        public static readonly PropertySymbol IsReadOnlySymbol = UIModel.ExposePropertySymbol<TabularControlModel>(IsReadOnlyName, true);

        /// <summary>
        /// When true, a control is read-only
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return ImmediateValueOrDefault<bool>(IsReadOnlySymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);
            }
        }

        /// <summary>
        /// <see cref="Model.GetPropertyType"/>
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Only the two header properties report their value types here. Every other property
            // falls through to the base class.
            switch (identifier.Name)
            {
                case HeaderBackgroundName:
                    return typeof(SMBrush);
                case HeaderForegroundName:
                    return typeof(SMColor);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// We explicitly create the XAML for this control using the XamlGenerationHelper
        /// </summary>
        protected abstract class TabularControlXamlGenerationHelperBase : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// <see cref="PanelControlXamlGenerationHelper.AttributeName"/>
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // These use the default attribute name
                    case RowHeaderWidthName:
                    case HorizontalGridLineVisibilityName:
                    case VerticalGridLineVisibilityName:
                    case ColumnHeaderVisibilityName:
                    case RowHeaderVisibilityName:
                    case CanUserSortColumnsName:
                    case IsReadOnlyName:
                    case HeaderForegroundName:
                    case HeaderBackgroundName:
                        return DefaultAttributeName(propertyName);

                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// <see cref="PanelControlXamlGenerationHelper.VisitProperty"/>
            /// </summary>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // For any model that is not a TabularControlModel, nothing is written, and the
                // base visitor is not called either.
                if (model is TabularControlModel)
                {
                    switch (propertySymbol.Name)
                    {
                        case RowHeaderWidthName:
                        {
                            var attributeName = AttributeName(model, propertySymbol);
                            // The invariant culture keeps the decimal separator a period whatever
                            // the machine's locale, so the markup parses the same everywhere. For
                            // example, 42.5 is written as "42.5" and never as "42,5". The default
                            // NaN is written as "NaN".
                            var value = ((double)propertyValue.CurrentValue).ToString(System.Globalization.CultureInfo.InvariantCulture);
                            uiElement.AttributePropertyValues.Add(attributeName, value);
                            break;
                        }
                        case HeaderForegroundName:
                        {
                            // The colour is wrapped in a solid brush because the theme override
                            // call takes a brush. The header background below is already stored as
                            // a brush and is passed through as it is.
                            var brush = new SMSolidColorBrush((SMColor)propertyValue.CurrentValue);
                            // The header colour is written as an override of the theme resource
                            // named by HeaderForegroundBrushKey, not as a plain attribute, so
                            // AttributeName is not used for it here.
                            ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(HeaderForegroundBrushKey, brush, uiElement, context);
                            break;
                        }
                        case HeaderBackgroundName:
                        {
                            ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(HeaderBackgroundBrushKey, (SMBrush)propertyValue.CurrentValue, uiElement, context);
                            break;
                        }
                        case CanUserSortColumnsName:
                        case ColumnHeaderVisibilityName:
                        case HorizontalGridLineVisibilityName:
                        case IsReadOnlyName:
                        case RowHeaderVisibilityName:
                        case VerticalGridLineVisibilityName:
                            // These values are added as the property expression itself, not as
                            // converted text.
                            uiElement.AttributePropertyValues.Add(AttributeName(model, propertySymbol), propertyValue);
                            break;
                        default:
                            // Properties not listed above, including AlternatingRowBackgrounds, go
                            // to the base visitor. AlternatingRowBackgrounds is also handled in
                            // GenerateAdditionalData.
                            base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                            break;
                    }
                }
            }

            /// <summary>
            /// Generates the row height and alternating row background attributes.
            /// </summary>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Base attributes are generated first, and the row height and alternating
                // background attributes are then added to the same element.
                base.GenerateAdditionalData(model, uiElement, context);
                // This cast throws for a model of any other type. Unlike VisitProperty, this
                // method has no type check.
                var thisModel = (TabularControlModel)model;
                // DefaultRowHeight starts at -1, so no RowHeight attribute is written unless a
                // value of zero or more has been set. Zero passes this check and is written as a
                // row height of zero.
                if (thisModel.DefaultRowHeight >= 0)
                {
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace("RowHeight", string.Empty), thisModel.DefaultRowHeight);
                }

                // The attribute is written only when alternating backgrounds are off. It sets the
                // control's AlternatingRowBackgrounds to a null markup value. When the property is
                // true, nothing is emitted and the control keeps its own alternating backgrounds.
                if (!thisModel.AlternatingRowBackgrounds)
                {
                    // This attribute is qualified with the namespace of the generated control type
                    // rather than an empty namespace, unlike the RowHeight attribute above.
                    var name = new NameWithNamespace(AlternatingRowBackgroundsName, ReflectionHelpers.GetXmlnsFromType(ControlType));
                    uiElement.AttributePropertyValues.Add(name, "{x:Null}");
                }
            }
        }

        /// <summary>
        /// Gets or sets the default height for the rows of the control representation. A negative value means the
        /// default height for the representation will be used.
        /// </summary>
        public double DefaultRowHeight { get; set; } = -1;
    }
}
