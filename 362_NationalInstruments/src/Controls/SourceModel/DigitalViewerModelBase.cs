using NationalInstruments.Controls.Rendering;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Exports supported atomic data for DigitalTable.
    /// </summary>
    [ExportModelPropertyInfoAttribute(typeof(DigitalViewerModelBase))]
    public class DigitalViewerBaseModelPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Indicates the default bindable property.
        /// </summary>
        public DynamicProperties.PropertySymbol DefaultBindableProperty
        {
            get
            {
                return DigitalViewerModelBase.DigitalDataSymbol;
            }
        }

        /// <summary>
        /// Indicates the non-bindable properties (that are non-atomic).
        /// </summary>
        public IEnumerable<DynamicProperties.PropertySymbol> NonBindableProperties
        {
            get
            {
                // An empty set means no property of these viewers is excluded from binding.
                return Enumerable.Empty<DynamicProperties.PropertySymbol>();
            }
        }
    }

    /// <summary>Base model for digital viewer controls: table and waveform</summary>
    public abstract class DigitalViewerModelBase : PanelControlModel, IDirectionalControl, IConfigurationPaneControl, IProvidePropertyBindingBehavior
    {
        #region Serialized Properties

        /// <summary>
        /// The PropertySymbol governing DigitalData
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol DigitalDataSymbol = ExposePropertySymbol<DigitalViewerModelBase>(DigitalDataName, serializer: NonValueExpressionSerializer.StaticInstance);

        /// <summary>
        /// The PropertySymbol governing IsReadOnly
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol IsReadOnlySymbol = ExposePropertySymbol<DigitalViewerModelBase>(IsReadOnlyName, defaultValue: false);
        #endregion Serialized Properties

        #region Property Accessors

        /// <summary>
        /// Creates a moderator for this model
        /// </summary>
        public abstract PropertyTypeModerator CreateModerator();

        /// <summary>
        /// Gets and sets the DigitalData
        /// </summary>
        public DigitalWaveform DigitalData
        {
            get { return ImmediateValueOrDefault<DigitalWaveform>(DigitalDataSymbol); }
            set
            { SetOrReplaceImmediateValue(DigitalDataSymbol, value); }
        }

        /// <summary>
        /// Gets and sets the IsReadOnly
        /// </summary>
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set
            {
                // Determine the value of the Directionality property to fire a change notification
                Directionality originalValue = Directionality;
                // Directionality is derived from IsReadOnly, so its old value must be read before
                // the write in order to detect a change and raise a notification for it.
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);
                if (originalValue != Directionality)
                {
                    // The notification is raised only when the derived value actually flips;
                    // setting IsReadOnly to the value it already holds raises nothing.
                    this.TransactionRecruiter.EnlistPropertyChanged(this, NationalInstruments.SourceModel.IDirectionalControlConstants.DirectionalityName);
                }
            }
        }

        /// <summary>
        /// Gets the type of a property
        /// </summary>
        /// <param name="identifier">The name of the property</param>
        /// <returns>An object instance of the type of the property</returns>
        public override System.Type GetPropertyType(DynamicProperties.PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case DigitalDataName:
                    return typeof(DigitalWaveform);
            }
            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Gets the default value of the identified property.
        /// </summary>
        /// <param name="identifier">the <see cref="DynamicProperties.PropertySymbol"/> whose attached default value will be consulted.</param>
        /// <returns>The default value of the property.</returns>
        public override object DefaultValue(DynamicProperties.PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case DigitalDataName:
                    // The default is a new empty waveform of zero by zero, created on each call,
                    // so callers never receive a shared instance.
                    return new DigitalWaveform(0, 0);
            }
            return base.DefaultValue(identifier);
        }

        /// <summary>
        /// Gets or sets the directionality of the control.
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                // Read-only maps to Input and everything else maps to Both. No other value is
                // ever reported.
                return IsReadOnly ? Directionality.Input : Directionality.Both;
            }

            set
            {
                if (value == Directionality.Unset)
                {
                    // Unset has no read-only equivalent, so it is rejected. Every value other than
                    // Input makes the control writable.
                    throw new NotSupportedException();
                }

                IsReadOnly = value == Directionality.Input;
            }
        }

        #endregion Property Accessors

        /// <summary>
        /// Sets up the diagram events, adding a value changed event.
        /// </summary>
        protected override System.Collections.Generic.IList<IDiagramEvent> SetupDiagramEvents()
        {
            var retval = base.SetupDiagramEvents();
            retval.Add(
                new PanelCommon.SourceModel.ValueChangedDiagramEvent(this));
            return retval;
        }

        #region Naming
        /// <summary> Name of digital data property. </summary>
        public const string DigitalDataName = "DigitalData";

        /// <summary> IsReadOnly name property. </summary>
        public const string IsReadOnlyName = "IsReadOnly";
        #endregion Naming

        protected abstract class DigitalViewerModelBaseXamlHelper : PanelControlXamlGenerationHelper
        {
            public  override NameWithNamespace AttributeName(UIModel model, DynamicProperties.PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case DigitalDataName:
                    case IsReadOnlyName:
                        return this.DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// Overridden to translate IsReadOnly to IsEnabled for the debug VI
            /// </summary>
            public override void VisitProperty(UIModel model, DynamicProperties.PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The read-only flag is taken only when this property is IsReadOnly; for every
                // other property it stays null and the normal path is used.
                var isReadOnly = string.Equals(propertySymbol.Name, IsReadOnlyName) ? (bool?)propertyValue.CurrentValue : null;
                // Only a read-only control in manipulation-expression generation is rewritten. In
                // every other case IsReadOnly is emitted as stored.
                if (isReadOnly == true && context.Hints == XamlGeneratingHints.ManipulationExpression)
                {
                    //in case generating for debug vi, pass through to all base
                    //classes, this will generate whatever other properties
                    //we need
                    base.VisitProperty(model, propertySymbol, new ValueExpression(false), uiElement, context);

                    //add it directly to the control element instead of through the value xaml
                    // so that the attribute is set directly on the control and not its parent
                    uiElement.AttributePropertyValues.Add(new NameWithNamespace(nameof(ViewAppearance) + "." + ViewAppearance.RenderIndicatorProperty.Name, Core.ReflectionHelpers.GetXmlnsFromType(typeof(ViewAppearance))), propertyValue.CurrentValue);
                }
                else
                {
                    // This path is also used for IsReadOnly when it is false or when the hints
                    // differ.
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }
        }
    }
}
