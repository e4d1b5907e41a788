/*
 * Defines the source model for an attitude indicator whose value is a two-field Roll/Pitch
 * cluster, with upper and lower foreground and background styling and an interaction mode, each
 * kept under a property symbol that is read through ImmediateValueOrDefault and written through
 * SetOrReplaceImmediateValue. DefaultValue and GetPropertyType answer by property name for these
 * symbols and hand any other name to the base class. Directionality is not stored; it is derived
 * from InteractionMode, and setting it writes InteractionMode, whose setter announces a
 * Directionality change only when the derived value flips. The nested XAML helper gives the
 * styling properties default attribute names and binds Value through a runtime attached property.
 * AttitudeIndicatorPropertyInfo names Value as the default bindable property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataValues;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    public class AttitudeModel : VisualModel, IDirectionalControl, IConfigurationPaneControl
    {
        /// <summary>
        /// The registered default is a cluster with fields Roll and Pitch, both 0.0; DefaultValue
        /// builds a fresh cluster with the same fields and zeros on each call, so the two must be
        /// kept in step by hand.
        /// </summary>
        new public static readonly PropertySymbol ValueSymbol = UIModel.ExposePropertySymbol<AttitudeModel>(ValueName, new DynamicCluster(new[] {"Roll", "Pitch"}, new object[] { 0.0, 0.0}));
        public static readonly PropertySymbol InteractionModeSymbol = UIModel.ExposePropertySymbol<AttitudeModel>(InteractionModeName, NumericPointerInteractionModes.None);
        /// <summary>
        /// The four styling symbols register a null default callback and persist through the brush
        /// expression serializer; DefaultValue reports black for the foregrounds and null for the
        /// backgrounds.
        /// </summary>
        public static readonly PropertySymbol UpperForegroundSymbol = UIModel.ExposePropertySymbol<AttitudeModel>(UpperForegroundName, (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);
        public static readonly PropertySymbol UpperBackgroundSymbol = UIModel.ExposePropertySymbol<AttitudeModel>(UpperBackgroundName, (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);
        public static readonly PropertySymbol LowerForegroundSymbol = UIModel.ExposePropertySymbol<AttitudeModel>(LowerForegroundName, (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);
        public static readonly PropertySymbol LowerBackgroundSymbol = UIModel.ExposePropertySymbol<AttitudeModel>(LowerBackgroundName, (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// Every interaction flag the editable indicator turns on; Directionality maps Control
        /// to exactly this set, so adding a flag here changes what "editable" means.
        /// </summary>
        public const NumericPointerInteractionModes AllInteractionModes = NumericPointerInteractionModes.AddArray |
            NumericPointerInteractionModes.Edit | NumericPointerInteractionModes.MouseWheel |
            NumericPointerInteractionModes.RightClickShowsShortcutMenu;
        
        /// <summary>
        /// The same name feeds both XmlElementName and the parser factory attribute on Create, so
        /// changing it changes which saved element maps to this class on save and on load alike.
        /// </summary>
        private const string AttitudeName = "AttitudeIndicatorNew";

        new public const string ValueName = "Value";
        public const string InteractionModeName = "InteractionMode";
        public const string UpperForegroundName = "UpperForeground";
        public const string UpperBackgroundName = "UpperBackground";
        public const string LowerForegroundName = "LowerForeground";
        public const string LowerBackgroundName = "LowerBackground";

        /// <summary>
        /// Instances come from Create, which constructs and then runs Init with the create info;
        /// the 250 minimums here match the 250.0f that DefaultValue reports for MinWidth and
        /// MinHeight.
        /// </summary>
        protected AttitudeModel()
        {
            MinHeight = 250;
            MinWidth = 250;
        }

        public override XName XmlElementName
        {
            get { return XName.Get(AttitudeName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        [XmlParserFactoryMethod(AttitudeName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static AttitudeModel Create(IElementCreateInfo info)
        {
            var AttitudeModel = new AttitudeModel();
            AttitudeModel.Init(info);
            return AttitudeModel;
        }

        public NumericPointerInteractionModes InteractionMode
        {
            get { return ImmediateValueOrDefault<NumericPointerInteractionModes>(InteractionModeSymbol); }
            set
            {
                // Directionality is read before and after the write so that the change is enlisted
                // only on a flip: going from Edit to Edit plus MouseWheel stays Control and
                // enlists nothing, while going from None to Edit enlists a Directionality change.
                var oldDirectionality = Directionality;
                SetOrReplaceImmediateValue(InteractionModeSymbol, value);
                if (oldDirectionality != Directionality)
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        new public ICluster Value
        {
            get { return ImmediateValueOrDefault<ICluster>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        public SMColor UpperForeground
        {
            get { return ImmediateValueOrDefault<SMColor>(UpperForegroundSymbol); }
            set { SetOrReplaceImmediateValue(UpperForegroundSymbol, value); }
        }

        public SMBrush UpperBackground
        {
            get { return ImmediateValueOrDefault<SMBrush>(UpperBackgroundSymbol); }
            set { SetOrReplaceImmediateValue(UpperBackgroundSymbol, value); }
        }

        public SMColor LowerForeground
        {
            get { return ImmediateValueOrDefault<SMColor>(LowerForegroundSymbol); }
            set { SetOrReplaceImmediateValue(LowerForegroundSymbol, value); }
        }

        public SMBrush LowerBackground
        {
            get { return ImmediateValueOrDefault<SMBrush>(LowerBackgroundSymbol); }
            set { SetOrReplaceImmediateValue(LowerBackgroundSymbol, value); }
        }

        /// <summary>
        /// Matching is by symbol name, so a symbol from another owner with the same name gets the
        /// same default.
        /// </summary>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case InteractionModeName:
                    return NumericPointerInteractionModes.None;
                case ValueName:
                    return new DynamicCluster(new[] { "Roll", "Pitch" }, new object[] { 0.0, 0.0 });
                case UpperForegroundName:
                case LowerForegroundName:
                    return SMColors.Black;
                case UpperBackgroundName:
                case LowerBackgroundName:
                    return null; //transparent
                // These are base-class properties, named by literal here; the float 250.0f is what
                // this model reports as their default.
                case "MinWidth":
                case "MinHeight":
                    return 250.0f;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Value is reported as the ICluster interface, not the concrete DynamicCluster used for
        /// its default.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case InteractionModeName:
                    return typeof(NumericPointerInteractionModes);
                case ValueName:
                    return typeof(ICluster);
                case UpperForegroundName:
                case LowerForegroundName:
                    return typeof(SMColor);
                case UpperBackgroundName:
                case LowerBackgroundName:
                    return typeof(SMBrush);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        public class AttitudeXamlHelper : PanelControlXamlGenerationHelper
        {
            public AttitudeXamlHelper() { }

            public override Type ControlType
            {
                get { return typeof (AttitudeIndicator); }
            }

            /// <summary>
            /// Value is absent from this list and falls to the base naming, because VisitProperty
            /// writes Value itself under a different attribute.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case InteractionModeName:
                    case UpperBackgroundName:
                    case UpperForegroundName:
                    case LowerBackgroundName:
                    case LowerForegroundName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case ValueName:
                        // Value is expected to arrive as a markup extension expression, from which
                        // a binding is built using the context's generation hints.
                        var bindingExpression = (propertyValue as MarkupExtensionExpression).CreateBindingExpression(propertySymbol, context.Hints);
                        // The binding is attached to the AttitudeIndicatorRuntimeManager.Value
                        // attached property in the PanelRuntime assembly instead of to a property
                        // of the control, so Value never reaches base.VisitProperty.
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace("AttitudeIndicatorRuntimeManager.Value", "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime"), bindingExpression);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }

        /// <summary>
        /// Each read returns a new helper instance.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new AttitudeXamlHelper(); }
        }

        public Directionality Directionality
        {
            get
            {
                // Only an exact None counts as Indicator; any nonzero flag set, even one narrower
                // than AllInteractionModes, reads back as Control.
                if (InteractionMode == NumericPointerInteractionModes.None)
                {
                    return Directionality.Indicator;
                }
                else
                {
                    return Directionality.Control;
                }
            }
            set
            {
                switch (value)
                {
                    case Directionality.Control:
                        // Setting Control turns on every flag in AllInteractionModes,
                        // replacing any narrower set chosen before.
                        InteractionMode = AllInteractionModes;
                        return;
                    case Directionality.Indicator:
                        // Clearing every flag makes the getter read Indicator; both branches
                        // assign through the InteractionMode setter, so the Directionality change
                        // is enlisted when the value flips.
                        InteractionMode = NumericPointerInteractionModes.None;
                        return;
                    default:
                        // Only Control and Indicator can be represented through
                        // InteractionMode; any other value throws.
                        throw new NotSupportedException();
                }
            }
        }
    }

    [ExportModelPropertyInfo(typeof(AttitudeModel))]
    public class AttitudeIndicatorPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Value, the Roll/Pitch cluster, is the property offered first when the control is bound.
        /// </summary>
        public PropertySymbol DefaultBindableProperty
        {
            get { return AttitudeModel.ValueSymbol; }
        }

        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            // An empty sequence marks no property as non-bindable, so every exposed property of
            // the model may be bound.
            get { return Enumerable.Empty<PropertySymbol>(); }
        }
    }
}
