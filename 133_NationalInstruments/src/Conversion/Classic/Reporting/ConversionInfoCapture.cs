
namespace NationalInstruments.Conversion.Classic.Reporting
   {
   /// <summary>
   /// Conversion info capture
   /// </summary>
   public enum ConversionInfoCapture
      {
      /// <summary>
      /// Never Capture conversion info.
      /// </summary>
      NeverCapture,

      /// <summary>
      /// Automatically capture Next gen conversion info (generate if required based on the version number)
      /// </summary>
      AutoCaptureNextGenInfo,

      /// <summary>
      /// Automatically capture LabVIEW version specific conversion info post conversion.
      /// </summary>
      AutoCaptureCurrentGenInfo,

      /// <summary>
      /// Automatically capture all available LabVIEW version specific conversion info (based on the version number )
      /// </summary>
      AutoCaptureAllInfo,

      /// <summary>
      /// Captured at the scope of the whole project (PXI target conversion's messages): no value in the tree, the next free bit.
      /// </summary>
      TotalProject
      }
   }
