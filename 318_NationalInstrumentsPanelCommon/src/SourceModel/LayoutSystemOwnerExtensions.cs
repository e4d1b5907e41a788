using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Operations specific to a layout system owner. 
    /// </summary>
    public static class LayoutSystemOwnerExtensions
    {
        /// <summary>
        /// Determines whether this Layout Control Model is the root of a layout system defined by its local parent
        /// </summary>
        /// <param name="model">The model</param>
        /// <returns>True if the model is the layout local root.  False otherwise.</returns>
        public static bool IsLayoutSystemRoot(this LayoutControlModel model)
        {
            // Overload for callers that do not need the behavior that was found.
            ILayoutBehavior ignoredBehavior;
            return model.IsLayoutSystemRoot(out ignoredBehavior);
        }

        /// <summary>
        /// Determines whether this Layout Control Model is the root of a layout system defined by its local parent
        /// </summary>
        /// <param name="model">The model</param>
        /// <param name="layoutBehavior">Behavior found</param>
        /// <returns>True if the model is the layout local root.  False otherwise.</returns>
        public static bool IsLayoutSystemRoot(this LayoutControlModel model, out ILayoutBehavior layoutBehavior)
        {
            layoutBehavior = null;
            // Walks up from the model itself, stopping at the panel, and only the nearest ancestor
            // with a layout behavior decides the result.
            foreach (Element ancestor in model.GetSelfAndAncestors(StopAtAncestor.Panel))
            {
                layoutBehavior = ancestor.QueryService<ILayoutBehavior>().FirstOrDefault();
                if (layoutBehavior != null)
                {
                    var layoutSystemOwner = ancestor as ILayoutSystemOwner;
                    if (layoutSystemOwner == null)
                    {
                        // An owner without ILayoutSystemOwner makes the model a root only when it
                        // is the model itself.
                        return ancestor == model;
                    }
                    return layoutSystemOwner.LayoutSystemRoot == model;
                }
            }
            // With no layout behavior up to the panel, the model is not a root, and layoutBehavior
            // stays null.
            return false;
        }
    }
}
