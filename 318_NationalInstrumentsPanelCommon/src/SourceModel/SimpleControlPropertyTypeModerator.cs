using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A  ReceiverTypeModerator with a static binding behavior.
    /// </summary>
    [StableApi]
    public class SimpleControlPropertyTypeModerator : PropertyTypeModerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleControlPropertyTypeModerator"/> class.
        /// </summary>
        /// <param name="simpleControlModel">The control's model.</param>
        /// <param name="defaultProperty">The default property.</param>
        /// <param name="defaultPropertyBehavior">The default property's behavior.</param>
        public SimpleControlPropertyTypeModerator(
            UIModel simpleControlModel, 
            string defaultProperty, 
            PropertyBindingBehavior defaultPropertyBehavior)
            : base(simpleControlModel)
        {
            this.DefaultProperty = defaultProperty;
            this.DefaultPropertyBindingBehavior = defaultPropertyBehavior;
        }

        /// <inheritdoc />
        public override string DefaultProperty { get; }

        /// <inheritdoc />
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior { get; }

        /// <inheritdoc />
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            // Every behavior change is reported as LessThanNegotiated, whatever the property or
            // behavior.
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.LessThanNegotiated);
        }
    }
}
