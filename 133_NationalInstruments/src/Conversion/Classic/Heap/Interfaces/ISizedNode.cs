namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
   {
   /// <summary>
   /// Interface for nodes that carry their own size on the block diagram (structures and comparison nodes). Declared
   /// nowhere else; no caller reads a member through it.
   /// </summary>
   public interface ISizedNode
      {
      }
   }
