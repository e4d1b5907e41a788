using System.IO;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Interface for interacting with an audio file format.
    /// Should provide methods for checking validity of files, 
    /// parsing header data, and reading from/writing to the format
    /// </summary>
    public interface AudioFileReader
    {
        /// <summary>
        /// Copies a valid sample from one stream to another.
        /// 
        /// Should fully consume source data, so repeated calls will decode
        /// and append subsequent samples.
        /// </summary>
        ///
        /// <returns>Returns the format of the sample copied.</returns>
        CustomAudioFormat CopyStream(Stream source, Stream sink);
    }
}
