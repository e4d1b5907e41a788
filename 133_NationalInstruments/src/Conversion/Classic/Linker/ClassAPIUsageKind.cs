using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Linker
{
   /// <summary>
   /// Indicates the different type of APIs supported.
   /// </summary>
   [ClassicSource("//labview/branches/2014/dev/source/include/LabVIEW/OMUDClassIncludes.h:37")]
   public enum ClassAPIUsageKind
   {
      /// <summary>
      /// Calls a particular static method of the class.
      /// </summary>
      StaticMethod = 0x0000,
      
      /// <summary>
      /// Calls a particular dynamic VI for a method of the class.
      /// </summary>
      DynamicMethod = 0x0001,

      /// <summary>
      /// Calls a particular static VI for a property of the class.
      /// </summary>
      StaticPropertyRead = 0x0002,

      /// <summary>
      /// Calls a particular static VI for a property of the class.
      /// </summary>
      StaticPropertyWrite = 0x0003,

      /// <summary>
      /// Calls a particular dynamic for a property of the class.
      /// </summary>
      DynamicPropertyRead = 0x0004,

      /// <summary>
      /// Calls a particular dynamic VI for a property of the class.
      /// </summary>
      DynamicPropertyWrite = 0x0005,

      /// <summary>
      /// Converts a flattened data stream to an instance object.
      /// </summary>
      DataUnflatten = 0x0006,

      /// <summary>
      /// Determines if a class has been loaded.
      /// </summary>
      Exists = 0x0007,

      /// <summary>
      /// Calls a particular static VI for a property of the class.
      /// </summary>
      PropertyNoCareRW = 0x0008,
      // named by ClassAPIResolver; numbers not in the tree
      ClassProperty = 0x0009,
      InstanceOfVICallerMethod = 0x000A,
      InstanceOfVIMethod = 0x000B,
      InvokeStaticMethod = 0x000C,
      InvokeVICallerMethod = 0x000D,
      InvokeVIMethod = 0x000E,
   }


   /// <summary>
   /// Interface for a OMUD Class API. Contains the Method/Property usage and
   /// type (static/dynamic)
   /// </summary>
   public interface IUDClassAPILinkRef
   {
      /// <summary>
      /// Gets/Sets API Usage
      /// </summary>
      ClassAPIUsage Usage { get; set; }
   }
}
