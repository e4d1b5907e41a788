/*
 * Extension methods that relate a FrameworkElement to its selectable parent. An element counts as
 * a selectable child only if it implements ISelectableChildItem and reports a non-null
 * SelectableParentElement. That parent model can then be mapped back to its visual through the
 * active designer.
 */
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    public static class SelectableExtensions
    {
        /// <summary>
        /// Determines whether a frameworkelement is a selectable child
        /// </summary>
        /// <param name="fe">element to check</param>
        /// <returns><c>true</c> if the element has a selectable parent model</returns>
        public static bool IsISelectableChild(this FrameworkElement fe)
        {
            return fe.GetISelectableParentModel() != null;
        }

        /// <summary>
        /// Returns null if the element does not implement ISelectableChildItem. Otherwise it
        /// returns SelectableParentElement, which may itself be null.
        /// </summary>
        public static Element GetISelectableParentModel(this FrameworkElement fe)
        {
            var selectChild = fe as ISelectableChildItem;

            if (selectChild == null)
                return null;

            return selectChild.SelectableParentElement;
        }

        /// <summary>
        /// Returns null if there is no parent model or no active designer, or if the designer's
        /// visual for that model is not a FrameworkElement.
        /// </summary>
        public static FrameworkElement GetISelectableParentVisual(this FrameworkElement fe)
        {
            var parentModel = fe.GetISelectableParentModel();
            if (parentModel != null)
            {
                var designer = DesignerEditControl.GetActiveDesigner(fe);
                var parentDesigner = designer != null ? designer.TryGetVisualForModel(parentModel) as FrameworkElement : null;
                return parentDesigner;
            }
            return null;
        }
    }
}
