using System;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source model for Attitude
    /// </summary>
    public class AttitudeModelOld : VisualModel, IDirectionalControl, IConfigurationPaneControl
    {
        /// <summary>
        /// Represents symbol for Attitude Roll property.
        /// </summary>
        public static readonly PropertySymbol RollSymbol = UIModel.ExposePropertySymbol<AttitudeModelOld>(RollName, 0.0);
        /// <summary>
        /// Represents symbol for Attitude Pitch property.
        /// </summary>
        public static readonly PropertySymbol PitchSymbol = UIModel.ExposePropertySymbol<AttitudeModelOld>(PitchName, 0.0);
        /// <summary>
        /// Represents symbol for Attitude InteractionMode property.
        /// </summary>
        public static readonly PropertySymbol InteractionModeSymbol = UIModel.ExposePropertySymbol<AttitudeModelOld>(InteractionModeName, NumericPointerInteractionModes.None);
        /// <summary>
        /// Represents symbol for Attitude UpperForeground property.
        /// </summary>
        public static readonly PropertySymbol UpperForegroundSymbol = UIModel.ExposePropertySymbol<AttitudeModelOld>(UpperForegroundName, (object)null);
        /// <summary>
        /// Represents symbol for Attitude UpperBackground property.
        /// </summary>
        public static readonly PropertySymbol UpperBackgroundSymbol = UIModel.ExposePropertySymbol<AttitudeModelOld>(UpperBackgroundName, (object)null);
        /// <summary>
        /// Represents symbol for Attitude LowerForeground property.
        /// </summary>
        public static readonly PropertySymbol LowerForegroundSymbol = UIModel.ExposePropertySymbol<AttitudeModelOld>(LowerForegroundName, (object)null);
        /// <summary>
        /// Represents symbol for Attitude LowerBackground property.
        /// </summary>
        public static readonly PropertySymbol LowerBackgroundSymbol = UIModel.ExposePropertySymbol<AttitudeModelOld>(LowerBackgroundName, (object)null);
        /// <summary>
        /// All InteractionModes combined above
        /// </summary>
        public const NumericPointerInteractionModes AllInteractionModes = NumericPointerInteractionModes.AddArray |
            NumericPointerInteractionModes.Edit | NumericPointerInteractionModes.MouseWheel |
            NumericPointerInteractionModes.RightClickShowsShortcutMenu;

        /// <summary>
        /// Element name for files saved with separate Roll and Pitch doubles; it differs from the
        /// newer model's name so each file format loads into its own class.
        /// </summary>
        private const string AttitudeName = "AttitudeIndicator";

        /// <summary>
        /// Represents the name of the attitude indicator Roll property.
        /// </summary>
        public const string RollName = "Roll";
        /// <summary>
        /// Represents the name of the attitude indicator Pitch property.
        /// </summary>
        public const string PitchName = "Pitch";
        /// <summary>
        /// The name of the InteractionMode property
        /// </summary>
        public const string InteractionModeName = "InteractionMode";
        /// <summary>
        /// The name of the UpperForeground property
        /// </summary>
        public const string UpperForegroundName = "UpperForeground";
        /// <summary>
        /// The name of the UpperBackground property
        /// </summary>
        public const string UpperBackgroundName = "UpperBackground";
        /// <summary>
        /// The name of the LowerForeground property
        /// </summary>
        public const string LowerForegroundName = "LowerForeground";
        /// <summary>
        /// The name of the LowerBackground property
        /// </summary>
        public const string LowerBackgroundName = "LowerBackground";

        /// <summary>
        /// Initializes a new instance of the <see cref="AttitudeModelOld"/> class.
        /// </summary>
        protected AttitudeModelOld()
        {
            // These 250 minimums match the 250.0f that DefaultValue reports for MinWidth and
            // MinHeight.
            MinHeight = 250;
            MinWidth = 250;
        }

        /// <summary>
        /// Gets the XML element name used when saving.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(AttitudeName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates the Attitude Model.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <returns>Attitude model</returns>
        [XmlParserFactoryMethod(AttitudeName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static AttitudeModelOld Create(IElementCreateInfo info)
        {
            // Init applies the create info before the parser gets the new model.
            var AttitudeModel = new AttitudeModelOld();
            AttitudeModel.Init(info);
            return AttitudeModel;
        }

        /// <summary>
        /// Gets the InteractionMode supporting shortcut menu, mouse wheel, and numeric edit
        /// </summary>
        public NumericPointerInteractionModes InteractionMode
        {
            get { return ImmediateValueOrDefault<NumericPointerInteractionModes>(InteractionModeSymbol); }
            // Directionality is worked out from InteractionMode, so the setter compares it before
            // and after the write.
            set
            {
                // Captured before the write; once the new mode is stored, the old directionality
                // can no longer be recovered.
                var oldDirectionality = Directionality;

                SetOrReplaceImmediateValue(InteractionModeSymbol, value);

                // The change notice is raised only when the value moves between None and some
                // flags, not on every edit of the flag set.
                if (oldDirectionality != Directionality)
                {
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        /// <summary>
        /// Gets the value of the Attitude's Roll
        /// </summary>
        public double Roll
        {
            get { return ImmediateValueOrDefault<double>(RollSymbol); }
            set { SetOrReplaceImmediateValue(RollSymbol, value); }
        }

        /// <summary>
        /// Gets the value of the Attitude's Pitch
        /// </summary>
        public double Pitch
        {
            get { return ImmediateValueOrDefault<double>(PitchSymbol); }
            set { SetOrReplaceImmediateValue(PitchSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the UpperForeground color of the attitude control.
        /// </summary>
        public SMColor UpperForeground
        {
            get { return ImmediateValueOrDefault<SMColor>(UpperForegroundSymbol); }
            set { SetOrReplaceImmediateValue(UpperForegroundSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the UpperBackground color of the attitude control.
        /// </summary>
        public SMBrush UpperBackground
        {
            get { return ImmediateValueOrDefault<SMBrush>(UpperBackgroundSymbol); }
            set { SetOrReplaceImmediateValue(UpperBackgroundSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the LowerForeground color of the attitude control.
        /// </summary>
        public SMColor LowerForeground
        {
            get { return ImmediateValueOrDefault<SMColor>(LowerForegroundSymbol); }
            set { SetOrReplaceImmediateValue(LowerForegroundSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the LowerBackground color of the attitude control.
        /// </summary>
        public SMBrush LowerBackground
        {
            get { return ImmediateValueOrDefault<SMBrush>(LowerBackgroundSymbol); }
            set { SetOrReplaceImmediateValue(LowerBackgroundSymbol, value); }
        }

        /// <summary>
        /// Gets the default value for the symbol identified by the specified identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>The default value for that symbol.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case InteractionModeName:
                    return NumericPointerInteractionModes.None;
                // Roll and Pitch both default to 0.0 as doubles, which must agree with the 0.0
                // given when their symbols were exposed.
                case RollName:
                    return 0.0d;
                case PitchName:
                    return 0.0d;
                case UpperForegroundName:
                case LowerForegroundName:
                    return SMColors.Black;
                case UpperBackgroundName:
                case LowerBackgroundName:
                    // A null brush means the sky or ground area is left unfilled, so it shows as
                    // transparent.
                    return null; //transparent
                case "MinWidth":
                case "MinHeight":
                    // Float 250, matching the constructor's minimum size.
                    return 250.0f;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Gets the property type of the specified symbol.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case InteractionModeName:
                    return typeof(NumericPointerInteractionModes);
                case RollName:
                case PitchName:
                    return typeof(double);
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

        /// <summary>
        /// Define how to represent AttitudeModel in XAML.
        /// </summary>
        public class AttitudeXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="AttitudeXamlHelper"/> class 
            /// </summary>
            public AttitudeXamlHelper() { }

            /// <summary>
            /// Gets the type of control supported by this helper.
            /// </summary>
            public override Type ControlType
            {
                get { return typeof (AttitudeIndicator); }
            }

            /// <summary>
            /// Gets the default name of the XML attribute for the specified property name.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // In this model Roll and Pitch are written as plain attributes, unlike the
                    // newer model, which binds a single cluster value.
                    case RollName:
                    case PitchName:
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
        }

        /// <summary>
        /// The XAML generation helper for the AttitudeModel.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new AttitudeXamlHelper(); }
        }

        /// <summary>
        /// Directionality
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                // Any non-None flag combination counts as Control, even one far narrower than
                // AllInteractionModes.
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
                        // Choosing Control overwrites the current flags with the full set.
                        InteractionMode = AllInteractionModes;
                        return;
                    case Directionality.Indicator:
                        InteractionMode = NumericPointerInteractionModes.None;
                        return;
                    default:
                        // Any directionality other than these two has no InteractionMode form, so
                        // it throws.
                        throw new NotSupportedException();
                }
            }
        }
    }
}
