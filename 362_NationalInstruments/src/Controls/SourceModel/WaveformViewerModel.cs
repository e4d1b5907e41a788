using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataValues;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The model class for LabVIEW Waveform.
    /// </summary>
    public class WaveformViewerModel : PanelControlModel, IProvidePropertyBindingBehavior, IDataTypeReferenceOwner, IDirectionalControl, IConfigurationPaneControl, IAdaptToType, IDescribePropertyType
    {
        /// <summary>
        /// Class WaveformViewerXamlHelper is a subclass of <see cref="PanelControlXamlGenerationHelper"/> that contains all logic for generating control specific XAML for the
        /// <see cref="WaveformViewerModel"/>.
        /// </summary>
        /// <seealso cref="NationalInstruments.PanelCommon.SourceModel.PanelControlXamlGenerationHelper" />
        private class WaveformViewerXamlHelper : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// singleton instance.
            /// </summary>
            public static readonly WaveformViewerXamlHelper Singleton = new WaveformViewerXamlHelper();

            /// <summary>
            /// Gets the control type.
            /// </summary>
            /// <value>The type of the control.</value>
            public override System.Type ControlType
            {
                get { return WaveformViewerModel.GetControlType(); }
            }

            /// <summary>
            /// Calculates the xml attribute name corresponding to given property.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <param name="propertyName">Name of the property.</param>
            /// <returns><see cref="NameWithNamespace" />.</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // These two properties bypass the base naming and use the default attribute
                    // name built from the symbol.
                    case WaveformDataName:
                    case IsReadOnlyName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// Visits the property with given name and value.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <param name="propertySymbol">Property symbol.</param>
            /// <param name="propertyValue">The property value.</param>
            /// <param name="uiElement">The UI element.</param>
            /// <param name="context">The context.</param>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case WaveformDataTypeName:
                        // Creates "WaveformViewer.ArrayElementTemplate" attached property used to set numeric textbox template.
                        var valueFormatter = Restricted.Controls.LabVIEW.Design.Designer.WaveformViewerViewModel.GetDataTemplateXaml(model as WaveformViewerModel, (model as WaveformViewerModel).WaveformDataType, context.Hints == XamlGeneratingHints.InstrumentLibrary);
                        uiElement.ElementPropertyValues.Add(new NameWithNamespace(
                            "WaveformViewer.ArrayElementTemplate",
                            uiElement.ParsedType.Namespace),
                            valueFormatter);

                        // Numeric textboxes used in waveform are displayed in VI Author UI but it is from different
                        // assembly. So it is necessary to cache numeric textbox type with AssemblyDependencies flag set.
                        context.ResourceHelper.AddControlSpecificResources(
                                Restricted.Controls.LabVIEW.Design.Designer.WaveformViewerViewModel.GetSampleNumericTextBoxType((ValriTor)propertyValue.CurrentValue),
                            true);
                        // The base visit still runs after the template and resource are added, so
                        // the normal attribute for this property is emitted as well.
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                    case IsReadOnlyName:
                        // For an instrument library, a read-only viewer is written as editable and
                        // is marked as an indicator through the attached render property instead.
                        if (context.Hints == XamlGeneratingHints.InstrumentLibrary && (bool)propertyValue.CurrentValue)
                        {
                            // This attribute is written as false even though the model value is
                            // true; the indicator look comes from the next attribute.
                            uiElement.AttributePropertyValues.Add(DefaultAttributeName(propertySymbol), false);

                            // For proper rendering, ViewAppearance.RenderIndicator needs to be applied as attached property.
                            NameWithNamespace viewAppearanceRenderIndicatorProperty = new NameWithNamespace("ViewAppearance.RenderIndicator", ReflectionHelpers.GetXmlnsFromType(typeof(ViewAppearance)));
                            uiElement.AttributePropertyValues.Add(viewAppearanceRenderIndicatorProperty, true);
                        }
                        else
                        {
                            // The value is emitted unchanged when it is false or when the target
                            // is not an instrument library.
                            base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        }
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            /// <summary>
            /// Generates additional data like proxy property type descriptors etc.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <param name="uiElement">The UI element.</param>
            /// <param name="context">The context.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                // The proxy descriptors use the type of the moderated Value, which is the
                // representation type, not the sample type.
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(uiElement, context, ((WaveformViewerModel)model).GetValriTorOfProperty(string.Empty, "Value"));
            }
        }

        /// <summary>
        /// True if the value is read-only.  Display only.
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";

        /// <summary>
        /// Waveform data.
        /// </summary>
        public const string WaveformDataName = "WaveformData";

        /// <summary>
        /// A ValriTor that specifies the Waveform data type.
        /// </summary>
        public const string WaveformDataTypeName = "WaveformDataType";

        /// <summary>
        /// Identifies the <see cref="IsReadOnly"/> property.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = UIModel.ExposePropertySymbol<WaveformViewerModel>(WaveformViewerModel.IsReadOnlyName,
            false);

        /// <summary>
        /// Identifies the <see cref="WaveformData"/> property.
        /// </summary>
        public static readonly PropertySymbol WaveformDataSymbol = UIModel.ExposePropertySymbol<WaveformViewerModel>(WaveformViewerModel.WaveformDataName, null, NonValueExpressionSerializer.StaticInstance);

        /// <summary>
        /// Identifies the <see cref="WaveformDataType"/> property.
        /// </summary>
        public static readonly PropertySymbol WaveformDataTypeSymbol = UIModel.ExposePropertySymbol<WaveformViewerModel>(WaveformViewerModel.WaveformDataTypeName, PFTypes.Double);

        /// <summary>
        /// Gets or sets a value indicating whether the value is read-only.  Display only.
        /// </summary>
        /// <value><c>true</c> if this instance is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set { SetOrReplaceImmediateValue(IsReadOnlySymbol, value); }
        }

        /// <summary>
        /// Gets the data associated with the waveform.
        /// </summary>
        /// <value>The data associated with the waveform.</value>
        public object WaveformData
        {
            get { return ImmediateValueOrDefault<object>(WaveformDataSymbol); }
            set { SetOrReplaceImmediateValue(WaveformDataSymbol, value); }
        }

        /// <summary>
        /// A ValriTor that specifies the type.
        /// </summary>
        public ValriTor WaveformDataType
        {
            get { return ImmediateValueOrDefault<ValriTor>(WaveformDataTypeSymbol); }
            set
            {
                // The old type has to be read before the store, because RepresentationType is
                // derived from the value being replaced.
                ValriTor oldTypeArg = RepresentationType;
                SetOrReplaceImmediateValue(WaveformDataTypeSymbol, value);

                // Recalculate representation type.
                ValriTor newType = RepresentationType;

                // Notify the moderator that the data type of the value has changed.
                this.ToBindable().UpdateDataTypeOfProperty(WaveformDataSymbol, newType);

                // Notify anyone else that cared about our type change.
                OnTypeChanged(oldTypeArg, newType);
            }
        }

        /// <summary>
        /// The dynamically calculated representaiton type of this waveform.
        /// </summary>
        public ValriTor RepresentationType
        {
            get
            {
                // This maps the stored sample type to its analog waveform type. Unset maps
                // straight to Unset and is never converted.
                return WaveformDataType.IsUnset() ? ValriTor.Unset : WaveformDataType.GetAnalogWaveformFromSample();
            }

            set
            {
                // This is the inverse mapping, from a waveform type back to its sample type.
                // Setting it goes through the WaveformDataType setter, so change notifications
                // still fire.
                WaveformDataType = value.IsUnset() ? ValriTor.Unset : value.GetAnalogWaveformSampleType();
            }
        }

        /// <summary>
        /// Raised when the TypeChanged event occurs.
        /// </summary>
        public event TypeChangeEventHandler TypeChanged;

        /// <summary>
        /// Called when the TypeChanged event occurs.
        /// </summary>
        /// <param name="oldType">The old type.</param>
        /// <param name="newType">The new type.</param>
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            if (TypeChanged != null)
            {
                TypeChanged(this, new TypeChangeEventArgs(oldType, newType));
            }
        }

        /// <summary>
        /// Determines the type of the property that is associated with the element.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case WaveformDataName:
                    // The open generic type is returned here because the sample type is only known
                    // from WaveformDataType.
                    return typeof(AnalogWaveform<>);
                case WaveformDataTypeName:
                {
                    return typeof(ValriTor);
                }

                case IsReadOnlyName:
                {
                    return typeof(bool);
                }

                default:
                {
                    return base.GetPropertyType(identifier);
                }
            }
        }

        /// <summary>
        /// Determines the default value for the property that is associated with the element.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case WaveformDataName:
                    {
                        // The default data is an empty waveform. Its regular 0.1 interval is
                        // stamped with the current time, so each call returns a new value.
                        AnalogWaveform<double> defaultWaveformData = WaveformHelpers.CreateAnalogWaveform<double>(0, 0);
                        defaultWaveformData.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(0.1), PrecisionDateTime.Now);
                        return defaultWaveformData;
                    }

                case WaveformDataTypeName:
                    {
                        return PFTypes.Double;
                    }

                case IsReadOnlyName:
                    {
                        return false;
                    }

                default:
                    {
                        return base.DefaultValue(identifier);
                    }
            }
        }

        /// <summary>
        /// The parts of this control that can have render properties associated with them (background image, control radius, etc.)
        /// </summary>
        /// <value>The control design parts.</value>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                return new PartInformation[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.CanResize|PartBehaviors.ColorAdjustable),
                };
            }
        }

        /// <summary>
        /// The name of the XML element that represents the this waveform in this framework model.
        /// </summary>
        /// <value>The name of the XML element.</value>
        public override XName XmlElementName
        {
            // This name must match the factory attribute on Create, or saved elements will not
            // parse back.
            get { return XName.Get("Waveform", "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>
        /// Create an instance of a WaveformViewerModel.
        /// </summary>
        /// <param name="info">The information.</param>
        [XmlParserFactoryMethod("Waveform", "http://www.ni.com/Controls.LabVIEW.Design")]
        public static WaveformViewerModel Create(IElementCreateInfo info)
        {
            WaveformViewerModel model = new WaveformViewerModel();
            model.Init(info);
            return model;
        }

        /// <summary>
        /// Creates XAML generation helper of this LabVIEW Waveform.
        /// </summary>
        /// <value>The xaml generation helper.</value>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A single shared helper is safe here because it keeps no per-model state.
            get { return WaveformViewerXamlHelper.Singleton; }
        }

        /// <summary>
        /// Creates the moderator that is responsible for ownership of the WaveformDataType property.
        /// </summary>
        /// <returns>a PropertyTypeModerator (<see cref="PropertyTypeModerator"/>).</returns>
        public PropertyTypeModerator CreateModerator()
        {
            return new WaveformViewerPropertyTypeModerator(this);
        }

        /// <summary>
        /// Sets the ValriTor of the property associated with the given moderator.
        /// </summary>
        /// <param name="dataType">The new type.</param>
        /// <param name="symbol">The property symbol.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol is ignored. This model owns only one type, and every symbol sets
            // WaveformDataType.
            WaveformDataType = dataType;
        }

        /// <summary>
        /// Gets the ValriTor of the property associated with the given moderator.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <returns>The type.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return WaveformDataType;
        }

        /// <summary>
        /// Gets or sets the directionality of the control.
        /// </summary>
        /// <value>The directionality.</value>
        /// <remarks>
        /// A directional control may only have one directionality associated with it at design time.
        /// The directionality of a control in a composite component of mixed directionality is
        /// undefined. Controls with a directionality of DirectionIndicator are read-only and are
        /// always unregistered with any design service.
        /// <para>
        /// Notice that some controls may have a directionality of Undefined. Controls with such
        /// directionality must be converted to a specified directionality to be usable.
        /// </para>
        /// <para>
        /// A designer may also mutate the directionality of an owned control by changing the
        /// directionality of the modeled element that is the source. And vice versa the designer may
        /// also change the directionality of an owned control by changing the model.
        /// </para>
        /// <para>
        /// How this model object works for some of the common directionalities is shown in the
        /// following table.
        /// <table>
        /// <thead>
        /// <tr>
        /// <th></th>
        /// <th>Input</th>
        /// <th>InputRequired</th>
        /// <th>DirectionIndicator</th>
        /// </tr>
        /// </thead>
        /// <tbody>
        /// <tr>
        /// <th>IsReadOnly</th>
        /// <td>false</td>
        /// <td>false</td>
        /// <td>true</td>
        /// </tr>
        /// <tr>
        /// <th>Prupose</th>
        /// <td>Flow data into
        /// wire</td><td>Required connection</td><td width="40%">Give indication of data flow</td>
        /// </tr>
        /// <tr>
        /// <th>Allow connection</th>
        /// <td>true</td>
        /// <td>true</td>
        /// <td>false</td>
        /// </tr>
        /// <tr>
        /// <th>Required</th>
        /// <td>false</td>
        /// <td>true</td>
        /// <td>false</td>
        /// </tr>
        /// <tr>
        /// <th>Editable</th>
        /// <td>true</td>
        /// <td>true</td>
        /// <td>false</td>
        /// </tr>
        /// <tbody>
        /// </table>
        /// </para>
        /// </remarks>
        public Directionality Directionality
        {
            // Directionality is not stored; it is derived entirely from IsReadOnly.
            get { return IsReadOnly ? Directionality.DirectionIndicator : Directionality.Input; }

            set
            {
                if (value == Directionality.Unset)
                {
                    // Unset is rejected. Every other value except DirectionIndicator maps to not
                    // read-only, including InputRequired.
                    throw new System.NotSupportedException();
                }

                IsReadOnly = value == Directionality.DirectionIndicator;
            }
        }

        /// <summary>
        /// Sets up the diagram events.
        /// </summary>
        /// <returns>IList&lt;IDiagramEvent&gt;.</returns>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            var events = base.SetupDiagramEvents();
            // The value-changed event is added to the events set up by the base class.
            events.Add(new ValueChangedDiagramEvent(this));
            return events;
        }

        /// <summary>
        /// Sets the font size of the Waveform.
        /// </summary>
        /// <param name="fontSize">Size of the font of the Waveform.</param>
        public override void SetFontSize(float fontSize)
        {
        }

        /// <summary>
        /// Sets the type face name of the Waveform.
        /// </summary>
        /// <param name="fontFamily">The type face name of the Waveform.</param>
        public override void SetFontFamily(string fontFamily)
        {
        }
        /// <summary>
        /// Sets a bitmask of UI font styles of the Waveform.
        /// </summary>
        /// <param name="fontStyle">A bitmask of UI font styles of the Waveform.</param>
        /// <param name="mergeUnderlineAndStrikeout">If true, the underline and strike-out of the Waveform will be merged.</param>
        public override void SetFontStyle(SMFontStyles fontStyle, bool mergeUnderlineAndStrikeout)
        {
        }

        /// <summary>
        /// Gets the SolvaNia this instance's properties depend on.
        /// </summary>
        /// <value>The dependent types.</value>
        public IEnumerable<ValriTor> DependentTypes
        {
            get
            {
                // When the type is unset this is empty, so dependents are never asked to resolve
                // Unset.
                return RepresentationType.IsUnset() ? Enumerable.Empty<ValriTor>() : RepresentationType.ToEnumerable();
            }
        }

        /// <summary>
        /// Gets the ValriTor of the property with the given name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="moderatedName">Name of the moderated.</param>
        /// <returns>The ValriTor of the property with the given name.</returns>
        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            return GetValriTorOfProperty(propertyName, moderatedName, RepresentationType);
        }

        /// <summary>
        /// Determine the ValriTor of the named property. This takes which type the unit's type property
        /// is currently configured to display and uses that to determine which subtype of the root non-repeating type to show.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="moderatedName">Name of the displayed property.</param>
        /// <param name="propertyType">Representation type.</param>
        /// <returns>Valritor of the named property.</returns>
        internal static ValriTor GetValriTorOfProperty(string propertyName, string moderatedName, ValriTor propertyType)
        {
            // Only the moderated name Value gets a type, and propertyName is ignored. Every other
            // name gets Unset.
            if (moderatedName == "Value")
            {
                return propertyType;
            }

            return ValriTor.Unset;
        }

        /// <summary>
        /// Gets the type of the control.
        /// </summary>
        /// <returns>System.Type.</returns>
        internal static System.Type GetControlType()
        {
            return typeof(WaveformViewer);
        }
    }
}
