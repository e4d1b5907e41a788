using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    ///<summary>
    /// Model for the LV64 Compass
    ///</summary>    
    public class CompassModel : LockedDoubleNumericControlModel, IDirectionalControl
    {
        /// <summary>
        /// The visibility of the marker when the control is reversed. The default value is Visible
        /// </summary>        
        public static readonly PropertySymbol ReverseNeedleVisibilitySymbol =
            ExposePropertySymbol<CompassModel>(ReverseNeedleVisibilityName, Visibility.Visible);

        /// <summary>
        /// Use animation when the value of the control is changed. The default value is true.
        /// </summary>        
        public static readonly PropertySymbol UseAnimationSymbol =
            ExposePropertySymbol<CompassModel>(UseAnimationName, true);

        /// <summary>
        /// The visibility of numeric heading, the default value is visible.
        /// </summary>
        public static readonly PropertySymbol NumericHeadingVisibilitySymbol =
            ExposePropertySymbol<CompassModel>(NumericHeadingVisibilityName, Visibility.Visible);

        /// <summary>
        /// Defines which parts of the user interface are used to interact with the control and which actions are possible.
        /// </summary>
        public static readonly PropertySymbol InteractionModeSymbol =
            ExposePropertySymbol<CompassModel>(InteractionModeName, CompassInteractionModes.None);

        /// <see cref="CompassInteractionModes"/>
        public const CompassInteractionModes AllInteractionModes = CompassInteractionModes.ArrowKeys | CompassInteractionModes.Click | CompassInteractionModes.Drag | CompassInteractionModes.MouseWheel;

        /// <summary>
        /// Element name shared by XmlElementName and the parser factory attribute; both must stay
        /// identical for saved compasses to load.
        /// </summary>
        private const string CompassName = "Compass";

        /// <summary>Name of the XAML property to set <see cref="ReverseNeedleVisibilitySymbol"/>.</summary>
        public const string ReverseNeedleVisibilityName = "ReverseNeedleVisibility";

        /// <summary>Name of the XAML property to set <see cref="UseAnimationSymbol"/>.</summary>
        public const string UseAnimationName = "UseAnimation";

        /// <summary>Name of the XAML property to set <see cref="NumericHeadingVisibilitySymbol"/>.</summary>
        public const string NumericHeadingVisibilityName = "NumericHeadingVisibility";
        /// <summary>Name of the XAML property to set <see cref="InteractionModeSymbol"/>.</summary>
        public const string InteractionModeName = "InteractionMode";

        /// <summary>
        /// The 205 minimum size must match the value DefaultValue reports for MinWidth and
        /// MinHeight, otherwise a fresh control would differ from its stated default.
        /// </summary>
        protected CompassModel()
        {
            // set new but correct defaults in values that are used for rendering.
            MinHeight = 205;
            MinWidth = 205;
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(CompassName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        [XmlParserFactoryMethod(CompassName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static CompassModel Create(IElementCreateInfo info)
        {
            var result = new CompassModel();
            result.Init(info);
            return result;
        }

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                return Enumerable.Empty<PartInformation>();
            }
        }

        /// <summary>
        /// Defines which parts of the user interface are used to interact with the control and which actions are possible.
        /// </summary>
        public CompassInteractionModes InteractionMode
        {
            get
            {
                return ImmediateValueOrDefault<CompassInteractionModes>(InteractionModeSymbol);
            }
            set
            {
                // Directionality is derived from InteractionMode, so it is captured before the
                // write to detect whether the derived value flipped.
                var currentDirectionality = Directionality;
                SetOrReplaceImmediateValue(InteractionModeSymbol, value);
                // for us to be able to remove the IDirectionalControl flag when the user sets InteractionMode = none we need to do if's in each place (LVOBJECT is the pilar of being able to replace DrawingElements)
                // so this is an exception.
                if (currentDirectionality != Directionality)
                {
                    // Raised only on a flip between None and any other mode, since Directionality
                    // has no stored value of its own to notify about.
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                }
            }
        }
        /// <summary>
        /// Indicates whether the use animation option is checked. Use animation when the value of control is changed. By default, animation is checked.
        /// </summary>
        public bool UseAnimation
        {
            get
            {
                return ImmediateValueOrDefault<bool>(UseAnimationSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(UseAnimationSymbol, value);
            }
        }
        /// <summary>
        /// The reverse needle visibility. The default value is Visible.
        /// </summary>
        public Visibility ReverseNeedleVisibility
        {
            get { return ImmediateValueOrDefault<Visibility>(ReverseNeedleVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(ReverseNeedleVisibilitySymbol, value); }
        }

        /// <summary>
        /// The visibility of numeric heading, the default value is Visible.
        /// </summary>
        public Visibility NumericHeadingVisibility
        {
            get { return ImmediateValueOrDefault<Visibility>(NumericHeadingVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(NumericHeadingVisibilitySymbol, value); }
        }

        /// <inherit/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            switch (propertyName)
            {
                case InteractionModeName:
                    // None makes the control read-only through Directionality.
                    return CompassInteractionModes.None;   // default is a dead static control

                case UseAnimationName:
                    return true;

                case ReverseNeedleVisibilityName:
                    return Visibility.Visible;

                case NumericHeadingVisibilityName:
                    return Visibility.Visible;

                // Returned as float, matching the 205 set in the constructor; a different number
                // here would make the constructor values look non-default.
                case "MinWidth":
                case "MinHeight":
                    return 205f;
                     
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string propertyName = identifier.Name;
            switch (propertyName)
            {
                case InteractionModeName:
                    return typeof(CompassInteractionModes);

                case UseAnimationName:
                    return typeof(bool);

                case ReverseNeedleVisibilityName:
                    return typeof(Visibility);

                case NumericHeadingVisibilityName:
                    return typeof(Visibility);

                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new CompassXamlHelper(); }
        }

        /// <inheritdoc />
        public Directionality Directionality
        {
            get
            {
                // Any non-empty combination of interaction modes counts as a control; for example
                // ArrowKeys alone gives Control.
                if (InteractionMode != CompassInteractionModes.None)
                {
                    return Directionality.Control;
                }
                return Directionality.Indicator;
            }
            set
            {
                switch (value)
                {
                    case Directionality.Control:
                        // Setting Control enables every mode, the same set as
                        // AllInteractionModes, discarding any narrower combination the user chose.
                        InteractionMode = CompassInteractionModes.ArrowKeys | CompassInteractionModes.Click | CompassInteractionModes.Drag | CompassInteractionModes.MouseWheel;
                        break;
                    case Directionality.Indicator:
                        InteractionMode = CompassInteractionModes.None;
                        break;
                    default:
                        // Only Control and Indicator are mapped; any other directionality value
                        // throws.
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Generates xaml for <see cref="CompassModel"/>.
        /// </summary>
        public class CompassXamlHelper : NumericControlXamlHelper
        {
            /// <inheritdoc/>
            public override Type ControlType
            {
                get { return typeof(Compass); }
            }

            /// <summary>
            /// Uses the default attribute name for the compass specific properties.
            /// </summary>
            /// <returns>The default attribute name for a compass specific property, otherwise the result of the base AttributeName</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                string attributeName = propertyName.Name;
                // These compass properties are written under their own property names instead of
                // the numeric control's mapped names.
                if (attributeName == InteractionModeName ||
                    attributeName == UseAnimationName ||
                    attributeName == ReverseNeedleVisibilityName ||
                    attributeName == NumericHeadingVisibilityName)
                {
                    return DefaultAttributeName(propertyName);
                }
                return base.AttributeName(model, propertyName);
            }
        }
    }
}
