using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
   /// <summary>
   /// Represents Z-order index and the associated element.
   /// </summary>
   public class ZOrderInfo
   {
      /// <summary>
      /// Gets the element wrapper.
      /// </summary>
      public ElementWrapper Element { get; private set; }

      /// <summary>
      /// Gets the Index of element wrapper.
      /// </summary>
      public int ZIndex { get; private set; }

      /// <summary>
      /// Initializes a new instance of the <see cref="ZOrderInfo"/> class.
      /// </summary>
      /// <param name="element">The element wrapper.</param>
      /// <param name="index">Index of the element wrapper.</param>
      public ZOrderInfo(ElementWrapper element, int index)
      {
         // Both values are fixed here. The private setters leave no other way to change them.
         Element = element;
         ZIndex = index;
      }
   }

   /// <summary>
   /// Pairs a wrapper with a flag saying whether its z-order takes part in the comparison. Both are
   /// fixed at construction.
   /// </summary>
   internal class ElementZOrderCompareInformation
   {
      public bool ShouldCompareZOrder { get; private set; }
      public ElementWrapper ElementWrapper { get; private set; }
      public ElementZOrderCompareInformation(ElementWrapper elemnet, bool shouldCompareZOrder)
      {
         ElementWrapper = elemnet;
         ShouldCompareZOrder = shouldCompareZOrder;
      }
   }
}
