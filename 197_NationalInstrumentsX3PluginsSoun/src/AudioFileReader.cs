using NationalInstruments.X3.Plugins.SoundEditor.NAudio;
using System.IO;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// AudioFileReader defines methods that are used to read types of audio files.
    /// </summary>
    public interface AudioFileReader
    {
        /// <summary>
        /// Copes all the numerical values of the audio file represented in this stream to the provided sink
        /// and returns the CustomAudioFormat of the file.
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="sink"></param>
        /// <returns></returns>
        CustomAudioFormat CopyStream(Stream fs, Stream sink);
    }
}
