using System.Windows;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (declared in no part of this generation; 351's panel canvas reads it): the arguments of
    /// <see cref="DesignerSurfaceProperties.DesignerSurfacePropertyChangedEvent"/>, naming the surface property set.
    /// </summary>
    public class DesignerSurfacePropertiesChangedEventArgs : RoutedEventArgs
    {
        /// <summary>Makes the arguments of a change of a surface property on an element.</summary>
        /// <param name="property">The name of the property set.</param>
        /// <param name="source">The element it was set on.</param>
        public DesignerSurfacePropertiesChangedEventArgs(string property, DependencyObject source)
            : base(DesignerSurfaceProperties.DesignerSurfacePropertyChangedEvent, source)
        {
            Property = property;
        }

        /// <summary>Gets the name of the property set.</summary>
        public string Property { get; }
    }
}
