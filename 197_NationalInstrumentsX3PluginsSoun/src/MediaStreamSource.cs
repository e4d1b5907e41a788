// Silverlight's MediaStreamSource, which WPF lacks: a source that hands a media element its samples one request at a
// time, with the members the editor's playback calls. WPF plays media from a stream or a file only, so a source is
// played as the WAV stream that its samples make (ReadWave, used by MediaElementExtensions.SetSource).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace System.Windows.Media
{
    public enum MediaStreamType
    {
        Audio,
    }

    public enum MediaStreamAttributeKeys
    {
        /// <summary>
        /// For audio, the WAVEFORMATEX structure of the samples as hexadecimal text.
        /// </summary>
        CodecPrivateData,
    }

    public enum MediaSourceAttributesKeys
    {
        Duration,
        CanSeek,
    }

    public enum MediaSampleAttributeKeys
    {
    }

    public enum MediaStreamSourceDiagnosticKind
    {
    }

    public class MediaStreamDescription
    {
        public MediaStreamDescription(MediaStreamType type, IDictionary<MediaStreamAttributeKeys, string> mediaStreamAttributes)
        {
            Type = type;
            MediaAttributes = mediaStreamAttributes;
        }

        public MediaStreamType Type { get; private set; }

        public IDictionary<MediaStreamAttributeKeys, string> MediaAttributes { get; private set; }
    }

    /// <summary>
    /// Count bytes of the stream from the offset; a sample with no stream ends the media.
    /// </summary>
    public class MediaStreamSample
    {
        public MediaStreamSample(MediaStreamDescription mediaStreamDescription, Stream stream, long offset, long count, long timestamp, IDictionary<MediaSampleAttributeKeys, string> attributes)
        {
            MediaStreamDescription = mediaStreamDescription;
            Stream = stream;
            Offset = offset;
            Count = count;
            Timestamp = timestamp;
        }

        public MediaStreamDescription MediaStreamDescription { get; private set; }

        public Stream Stream { get; private set; }

        public long Offset { get; private set; }

        public long Count { get; private set; }

        public long Timestamp { get; private set; }
    }

    public abstract class MediaStreamSource
    {
        private MediaStreamDescription _audio;
        private MemoryStream _samples;
        private bool _ended;

        protected abstract void OpenMediaAsync();

        protected abstract void SeekAsync(long seekToTime);

        protected abstract void GetSampleAsync(MediaStreamType mediaStreamType);

        protected abstract void SwitchMediaStreamAsync(MediaStreamDescription mediaStreamDescription);

        protected abstract void GetDiagnosticAsync(MediaStreamSourceDiagnosticKind diagnosticKind);

        protected abstract void CloseMedia();

        protected void ReportOpenMediaCompleted(IDictionary<MediaSourceAttributesKeys, string> mediaStreamAttributes, IEnumerable<MediaStreamDescription> availableMediaStreams)
        {
            _audio = availableMediaStreams.First(description => description.Type == MediaStreamType.Audio);
        }

        protected void ReportSeekCompleted(long timeSeekedTo)
        {
        }

        protected void ReportGetSampleCompleted(MediaStreamSample mediaStreamSample)
        {
            if (mediaStreamSample.Stream == null || mediaStreamSample.Count == 0)
            {
                _ended = true;
                return;
            }
            var stream = mediaStreamSample.Stream;
            stream.Position = Math.Min(mediaStreamSample.Offset, stream.Length);
            var bytes = new byte[mediaStreamSample.Count];
            int read = stream.Read(bytes, 0, bytes.Length);
            _samples.Write(bytes, 0, read);
        }

        /// <summary>
        /// Opens the media, asks for its audio samples from the start until a sample ends it and closes it, as a player
        /// does; the samples are returned as a WAV file in the format of the audio stream's codec data.
        /// </summary>
        internal Stream ReadWave()
        {
            _samples = new MemoryStream();
            _ended = false;
            OpenMediaAsync();
            SeekAsync(0);
            while (!_ended)
            {
                GetSampleAsync(MediaStreamType.Audio);
            }
            CloseMedia();

            string hex = _audio.MediaAttributes[MediaStreamAttributeKeys.CodecPrivateData];
            var format = new byte[hex.Length / 2];
            for (int i = 0; i < format.Length; i++)
            {
                format[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }

            var wave = new MemoryStream();
            var writer = new BinaryWriter(wave);
            writer.Write(new[] { 'R', 'I', 'F', 'F' });
            writer.Write(4 + 8 + format.Length + 8 + (int)_samples.Length);
            writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
            writer.Write(format.Length);
            writer.Write(format);
            writer.Write(new[] { 'd', 'a', 't', 'a' });
            writer.Write((int)_samples.Length);
            _samples.WriteTo(wave);
            writer.Flush();
            wave.Position = 0;
            return wave;
        }
    }
}
