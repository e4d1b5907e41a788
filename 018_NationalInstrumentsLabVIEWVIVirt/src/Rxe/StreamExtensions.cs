/*
 * Moves a stream or reader forward to the next even byte offset by reading and discarding one byte
 * when the position is odd, so reads stay aligned to 16-bit boundaries.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.CompilerVisualizations.Rxe
{
    /// <summary>
    /// Extension methods for reading RXE files.
    /// </summary>
    public static class StreamExtensions
    {
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "s", Justification = "TODO")]
        public static void SkipToMod2(this Stream s)
        {
            long position = s.Position;
            // Position 7 reads one byte to reach 8; an even position is left unchanged.
            if ((position & 1) != 0)
            {
                s.ReadByte();
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        public static void SkipToMod2(this BinaryReader b)
        {
            SkipToMod2(b.BaseStream);
        }
    }
}
