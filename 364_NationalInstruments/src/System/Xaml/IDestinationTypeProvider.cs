using System;

namespace System.Xaml
{
   /// <summary>
   /// Provides the destination type used in place of the element's own type when writing markup.
   /// Where needed, it may be necessary to implement a TypeConverter that takes a String and returns an appropriate Type instance.
   /// </summary>
   public interface IDestinationTypeProvider
   {
      /// <summary>
      /// Gets the destination type.
      /// </summary>
      Type GetDestinationType();
   }
}
