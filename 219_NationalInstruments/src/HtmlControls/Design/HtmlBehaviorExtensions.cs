using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Edits the user's own HTML (the <see cref="IHtmlBehavior"/>) of controls.
    /// </summary>
    public static class HtmlBehaviorExtensions
    {
        /// <summary>
        /// Sets a property of each model's HTML behavior; a model without one is given one first, as the panels' page
        /// update does. Runs inside the caller's transaction.
        /// </summary>
        /// <param name="models">The controls.</param>
        /// <param name="setProperty">Sets the property on a behavior.</param>
        public static void SetHtmlBehaviorProperty(this IEnumerable<VisualModel> models, Action<IHtmlBehavior> setProperty)
        {
            foreach (var model in models)
            {
                var behavior = model.QueryService<IHtmlBehavior>().FirstOrDefault();
                if (behavior == null)
                {
                    behavior = HtmlBehavior.Create(ElementCreateInfo.ForNew);
                    model.AddHtmlBehavior(behavior);
                }

                setProperty(behavior);
            }
        }
    }
}
