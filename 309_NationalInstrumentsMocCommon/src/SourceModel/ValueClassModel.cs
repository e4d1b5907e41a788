using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Control class for value class data.
    /// </summary>
    public class ValueClassModel : PanelControlModel, IDirectionalControl, IDataTypeReferenceOwner, NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior, IAdaptToType, ICaptureSettings
    {
        private const string ValueClassName = "ValueClassControl";
        /// <summary>
        /// Suffix used to give the GObject variant its own specific kind.
        /// </summary>
        private const string GObjectControl = "GObjectControl";

        #region Type system

        public const string ClassTypeName = "ClassType";
        public static readonly PropertySymbol ClassTypeSymbol;

        #endregion

        #region Value

        public const string ValueName = "Value";
        public static readonly PropertySymbol ValueSymbol;

        #endregion

        #region IsReadOnly

        public const string IsReadOnlyName = "IsReadOnly";
        public static readonly PropertySymbol IsReadOnlySymbol;

        #endregion

        static ValueClassModel()
        {
            // The class type symbol is registered under ClassTypeName, which GetPropertyType
            // and DefaultValue switch on.
            ClassTypeSymbol = ExposePropertySymbol<ValueClassModel>(ClassTypeName, SolvaNia.Void);
            ValueSymbol = ExposePropertySymbol<ValueClassModel>(ValueName, null);
            IsReadOnlySymbol = ExposePropertySymbol<ValueClassModel>(IsReadOnlyName, false);
            // Capture is off by default for this control and the default is serialized.
            IncludeInCaptureSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(false), typeof(ValueClassModel));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueClassModel"/> class.
        /// </summary>
        protected ValueClassModel()
        {
        }

        /// <summary>
        /// Factory method called from xml parser.
        /// </summary>
        /// <param name="info">Information used for element creation.</param>
        /// <returns>Constructed ValueClassModel.</returns>
        [XmlParserFactoryMethod(ValueClassName, XmlNamespaces.MocCommon)]
        public static ValueClassModel Create(IElementCreateInfo info)
        {
            var model = new ValueClassModel();
            model.Initialize(info);
            return model;
        }

        /// <summary>
        /// Gets or sets the type of the class for which the control holds data.
        /// </summary>
        public ValriTor ClassType
        {
            get { return ImmediateValueOrDefault<ValriTor>(ClassTypeSymbol); }
            set
            {
                // Equal types are ignored, so setting the same type raises no TypeChanged event.
                ValriTor oldType = ClassType;
                if (!oldType.Equals(value))
                {
                    SetOrReplaceImmediateValue(ClassTypeSymbol, value);
                    OnTypeChanged(oldType, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value for the control.
        /// </summary>
        public object Value
        {
            get { return ImmediateValueOrDefault<object>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        /// <summary>
        /// Determines whether the control is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set
            {
                // Directionality is derived from IsReadOnly, so it is read before the set to
                // decide whether a change notification is needed.
                Directionality oldDirectionality = Directionality;

                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);

                if (oldDirectionality != Directionality)
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
            }
        }

        /// <summary>
        /// Gets or sets the directionality of the control.
        /// </summary>
        public Directionality Directionality
        {
            // Read-only means output (indicator); writable means input (control).
            get { return IsReadOnly ? Directionality.Output : Directionality.Input; }
            set
            {
                switch (value)
                {
                    case Directionality.Input:
                        IsReadOnly = false;
                        return;
                    case Directionality.Output:
                        IsReadOnly = true;
                        return;
                    // Only Input and Output map to IsReadOnly; any other value throws.
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Fires when new type has been set for the control.
        /// </summary>
        /// <param name="oldType">Type of the old.</param>
        /// <param name="newType">Type of the new.</param>
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            if (TypeChanged != null)
                TypeChanged(this, new TypeChangeEventArgs(oldType, newType));
        }

        #region UIModel Overrides

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.ValueClassControl";

        /// <inheritdoc />
        public override string SpecificKind
        {
            get
            {
                // Ensure LV version of GObject has different specific kind.
                if (TargetCommonTypes.IsGObject(ClassType))
                    return String.Join(":", DomainName, GObjectControl);

                return base.SpecificKind;
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ValueClassName, XmlNamespaces.MocCommon); }
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return ValueClassXamlGenerationHelper.Singleton; }
        }

        /// <inheritdoc />
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            // Don't include the type in the generated control definition since it's controlled by the typedef
            if (options.QueryService<TypedControlDefinitionChecksumGenerationOptions>().FirstOrDefault() != null)
                return base.PropertiesForGenerate(options).Where(kvp => kvp.Key != ClassTypeSymbol);

            return base.PropertiesForGenerate(options);
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ClassTypeName:
                    return typeof(ValriTor);
                case ValueName:
                    return typeof(object);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ClassTypeName:
                    return SolvaNia.Void;
                case ValueName:
                    return null;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        #endregion UIModel Overrides

        #region IDataTypeReferenceOwner

        /// <summary>
        /// Sets the owned data type.
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <param name="symbol">The symbol to which the type was assigned.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol is ignored; ClassType is the only owned type.
            this.ClassType = dataType;
        }

        /// <summary>
        /// Gets the owned data type.
        /// </summary>
        /// <returns>The data type.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return this.ClassType;
        }

        #endregion IDataTypeReferenceOwner

        /// <inheritdoc />
        public PropertyTypeModerator CreateModerator()
        {
            return new ValueClassPropertyTypeModerator(this);
        }

        /// <summary>
        /// Gets or sets the current data type which this binding point is configured to expect
        /// </summary>
        public ValriTor RepresentationType
        {
            get
            {
                return ClassType;
            }
            set
            {
                ClassType = value;
            }
        }

        /// <inheritdoc />
        public event TypeChangeEventHandler TypeChanged;

        #region ICaptureSettings Members
        /// <summary>
        /// Gets if the control can be captured as a specific item.
        /// </summary>
        public bool CanBeCapturedAsSpecificItem
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets if the control should be included in data logging/streaming/auto capture.
        /// </summary>
        bool ICaptureSettings.IncludeInCapture
        {
            get { return base.IncludeInCapture; }
            set { base.IncludeInCapture = value; }
        }
        #endregion

        private sealed class ValueClassXamlGenerationHelper : XamlGenerationHelper
        {
            public static readonly ValueClassXamlGenerationHelper Singleton = new ValueClassXamlGenerationHelper();
            public override Type ControlType { get { return typeof(ValueClassControl); } }
            public override bool HasSkins { get { return false; } }
        }

        private sealed class ValueClassPropertyTypeModerator : PropertyTypeModerator
        {
            public ValueClassPropertyTypeModerator(ValueClassModel valueClassModel)
                : base(valueClassModel)
            {
                // The default binding behavior captures ClassType at creation; later type changes
                // do not update this moderator.
                DefaultPropertyBindingBehavior = new PropertyBindingBehavior(valueClassModel.ClassType);
            }

            public override string DefaultProperty
            {
                get { return ValueName; }
            }

            protected override PropertyBindingBehavior DefaultPropertyBindingBehavior { get; }

            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
            {
                // Only the Value property bound to a user-defined class is directly compatible;
                // everything else needs adaptation.
                if (propertyName == DefaultProperty && newBehavior.DataType.IsUserDefinedClass())
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);

                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.AdaptionRequired);
            }
        }
    }
}
