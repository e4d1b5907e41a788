using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Base class for boolean control models.
    /// </summary>
    public abstract class BooleanControlModel : PanelControlModel, IDescribeProxyFactory, IConfigurationPaneControl, IDirectionalControl, IBooleanModel, IControlModel
    {
        /// <summary>
        /// Partial name for the <see cref="Value"/> property.
        /// </summary>
        public const string ValueName = "Value";

        /// <summary>
        /// Partial name for the <see cref="ClickMode"/> property.
        /// </summary>
        public const string ClickModeName = "ClickMode";

        /// <summary>
        /// Partial name for the <see cref="IsMomentary"/> property.
        /// </summary>
        public const string IsMomentaryName = "IsMomentary";

        /// <summary>
        /// Partial name for the <see cref="Content"/> property.
        /// </summary>
        public const string ContentName = "Content";

        /// <summary>
        /// Partial name for the <see cref="ContentVisibility"/> property.
        /// </summary>
        public const string ContentVisibilityName = "ContentVisibility";

        /// <summary>
        /// Partial name for the <see cref="IsReadOnly"/> property.
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";

        /// <summary>
        /// Partial name for <see cref="TrueBackground"/> property.
        /// </summary>
        public const string TrueBackgroundName = "TrueBackground";

        /// <summary>
        /// Partial name for <see cref="FalseBackground"/> property.
        /// </summary>
        public const string FalseBackgroundName = "FalseBackground";

        /// <summary>
        /// Partial name for <see cref="TrueForeground"/> property.
        /// </summary>
        public const string TrueForegroundName = "TrueForeground";

        /// <summary>
        /// Partial name for <see cref="FalseForeground"/> property.
        /// </summary>
        public const string FalseForegroundName = "FalseForeground";

        /// <summary>
        /// Name of the key for button off color.
        /// </summary>
        public const string FalseBrushKey = "brush08";

        /// <summary>
        /// Name of the key for button on color.
        /// </summary>
        public const string TrueBrushKey = "true_dynamic";

        /// <summary>
        /// Name of the key for outline color.
        /// </summary>
        public const string BorderBrushKey = "border_dynamic";

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="Value"/> property.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol =
            ExposePropertySymbol<BooleanControlModel>(ValueName, false);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="ClickMode"/> property.
        /// </summary>
        public static readonly PropertySymbol ClickModeSymbol =
            ExposePropertySymbol<BooleanControlModel>(ClickModeName, ClickMode.Release);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="IsMomentary"/> property.
        /// </summary>
        public static readonly PropertySymbol IsMomentarySymbol =
            ExposePropertySymbol<BooleanControlModel>(IsMomentaryName, false);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="Content"/> property.
        /// </summary>
        public static readonly PropertySymbol ContentSymbol =
            ExposePropertySymbol<BooleanControlModel>(ContentName, (object)null).AsLocalizablePropertyExpression(typeof(BooleanControlModel));

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="ContentVisibility"/> property.
        /// </summary>
        public static readonly PropertySymbol ContentVisibilitySymbol =
            ExposePropertySymbol<BooleanControlModel>(ContentVisibilityName, Visibility.Visible);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="IsReadOnly"/> property.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol =
            ExposePropertySymbol<BooleanControlModel>(IsReadOnlyName, false);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="TrueBackground"/> property.
        /// </summary>
        public static readonly PropertySymbol TrueBackgroundSymbol =
            ExposePropertySymbol<BooleanControlModel>(TrueBackgroundName, (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="FalseBackground"/> property.
        /// </summary>
        public static readonly PropertySymbol FalseBackgroundSymbol =
            ExposePropertySymbol<BooleanControlModel>(FalseBackgroundName, (GetDefaultValueCallback)null, SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="TrueForeground"/> property.
        /// </summary>
        public static readonly PropertySymbol TrueForegroundSymbol =
            ExposePropertySymbol<BooleanControlModel>(TrueForegroundName, SMColors.NIBlack).WithOverridableMetadata();

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="FalseForeground"/> property.
        /// </summary>
        public static readonly PropertySymbol FalseForegroundSymbol =
            ExposePropertySymbol<BooleanControlModel>(FalseForegroundName, SMColors.NIBlack).WithOverridableMetadata();

        #region IDescribeProxyFactory implementation

        /// <inheritdoc />
        public virtual string ProxyFactoryName
        {
            get
            {
                // The proxy id follows the latch setting of the bound mechanical action provider,
                // so changing that action switches between the latched and non-latched runtime
                // proxy.
                return this.ToBindable().GetBooleanMechanicalActionProvider().Latch
                    ? ControlProxyHelper.LatchedBooleanControlProxyId
                    : ControlProxyHelper.NonLatchedBooleanControlProxyId;
            }
        }

        #endregion

        #region IBooleanModel implementation
        /// <summary>
        /// Dynamic value of the control.  This can be bound to a model expression.
        /// </summary>
        public bool Value { get { return ImmediateValueOrDefault<bool>(ValueSymbol); } set { SetOrReplaceImmediateValue(ValueSymbol, value); } }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="BooleanControlModel"/>
        /// exhibits the behavior of a <see cref="IsMomentary"/> button.
        /// </summary>
        public bool IsMomentary
        {
            get { return ImmediateValueOrDefault<bool>(IsMomentarySymbol); }
            // Marked as a visual change so the transaction carries that hint along with the new
            // value.
            set { SetOrReplaceImmediateValue(IsMomentarySymbol, TransactionHints.Visual, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates how the button behaves when clicked.
        /// </summary>
        public ClickMode ClickMode { get { return ImmediateValueOrDefault<ClickMode>(ClickModeSymbol); } set { SetOrReplaceImmediateValue(ClickModeSymbol, value); } }
        #endregion

        /// <summary>
        /// Visibility of an associated checkbox on the control.
        /// </summary>
        public Visibility ContentVisibility
        {
            get { return ImmediateValueOrDefault<Visibility>(ContentVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(ContentVisibilitySymbol, value); }
        }

        /// <summary>
        /// The on brush of the control.
        /// </summary>
        public SMBrush TrueBackground
        {
            get { return ImmediateValueOrDefault<SMBrush>(TrueBackgroundSymbol); }
            set { SetOrReplaceImmediateValue(TrueBackgroundSymbol, value); }
        }

        /// <summary>
        /// The off brush of the control.
        /// </summary>
        public SMBrush FalseBackground
        {
            get { return ImmediateValueOrDefault<SMBrush>(FalseBackgroundSymbol); }
            set { SetOrReplaceImmediateValue(FalseBackgroundSymbol, value); }
        }

        /// <summary>
        /// The on color of the control when LEDAppearance.
        /// </summary>
        public SMColor TrueForeground
        {
            get { return ImmediateValueOrDefault<SMColor>(TrueForegroundSymbol); }
            set { SetOrReplaceImmediateValue(TrueForegroundSymbol, value); }
        }

        /// <summary>
        /// The off color of the control when LEDAppearance.
        /// </summary>
        public SMColor FalseForeground
        {
            get { return ImmediateValueOrDefault<SMColor>(FalseForegroundSymbol); }
            set { SetOrReplaceImmediateValue(FalseForegroundSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the content of the <see cref="BooleanControlModel"/>.
        /// </summary>
        public object Content
        {
            get
            {
                // Content is stored as an expression, not an immediate value; with nothing set the
                // expression is null and the getter returns null.
                var contentExpression = GetPropertyExpression(ContentSymbol);
                return contentExpression?.CurrentValue;
            }
            set
            {
                if (value != null)
                {
                    // A UI model becomes a model expression so it stays a child element; any other
                    // value is wrapped as a plain value expression.
                    if (value is UIModel uiModelValue)
                    {
                        SetPropertyExpression(ContentSymbol, new ModelExpression(uiModelValue));
                    }
                    else
                    {
                        SetPropertyExpression(ContentSymbol, new ValueExpression(value));
                    }
                }
                else
                {
                    // Assigning null removes the property entirely instead of storing a null
                    // value.
                    ClearProperty(ContentSymbol);
                }

            }
        }

        /// <summary>
        /// Determine if the Boolean in this control model should respond to user input or not.
        /// </summary>
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set
            {
                // Directionality is derived from IsReadOnly, so it is captured first to tell
                // whether this write actually flips it.
                var oldDirectionality = Directionality;
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);
                // The change notice is enlisted only when the direction really changes, for
                // example false to true turns Input into Output; writing the same value raises
                // nothing.
                if (oldDirectionality != Directionality)
                {
                    TransactionRecruiter.EnlistPropertyChanged(
                        this,
                        IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        #region IDirectionalControl implementation

        /// <inheritdoc />
        public virtual Directionality Directionality
        {
            // Output exactly when read-only; there is no separate backing value for direction.
            get { return IsReadOnly ? Directionality.Output : Directionality.Input; }
            set
            {
                switch (value)
                {
                    case Directionality.Input:
                        IsReadOnly = false;
                        break;

                    case Directionality.Output:
                        IsReadOnly = true;
                        break;

                    // Only Input and Output map onto IsReadOnly; any other direction throws.
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ValueName:
                case IsMomentaryName:
                case IsReadOnlyName:
                    return typeof(bool);
                case ClickModeName:
                    return typeof(ClickMode);
                case ContentVisibilityName:
                    return typeof(Visibility);
                // Reported as string even though the setter also accepts UI models and other
                // objects.
                case ContentName:
                    return typeof(string);
                case TrueBackgroundName:
                case FalseBackgroundName:
                    return typeof(SMBrush);
                case TrueForegroundName:
                case FalseForegroundName:
                    return typeof(SMColor);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        #endregion

        /// <inheritdoc />
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            var diagramEvents = base.SetupDiagramEvents();
            // Adds a value-changed event on top of the base events so diagrams can react to this
            // control's value.
            diagramEvents.Add(new ValueChangedDiagramEvent(this));
            return diagramEvents;
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Keeps every base compatibility entry and adds this namespace at version zero, so
                // older markup under it still parses.
                return base.ParsableNamespaceVersionCompatibility.Concat(new[]
                {
                    new ParsableNamespaceVersionCompatibility("http://www.panels.example/Controls.LabVIEW.Design", NamespaceSchema.VersionZero)
                });
            }
        }

        /// <summary>
        /// Base class for boolean control model xaml generation helpers.
        /// </summary>
        protected abstract class BooleanControlXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                string symbolName = propertyName.Name;
                // These model-level properties use the default attribute name; all others, such as
                // the colour properties, are named by the base helper.
                if (symbolName == ValueName
                    || symbolName == IsMomentaryName
                    || symbolName == ClickModeName
                    || symbolName == ContentName
                    || symbolName == ContentVisibilityName
                    || symbolName == IsReadOnlyName)
                {
                    return DefaultAttributeName(propertyName);
                }
                else
                {
                    return base.AttributeName(model, propertyName);
                }
            }
            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Only for this exact combination of hints is IsReadOnly written as false,
                // whatever the model holds.
                if (propertySymbol.Name == IsReadOnlyName && context.Hints == (XamlGeneratingHints.MarkupExtension | XamlGeneratingHints.Type | XamlGeneratingHints.Value))
                {
                    base.VisitProperty(model, propertySymbol, new ValueExpression(false), uiElement, context);
                }
                else if (propertySymbol.Name != ContentName || !(propertyValue is ModelExpression))
                {
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }

            /// <summary>
            /// Process the model and decorate the <paramref name="uiElement"/> in order to enhance the control functionality when being
            /// transformed into a XAML instance.
            /// </summary>
            /// <remarks>
            /// Implements the required <paramref name="model"/> behavior as described in
            /// <see cref="NationalInstruments.SourceModel.XamlGenerationHelper.GenerateAdditionalData"/> .
            /// </remarks>
            /// <param name="model">The <see cref="BooleanControlModel"/> to be processed.</param>
            /// <param name="uiElement">The owner <see cref="TypelessXamlElement"/> where the decorations will be added.</param>
            /// <param name="context">The process <see cref="XamlGenerationContext"/>.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // Base data is added first; the proxy identifier is then attached as an extra
                // attribute.
                base.GenerateAdditionalData(model, uiElement, context);
                BooleanControlModel inModel = (BooleanControlModel)model;

                // With no proxy factory name, no proxy identifier attribute is written.
                if (!string.IsNullOrEmpty(inModel.ProxyFactoryName))
                {
                    NameWithNamespace proxyIdentifierAttribute = new NameWithNamespace("PanelProxyHelper.ProxyIdentifier",
                        "clr-namespace:NationalInstruments.PanelRuntime;assembly=NationalInstruments.PanelRuntime");
                    uiElement.AttributePropertyValues.Add(proxyIdentifierAttribute, inModel.ProxyFactoryName);
                }
            }
        }
    }
}
