using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
   /// <summary>
   /// Provides run time functionality for name control providers
   /// </summary>
   public static class NameControlProviderRuntimeHelper
   {
      /// <summary>
      /// NameProvider Attached Property
      /// </summary>
      public static readonly DependencyProperty NameProviderProperty =
          DependencyProperty.RegisterAttached(
          "NameProvider",
          typeof(IEnumerable<INameControlProviderProxy>), typeof(NameControlProviderRuntimeHelper),
          new FrameworkPropertyMetadata(null,
              FrameworkPropertyMetadataOptions.Inherits)
          );

      /// <summary>
      /// Gets the value of NameProvider attached property for a specified UIElement.
      /// </summary>
      /// <param name="element">The UIElement from which the property value is read.</param>
      /// <returns>The name providers of the element</returns>
      public static IEnumerable<INameControlProviderProxy> GetNameProvider(UIElement element)
      {
         // The property is registered with Inherits, so an element with no value of its own gets
         // the nearest ancestor's list. Returns null when no ancestor sets one, and the cast lets
         // null through.
         return (IEnumerable<INameControlProviderProxy>)element.GetValue(NameProviderProperty);
      }

      /// <summary>
      /// Sets the value of the NameProvider attached property to a specified UIElement.
      /// </summary>
      /// <param name="element">The UIElement to which the attached property is written.</param>
      /// <param name="value">The <see cref="INameControlProviderProxy" /> instances for the element</param>
      public static void SetNameProvider(UIElement element, IEnumerable<INameControlProviderProxy> value)
      {
         // Every descendant that sets no value of its own inherits this same enumerable instance,
         // so changing it affects the whole subtree. A null element throws here.
         element.SetValue(NameProviderProperty, value);
      }
   }
}
