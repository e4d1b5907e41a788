using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
    /// <summary>
    /// Used to help create DependencyProperties.
    /// </summary>
    public static class DependencyPropertyHelpers
    {
        /// <summary>
        /// Registers an attached dependency property of the specified type.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="ownerType">Type of the owner.</param>
        /// <returns></returns>
        public static DependencyProperty RegisterAttached(string name, System.Type type, System.Type ownerType)
        {
            // Without the cast, null would be ambiguous between the PropertyMetadata constructor
            // that takes a default value and the one that takes a change callback. The cast
            // selects the callback overload, so null is not taken as the default value.
            return RegisterAttached(name, type, ownerType, new PropertyMetadata((PropertyChangedCallback)null));
        }

        /// <summary>
        /// Registers an attached dependency property of the specified type.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="ownerType">Type of the owner.</param>
        /// <param name="metadata">Metadata for the dependency property.</param>
        /// <returns></returns>
        public static DependencyProperty RegisterAttached(string name, System.Type type, System.Type ownerType, PropertyMetadata metadata)
        {
            return DependencyProperty.RegisterAttached(name, type, ownerType, metadata);
        }
    }

    /// <summary>
    /// Includes helper methods used with Adorners.
    /// </summary>
    public static class AdornerHelpers
    {
        /// <summary>
        /// Determines whether this instance contains an <see cref="Adorner"/>.
        /// </summary>
        /// <param name="layer">The adorner layer.</param>
        /// <param name="adorner">The adorner to check for in the layer.</param>
        /// <returns>
        /// 	<c>true</c> if the instance contains the specified adorner; otherwise, <c>false</c>.
        /// </returns>
        public static bool Contains(this AdornerLayer layer, Adorner adorner)
        {
            // Only the adorners on the candidate's own AdornedElement are searched. Calling this
            // on a null layer or with a null adorner throws NullReferenceException.
            Adorner[] adorners = layer.GetAdorners(adorner.AdornedElement);
            // A null result means the element has no adorners and counts as not contained.
            // Matching uses the default equality of Adorner.
            return adorners != null && Enumerable.Contains(adorners, adorner);
        }
    }
}
