using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Extensions for the <see cref="IAdaptToType"/> interface
    /// </summary>
    public static class IAdaptToTypeExtensions
    {
        /// <summary>
        /// Checks to determine whether a control is a valid adapt to type control and checks for
        /// compatibility with a given <see cref="PropertySymbol"/>. If the PropertySymbol isn't compatible,
        /// the control won't adapt. If it is, the control will adapt to the specified type.
        /// </summary>
        /// <param name="adaptableControl">The IAdaptToType control to check.</param>
        /// <param name="targetType">The <see cref="ValriTor"/> the control must be capable of representing.</param>
        /// <param name="propertySymbol">The <see cref="PropertySymbol"/> of the control that must be compatible.</param>
        /// <returns>True if the control adapted, false if it didn't.</returns>
        public static bool TryAdaptToType(this IAdaptToType adaptableControl, ValriTor targetType, PropertySymbol propertySymbol)
        {
            // Only controls that can supply a property type moderator can adapt; others return
            // false unchanged.
            IProvidePropertyBindingBehavior moderatorProvider = adaptableControl as IProvidePropertyBindingBehavior;

            if (moderatorProvider != null && propertySymbol != null)
            {
                PropertyTypeModerator moderator = moderatorProvider.CreateModerator();

                if (adaptableControl != null && moderator != null)
                {
                    // The type is applied only when the moderator reports it fully compatible for
                    // the named property; any other result leaves the control as is.
                    if (moderator.IsCompatibleBehavior(propertySymbol.Name, new PropertyBindingBehavior(targetType)).Compatibility == PropertyTypeCompatibility.Compatible)
                    {
                        adaptableControl.RepresentationType = targetType;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adapt a dynamic, type-aware control to a specified ValriTor.
        /// </summary>
        /// <param name="controlModel">Source control model needing adapt.</param>
        /// <param name="type">Target ValriTor for adapting.</param>
        public static void AdaptToType(this UIModel controlModel, ValriTor type)
        {
            IAdaptToType adaptableControl = controlModel as IAdaptToType;

            // Setting is skipped when the type already matches, avoiding a redundant property
            // change.
            if (adaptableControl != null && adaptableControl.RepresentationType != type)
            {
                adaptableControl.RepresentationType = type;
            }
        }
    }
}
