using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Common
{
    /// <summary>
    /// Written new (no part held it): the control reference proxy information of a data item binding's moderator.
    /// </summary>
    public static class PropertyTypeModeratorExtensions
    {
        /// <summary>
        /// Gets the proxy information of the control a moderator moderates, for the binding behavior (data type) the data item
        /// gives it: the proxy the moderator picks for that type, its property types described for that behavior; null for a
        /// moderator that is not a control's (318's PropertyTypeModerator).
        /// </summary>
        public static ControlReferenceProxyTypeInformation GetControlReferenceProxyInformation(this IPropertyTypeModerator moderator, PropertyBindingBehavior bindingBehavior)
        {
            // 318's moderator picks the proxy factory for the behavior's data type; its copy of the information (318's
            // ControlReferenceProxyTypeInformation) lacks the factory and create-method types the DFIR node reads.
            var controlModerator = moderator as PropertyTypeModerator;
            var information = controlModerator?.GetControlReferenceProxyInformation(bindingBehavior);
            if (information?.Factory == null)
            {
                return null;
            }
            return new ControlReferenceProxyTypeInformation(information.Factory, controlModerator.GetPropertyTypeDescriber(bindingBehavior), controlModerator.Host);
        }
    }
}
