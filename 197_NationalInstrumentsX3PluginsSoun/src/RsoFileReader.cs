using NationalInstruments.X3.Plugins.SoundEditor.NAudio;
using System.IO;
using System.Linq;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Reads RSO files, converts it into an audiobuffer.
    /// </summary>
    public class RsoFileReader : AudioFileReader
    {
        /// <summary>
        /// Access to instance of this singleton.
        /// </summary>
        public static readonly RsoFileReader only = new RsoFileReader();
        
        private RsoFileReader()
        {
        }

        /// <summary>
        /// Copies bytes from the input stream to the output stream.
        /// 
        /// Returns the format of these bytes.
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="sink"></param>
        /// <returns></returns>
        public CustomAudioFormat CopyStream(Stream fs, Stream sink)
        {
            // Header fields are read high byte first, matching the layout WriteRsoToStream writes.
            fs.ReadByte(); // type
            fs.ReadByte(); // version
            int length = (fs.ReadByte() << 8) + fs.ReadByte(); // 2 bytes, length in samples.
            int frequency = (fs.ReadByte() << 8) + fs.ReadByte(); //2 bytes, sampling rate in hertz
            fs.ReadByte();//Unknown
            fs.ReadByte();//Unknown
            
            // we now know we have 8 bit resolution and 1 channel
            fs.TransferBytes(sink, length);

            // The format is always 8-bit mono; only the rate is taken from the file.
            return new CustomAudioFormat(8, 1, frequency);
        }
    }
}
