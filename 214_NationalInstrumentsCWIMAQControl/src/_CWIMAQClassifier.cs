/*
 * Declares a late-bound COM classifier whose three calls, dispatched by DispId through IDispatch,
 * classify an image, train with nearest-neighbor options and take an accuracy report object.
 */
namespace NationalInstruments.CWIMAQControls
{
   using System;
   using System.Runtime.CompilerServices;
   using System.Runtime.InteropServices;
   
   
   [ComImport()]
   [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
   [Guid("54E1EF5B-7DA6-41D3-ADBA-D39F6E4B1FFD")]
   [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
   public interface _CWIMAQClassifier
   {
      
      
      /// <summary>
      /// Classify returns nothing, so the caller must create ClassifierReport beforehand. Regions
      /// is an optional VARIANT.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(514)]
      void Classify([MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport, [Optional()] [MarshalAs(UnmanagedType.Struct)] object Regions);
      
      /// <summary>
      /// Report is optional and passes as a VARIANT.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      [DispId(519)]
      void TrainNearestNeighbor([MarshalAs(UnmanagedType.Interface)] CWIMAQNearestNeighborEngineOptions Options, [Optional()] [MarshalAs(UnmanagedType.Struct)] object Report);
      
      [DispId(528)]
      [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
      void GetAccuracy([MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierAccuracyReport AccuracyReport);
   }
}
