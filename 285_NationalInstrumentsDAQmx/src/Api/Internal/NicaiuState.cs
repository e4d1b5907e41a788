using System.Runtime.InteropServices;

namespace NationalInstruments.DAQmx.Api.Internal
{
   /// <summary>
   /// This structure is used to define channel types
   /// and initial values for persistent tasks.
   /// </summary>
   [StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Ansi)]
   internal struct AOPowerUpState
   {
      /// <summary>
      /// Field order, types and 8-byte packing define the unmanaged layout: a double, then a 4-byte
      /// int. Reordering or retyping fields changes what native code reads.
      /// </summary>
      public double               State;
      [MarshalAs(UnmanagedType.I4)]
      public int    /* AOOutputChannelType */ ChannelType;
   };

   /// <summary>
   /// This structure is used to define expiration values for tasks.
   /// </summary>
   [StructLayout(LayoutKind.Sequential, Pack=8, CharSet=CharSet.Ansi)]
   internal struct AOExpirState
   {
      /// <summary>
      /// Same layout as AOPowerUpState, and the same ordering rule applies.
      /// </summary>
      public double               ExpirState;
      [MarshalAs(UnmanagedType.I4)]
      public int    /* AOOutputType */        OutputType;
   };
};
