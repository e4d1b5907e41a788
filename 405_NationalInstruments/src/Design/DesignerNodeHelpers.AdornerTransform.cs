using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Design
{
    // Written new (as the older source model, 094, has them): the transforms from a model's visual to an adorner that
    // 351's and 381's frame resize controls and 362's drag-line and grid-definition adorners draw with.
    public static partial class DesignerNodeHelpers
    {
        /// <summary>
        /// Gets the transform from coordinates over an element to coordinates over an adorner's child; an identity
        /// transform while the adorner layer and the visual tree are out of step.
        /// </summary>
        /// <param name="adornerChild">The adorner's child.</param>
        /// <param name="element">The model's element.</param>
        /// <returns>The transform.</returns>
        public static GeneralTransform GetAdornerTransform(this UIElement adornerChild, UIElement element)
        {
            try
            {
                return element.TransformToVisual(adornerChild);
            }
            catch (InvalidOperationException)
            {
                // The adorner layer and the visual tree aren't in step (the element left the tree).
            }
            catch (ArgumentException)
            {
                // The two visuals share no tree yet (a document still opening).
            }
            return new ScaleTransform();
        }

        /// <summary>
        /// Gets the transform from coordinates over an element to coordinates over an adorner; an identity transform
        /// when the two stand in different adorner layers or are out of step.
        /// </summary>
        /// <param name="adorner">The adorner.</param>
        /// <param name="element">The model's element.</param>
        /// <returns>The transform.</returns>
        public static GeneralTransform GetAdornerTransform(this Adorner adorner, UIElement element)
        {
            try
            {
                if (AdornerLayer.GetAdornerLayer(adorner) != AdornerLayer.GetAdornerLayer(element))
                {
                    return new ScaleTransform();
                }
                return element.TransformToVisual(adorner);
            }
            catch (InvalidOperationException)
            {
            }
            catch (ArgumentException)
            {
            }
            return new ScaleTransform();
        }
    }
}
