using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.PBrick
{
    /// <summary>
    /// C data structure for a PBrick VIO &amp; Subroutine VIO
    /// </summary>
    public class PBrickObject
    {
        /// <summary>
        /// An offset (pointer) to the start of the objects code in the PBrick.bin
        /// </summary>
         public int OffsetToInstructions
         {
             // The position within the bin file where this object's instructions begin, which is
             // the same kind of value as Instruction.Address.
             get;
             set;
         }
         [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public short OwnerObjectID
         {
             get;
             set;
         }
        /// <summary>
         /// Each BD had one object that is the trigger, if zero there is no Sub VI in the diagram.
        /// </summary>
         public byte TriggerCount
         {
             // A value of zero means the diagram has no Sub VI, as the summary above describes.
             get;
             set;
         }
        /// <summary>
        /// Number of parameters into the VI
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num", Justification = "TODO")]
         public byte NumParameters
         {
             get;
             set;
         }
        /// <summary>
        /// Size of the object
        /// </summary>
         public int LocalBytes
         {
             // Kept as an int, while the count fields are single bytes, so a NumParameters value
             // above 255 cannot be represented.
             get;
             set;
         }
     }
}
