using System;
using System.IO;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Copies a count of bytes between streams, from the source's position.
    /// </summary>
    public static class StreamExtension
    {
        /// <summary>
        /// Copies count bytes from source to sink, or fewer where the source ends first.
        /// </summary>
        public static void TransferBytes(this Stream source, Stream sink, long count)
        {
            byte[] chunk = new byte[4096];
            while (count > 0)
            {
                int read = source.Read(chunk, 0, (int)Math.Min(chunk.Length, count));
                if (read <= 0)
                {
                    return;
                }
                sink.Write(chunk, 0, read);
                count -= read;
            }
        }

        /// <summary>
        /// Writes count bytes of source, from its position, to sink.
        /// </summary>
        public static void WriteBytes(this Stream sink, Stream source, long count)
        {
            source.TransferBytes(sink, count);
        }
    }
}
