using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// The type moderator for the LabVIEW content controls
    /// </summary>
    public class ContentControlPropertyTypeModerator : PropertyTypeModerator
    {
        /// <summary>
        /// Initializes a new instance of the ContentControlPropertyTypeModerator class.
        /// </summary>
        /// <param name="model">Model to use.</param>
        /// <param name="isButton">Whether the control is being constructed as a button or not.</param>
        public ContentControlPropertyTypeModerator(UIModel model, bool isButton)
            : base(model)
        {
            // Fixed at construction; the private setter is only used here, so button status cannot
            // change later.
            IsButton = isButton;
        }

        /// <summary>
        /// Gets the default property of the type.
        /// </summary>
        public override string DefaultProperty
        {
            get
            {
                // GetPreferredBehaviorCore compares against this name, so changing it changes
                // which property buttons prefer as Boolean.
                return "Value";
            }
        }

        /// <summary>
        /// Gets the default PropertyBindingBehavior to use when the default property is requested.
        /// </summary>
        protected override PropertyBindingBehavior DefaultPropertyBindingBehavior
        {
            get
            {
                // A new instance is built on every read, so callers never share one behavior
                // object.
                return new PropertyBindingBehavior(PFTypes.Boolean, false, 1, true);
            }
        }

        private bool IsButton
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a preferred behavior for the given property name.
        /// </summary>
        /// <param name="propertyName">The property to get the preferred behavior for.</param>
        /// <returns>A PropertyBindingBehavior if a preferred behavior exists.  Otherwise, null.</returns>
        protected override PropertyBindingBehavior GetPreferredBehaviorCore(string propertyName)
        {
            // Content is checked first and prefers a string binding whether or not the control is
            // a button.
            if (propertyName == "Content")
            {
                return new PropertyBindingBehavior(PFTypes.String, false);
            }
            // Only button-constructed controls get a preferred behavior for the default property;
            // otherwise Value falls through to null.
            if (IsButton && propertyName == this.DefaultProperty)
            {
                // Same Boolean behavior as DefaultPropertyBindingBehavior, so a button's Value
                // binds alike whether requested by name or as the default.
                return new PropertyBindingBehavior(PFTypes.Boolean, false, 1, true);
            }
            return null;
        }

        /// <summary>
        /// Determine Property compatibility based on connection direction and new behavior.
        /// </summary>
        /// <param name="propertyName">Property name</param>
        /// <param name="newBehavior">New binding behavior associated with the Property</param>
        /// <returns>Compatibility result after evaluating proposed binding behavior</returns>
        protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName, PropertyBindingBehavior newBehavior)
        {
            if (propertyName == "Content")
            {
                // Content accepts only a string binding with a buffer size of at most 1; any other
                // string buffer, or a non-string type, is rejected as incompatible types.
                if (newBehavior.BufferSize <= 1 && newBehavior.DataType.IsString())
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
                }
                return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.IncompatibleTypes);
            }
            // Every property other than Content, including Value, reports incompatible names here,
            // so this override never accepts a binding for them.
            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.IncompatibleNames);
        }
    }

    /// <summary>
    /// Factory for the rule to add a control container to enforce a minimum size based on the ContainerMinX/ContainerMinY properties.
    /// </summary>
    [ExportBatchRuleFactory(typeof(FunctionDefinition), typeof(NationalInstruments.MocCommon.SourceModel.ControlDefinition))]
    public sealed class ControlContainerMinimumSizeRuleFactory : BatchRuleFactory<ControlContainerMinimumSizeRule>
    {
        /// <summary>
        /// Initializes a new instance of the ControlContainerMinimumSizeRuleFactory class.
        /// </summary>
        public ControlContainerMinimumSizeRuleFactory()
        {
        }
    }
}
