/*
 * Feeds recorded bytes into an audio buffer through its sink, the way the microphone manager does,
 * and counts the buffer's clear and arrive events. Start begins a recording in a given format, and
 * each Receive appends bytes and reports how many whole blocks arrived.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Xunit;

namespace NationalInstruments.X3.Plugins.SoundEditor.Tests
{
    /// <summary>
    /// A recording reaches the buffer through its sink, as the microphone manager feeds it.
    /// </summary>
    public class RecordingTests
    {
        [Fact]
        public void ARecordingReplacesTheBufferAndReportsEachArrivalInBlocks()
        {
            // The 80 bytes loaded from this file are replaced once recording starts, so only the
            // received bytes count toward the time.
            var buffer = Sounds.Load(Sounds.Wave(8, 1, 8000, new byte[80]), WaveFileReader.only);
            int cleared = 0;
            var arrived = new List<int>();
            buffer.ClearEvent += () => cleared++;
            buffer.ArriveEvent += blocks => arrived.Add(blocks);

            // 16-bit stereo makes 4-byte blocks. Start clears once, 16 bytes report 4 blocks and 8
            // bytes report 2, and 24 bytes at 44100 blocks of 4 bytes a second give the total
            // time.
            buffer.Sink.Start(new AudioFormat(16, 2, 44100));
            buffer.Sink.Receive(0, 0, new byte[16]);
            buffer.Sink.Receive(0, 0, new byte[8]);

            Assert.Equal(1, cleared);
            Assert.Equal(new[] { 4, 2 }, arrived);
            Assert.Equal(24.0 / (44100 * 4), buffer.TotalTimeSeconds);
        }

        [Fact]
        public void SamplesOfAFormatTheEditorCannotReadAreKeptButNotReported()
        {
            var buffer = new AudioBuffer();
            buffer.ClearEvent += () => { };
            var arrived = new List<int>();
            buffer.ArriveEvent += blocks => arrived.Add(blocks);

            // The editor does not read 24-bit samples. The 6 bytes are still stored, so HasData is
            // true, but no arrival is raised.
            buffer.Sink.Start(new AudioFormat(24, 1, 44100));
            buffer.Sink.Receive(0, 0, new byte[6]);

            Assert.Empty(arrived);
            Assert.True(buffer.HasData);
        }
    }
}
