using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Typed wrapper for an PBrick direct command object.
    /// Instances of this class are mutable and not thread-safe.
    /// </summary>
    public class PBrickDirectCommandObject : PBrickGenericCommandObject
    {
        /// <summary>Initializes a new instance of the PBrickDirectCommandObject class.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "alex.sample.now")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "globals", Justification = "TODO")]
        public PBrickDirectCommandObject(CommandType commandType, int globals, int locals)
        {
            // LabVIEW expects this to be written to the stream first.
            // THIS IS NOT THE OPCODE!!
            Write((byte) commandType);
            // Only the low 10 bits of globals and the low 6 bits of locals fit the two header
            // bytes; this byte carries globals bits 0-7.
            Write((byte) (globals & 0xFF));
            // Packs locals into bits 2-7 and globals bits 8-9 into bits 0-1. Example: globals
            // 0x305, locals 5 gives bytes 0x05 and 0x17; larger values are silently truncated.
            Write((byte) (((locals & 0x3F) << 2) | ((globals >> 8) & 0x03)));
        }
    }
}
