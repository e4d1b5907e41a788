using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Exposes extension methods for <see cref="ICreateControlContext"/>.
    /// </summary>
    public static class ICreateControlContextExtensions
    {
        /// <summary>
        /// Adds the control model to the <see cref="ICreateControlContext"/> object[Restricted].
        /// </summary>
        /// <param name="context">Rule execute context[Restricted].</param>
        /// <param name="extraData">Extra data passed to the control factory[Restricted].</param>
        /// <remarks>
        /// If the extra data is of type <see cref="IControlTypeData"/>, the control model is obtained from the <see cref="IControlTypeData.Model"/> property[Restricted].
        /// </remarks>
        public static void AddControlModel(this ICreateControlContext context, object extraData)
        {
            // Extra data that gives no model leaves the context unchanged.
            var controlModel = GetControlModel(extraData);

            if (controlModel != null)
            {
                // Registers the model so IsRing and IsComboBox can find it later through
                // QueryService.
                context.SetService<IControlModel>(controlModel);
            }
        }

        /// <summary>
        /// Determines whether this <see cref="ICreateControlContext"/> object is a Ring[Restricted].
        /// </summary>
        /// <param name="context">The create control context.</param>
        /// <returns>true if this object is the source of an edit operation that created a Ring; otherwise false.</returns>
        public static bool IsRing(this ICreateControlContext context)
        {
            // Only the first registered control model is checked.
            IControlModel controlModel = context.QueryService<IControlModel>().FirstOrDefault();
            if (controlModel == null)
            {
                // Without a registered model the context is treated as not a ring.
                return false;
            }
            return controlModel.IsRing();
        }

        /// <summary>
        /// Determines whether this <see cref="ICreateControlContext"/> object is a combo box[Restricted].
        /// </summary>
        /// <param name="context">The create control context.</param>
        /// <returns>true if this object is the source of an edit operation that created a combo box; otherwise false.</returns>
        public static bool IsComboBox(this ICreateControlContext context)
        {
            // Only the first registered control model is checked; with none, the result is false.
            IControlModel controlModel = context.QueryService<IControlModel>().FirstOrDefault();
            if (controlModel == null)
            {
                return false;
            }
            return controlModel.IsComboBox();
        }

        /// <summary>
        /// Determines the control model from the extra data passed to this method.
        /// </summary>
        /// <param name="extraData">Extra data passed to the control factory.</param>
        /// <returns>A <see cref="IControlModel"/> for the extra data passed to this method. Ex: <see cref="IControlTypeData.Model"/>. </returns>
        private static IControlModel GetControlModel(object extraData)
        {
            // A direct model takes priority over wrappers that carry one.
            IControlModel controlModel = extraData as IControlModel;
            if (controlModel != null)
            {
                return controlModel;
            }

            // A control type data object yields its Model, which may itself be null.
            IControlTypeData controlTypeData = extraData as IControlTypeData;
            if (controlTypeData != null)
            {
                return controlTypeData.Model;
            }

            IProvideControlTypeData provideControlTypeData = extraData as IProvideControlTypeData;
            // A provider with no control type data falls through to null.
            if ((provideControlTypeData != null) && provideControlTypeData.ControlTypeData != null)
            {
                return provideControlTypeData.ControlTypeData.Model;
            }

            return null;
        }
    }
}
