using NationalInstruments.Conversion.Classic.Heap.Interfaces;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:CommentTunnelClass' class.
   /// </summary>
   [ClassID(ClassID.CommentTunnel)]
   public class CommentTunnel : AbstractConditionalTunnel, ICommentTunnel
   {
      /// <summary>
      /// Gets a value indicating if this tunnel should use the default if unwired flag.
      /// </summary>
      public bool UseDefaultIfUnwired => GetFlag(BasicObjectFlag.ClusterAutoSizeHorizontalMask);
   }
}
