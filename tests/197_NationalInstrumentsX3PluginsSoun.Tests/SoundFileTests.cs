/*
 * Builds small WAV and RSO files in memory with the Sounds helpers, loads them into an audio
 * buffer, and checks the samples, times, saved RSO bytes and played wave that result. Loaded
 * samples are read from the buffer's stream on an unsigned 16-bit scale, 0 to 65535, with stereo
 * channels averaged. Saving converts the selection to unsigned 8-bit mono at 8000 Hz under an
 * 8-byte header. ReadNext gives null once past the last sample.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace NationalInstruments.X3.Plugins.SoundEditor.Tests
{
    /// <summary>
    /// Loading a sound file into the editor's buffer, saving the selection as an RSO file for the brick, and playing it.
    /// </summary>
    public class SoundFileTests
    {
        /// <summary>
        /// Gives bytes 0, 1, 2 and onward, so a saved or played slice shows by its values where it
        /// starts and how it steps.
        /// </summary>
        private static byte[] Ramp(int count)
        {
            return Enumerable.Range(0, count).Select(i => (byte)i).ToArray();
        }

        /// <summary>
        /// Packs signed 16-bit samples with BitConverter, interleaved in the order given.
        /// </summary>
        private static byte[] Samples16(params short[] samples)
        {
            return samples.SelectMany(BitConverter.GetBytes).ToArray();
        }

        [Fact]
        public void AWaveFileLoadsItsSamplesOnTheWaveformsUnsignedScaleWithTheChannelsAveraged()
        {
            // Four stereo frames: (0,0), (max,max), (min,min) and (1000,-1000). Adding 32768 and
            // averaging the channels gives 32768, 65535, 0 and 32768. The 16 data bytes, at 8000
            // frames of 4 bytes a second, last 16/32000 s.
            var buffer = Sounds.Load(Sounds.Wave(16, 2, 8000, Samples16(0, 0, 32767, 32767, -32768, -32768, 1000, -1000)), WaveFileReader.only);

            Assert.True(buffer.HasData);
            Assert.Equal(16.0 / 32000, buffer.TotalTimeSeconds);
            Assert.Equal(4, buffer.Stream.Length);
            buffer.Stream.seekTo(0);
            Assert.Equal(new uint?[] { 32768, 65535, 0, 32768, null }, Enumerable.Range(0, 5).Select(i => buffer.Stream.ReadNext()).ToArray());
        }

        [Fact]
        public void A32BitMonoWaveFileLoadsItsSamplesOnTheWaveformsUnsignedScale()
        {
            // Two little-endian 32-bit samples whose high halves are 0x8000 and 0x7FFF. Shifted by
            // 32768, they come out as 0 and 65535.
            var buffer = Sounds.Load(Sounds.Wave(32, 1, 8000, new byte[] { 0x00, 0x80, 0x00, 0x80, 0xFF, 0x7F, 0xFF, 0x7F }), WaveFileReader.only);

            buffer.Stream.seekTo(0);
            Assert.Equal(new uint?[] { 0, 65535, null }, Enumerable.Range(0, 3).Select(i => buffer.Stream.ReadNext()).ToArray());
        }

        [Fact]
        public void SavingTheSelectionWritesItsBlocksAt8000HertzUnderTheRsoHeaderAndTheFileLoadsBack()
        {
            // 400 samples at 16000 Hz; the selection from a quarter to three quarters covers
            // samples 100 to 299.
            var buffer = Sounds.Load(Sounds.Wave(8, 1, 16000, Ramp(400)), WaveFileReader.only);

            byte[] rso = Sounds.SaveRso(buffer, 0.25, 0.75);

            // Type 1, version 0, 100 samples and 8000 Hz high byte first, then every second sample of 100..299.
            Assert.Equal(new byte[] { 0x01, 0x00, 0x00, 100, 0x1F, 0x40, 0x00, 0x00 }, rso.Take(8).ToArray());
            // The kept values are 101, 103 and so on up to 299, so the picks fall on the odd ramp
            // samples.
            var expected = Enumerable.Range(0, 100).Select(i => (byte)(101 + 2 * i)).ToArray();
            Assert.Equal(expected, rso.Skip(8).ToArray());

            // Reading the saved bytes back with the RSO reader gives 100 samples at 8000 Hz, and
            // saving all of them reproduces the same data.
            var loaded = Sounds.Load(new MemoryStream(rso), RsoFileReader.only);
            Assert.Equal(100.0 / 8000, loaded.TotalTimeSeconds);
            Assert.Equal(expected, Sounds.SaveRso(loaded, 0, 1).Skip(8).ToArray());
        }

        /// <summary>
        /// Each row repeats one frame four times, and the expected byte is its unsigned 8-bit mono
        /// value. 8-bit stereo 10 and 30 average to 20, and a 16-bit -32768 maps to 0. In the
        /// stereo rows a full-scale positive channel (0xFF) and a zero channel (0x80) average to
        /// 191.
        /// </summary>
        [Theory]
        [InlineData(8, 2, new byte[] { 10, 30 }, 20)]
        [InlineData(16, 1, new byte[] { 0x00, 0x80 }, 0x00)]
        [InlineData(16, 2, new byte[] { 0xFF, 0x7F, 0x00, 0x00 }, (0xFF + 0x80) / 2)]
        [InlineData(32, 1, new byte[] { 0, 0, 0, 0x7F }, 0xFF)]
        [InlineData(32, 2, new byte[] { 0, 0, 0, 0x7F, 0, 0, 0, 0x00 }, (0xFF + 0x80) / 2)]
        public void SavingConvertsEachSupportedFormatToUnsigned8BitMono(int bits, int channels, byte[] block, int expected)
        {
            var data = Enumerable.Repeat(block, 4).SelectMany(b => b).ToArray();
            var buffer = Sounds.Load(Sounds.Wave(bits, channels, 8000, data), WaveFileReader.only);

            Assert.Equal(Enumerable.Repeat((byte)expected, 4), Sounds.SaveRso(buffer, 0, 1).Skip(8));
        }

        [Fact]
        public void ASavedFileHoldsAtMost65535SamplesAndASoundBelow8000HertzCannotBeSaved()
        {
            // 70000 samples at 8000 Hz. Saving all of them stops at 65535 samples, shown as FF FF
            // in the header's high-byte-first count.
            var buffer = Sounds.Load(Sounds.Wave(8, 1, 8000, new byte[70000]), WaveFileReader.only);
            byte[] rso = Sounds.SaveRso(buffer, 0, 1);
            Assert.Equal(new byte[] { 0xFF, 0xFF }, rso.Skip(2).Take(2).ToArray());
            Assert.Equal(8 + 65535, rso.Length);

            // A hand-built RSO header gives 4 samples at 0x0FA0, which is 4000 Hz, so the sound
            // lasts 1 ms. Saving refuses any rate below 8000 Hz.
            var slow = Sounds.Load(new MemoryStream(new byte[] { 1, 0, 0, 4, 0x0F, 0xA0, 0, 0, 1, 2, 3, 4 }), RsoFileReader.only);
            Assert.Equal(1.0 / 1000, slow.TotalTimeSeconds);
            Assert.Throws<ArgumentException>(() => Sounds.SaveRso(slow, 0, 1));
        }

        [Fact]
        public void AWaveFileOfMoreThanTwoChannelsOrOfAnotherSampleSizeFailsWithTheKeyOfItsMessage()
        {
            // Loading fails with a plain Exception whose message is a resource key rather than
            // readable text.
            var channels = Assert.Throws<Exception>(() => Sounds.Load(Sounds.Wave(16, 3, 8000, new byte[12]), WaveFileReader.only));
            Assert.Equal("SoundEditorChannelError", channels.Message);

            var bits = Assert.Throws<Exception>(() => Sounds.Load(Sounds.Wave(24, 1, 8000, new byte[6]), WaveFileReader.only));
            Assert.Equal("SoundEditorBitsPerSampleError", bits.Message);
        }

        [Fact]
        public void PlayingTheSelectionPlaysItsWholeBlocksAsAWaveOfTheBuffersFormat()
        {
            // 20 bytes of 16-bit mono make 10 samples. The selection from a quarter to three
            // quarters comes out as the five whole samples from sample 2, which are bytes 4 to 13,
            // unconverted.
            var buffer = Sounds.Load(Sounds.Wave(16, 1, 8000, Ramp(20)), WaveFileReader.only);

            // ReadWave returns a WAV stream that NAudio's reader parses, so its format and data
            // can be compared.
            using (var played = new global::NAudio.Wave.WaveFileReader(buffer.GenerateSource(0.25, 0.75).ReadWave()))
            {
                Assert.Equal(new global::NAudio.Wave.WaveFormat(8000, 16, 1), played.WaveFormat);
                var data = new byte[played.Length];
                played.Read(data, 0, data.Length);
                Assert.Equal(Ramp(20).Skip(4).Take(10), data);
            }
        }
    }
}
