/*
 * Immutable set of measurements passed to a layoutable's Layout call. Each factory method fills a
 * different subset. Hardware data sets the top offset, parent width and total accessory slot label
 * width. Diagram data sets the parent width, hardware height and hardware width, with a top offset
 * of 0. Any value a factory does not take is zero.
 */
namespace NationalInstruments.SystemDiagram.SourceModel
{
   /// <summary>
   /// Data used for layout.
   /// </summary>
   internal sealed class LayoutableData
   {
      public static LayoutableData CreateHardwareLayoutData(float topOffset, float parentWidth, float totalAccessorySlotLabelWidth) => new LayoutableData(topOffset, parentWidth, 0, 0, totalAccessorySlotLabelWidth);

      public static LayoutableData CreateDiagramLayoutData(float parentWidth, float hardwareHeight, float hardwareWidth) => new LayoutableData(0, parentWidth, hardwareHeight, hardwareWidth, 0);

      /// <summary>
      /// Private, so instances come only from the two factory methods.
      /// </summary>
      private LayoutableData(float topOffset, float parentWidth, float hardwareHeight, float hardwareWidth, float totalAccessorySlotLabelWidth)
      {
         TopOffset = topOffset;
         ParentWidth = parentWidth;
         HardwareHeight = hardwareHeight;
         HardwareWidth = hardwareWidth;
         TotalAccessorySlotLabelWidth = totalAccessorySlotLabelWidth;
      }

      public float TopOffset
      {
         get;
      }

      public float ParentWidth
      {
         get;
      }

      public float HardwareWidth
      {
         get;
      }

      public float HardwareHeight
      {
         get;
      }

      public float TotalAccessorySlotLabelWidth
      {
         get;
      }
   }
}
