using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap.Interfaces
{
   /// <summary>
   /// Interface for any loop
   /// </summary>
   public interface ILoop : IStructure
   {
      #region Properties

      /// <summary>
      /// Gets the list of shift registers in a loop
      /// </summary>
      List<IShiftRegister> ShiftRegisters { get; }

      /// <summary>
      /// Gets an enumerable sequences of loop tunnels that are wired on the inside.
      /// </summary>
      IEnumerable<ILoopTunnel> LoopTunnels { get; }

      /// <summary>
      /// Gets the list of feedback initializers.
      /// </summary>
      List<InitializeFeedback> FeedbackInitializers { get; }

      /// <summary>
      /// Gets the loop test (While loop)
      /// </summary>
      ILoopTest Test { get; }

      /// <summary>
      /// Gets Loop Count terminal (For Loop)
      /// </summary>
      ILoopCount Index { get; }
      #endregion
      }
   }
