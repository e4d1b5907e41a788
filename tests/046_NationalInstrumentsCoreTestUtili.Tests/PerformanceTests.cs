/*
 * Checks the performance-test utilities: the tags of the grid test attribute and how it validates
 * its arguments, the timer results in their data-block format, a frame rate counter, and
 * checkpoint logging. The frame rate test uses a counter subclass whose provider counts only the
 * frames fed to it by hand, so each frame's tick count and the measured span are exact.
 * RecordingTestContext captures what the loggers write. Its Text joins lines with \n, so anchored
 * regular expressions can match a whole block.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using TestLog = NationalInstruments.Core.Logging.Log;

namespace NationalInstruments.Core.TestUtilities.Tests
{
    public class PerformanceTests
    {
        [Fact]
        public void GridTestAttributeTagsEachOperationComplexityPlatformAndTarget()
        {
            // Platform and Target are flags, and each set flag gives one tag in the order shown.
            // Target.All gives both desktop and tablet. MakeSpace is tagged op.drag_move_elements,
            // so the tags come from a mapping, not from the enum names.
            var attribute = new AutomatedGridTestAttribute(Operation.MakeSpace, Complexity.Deep, Platform.WPF | Platform.Silverlight, Target.All, 1);
            Assert.Equal(new[] { "op.drag_move_elements", "complexity.deep", "platform.wpf", "platform.silverlight", "target.desktop", "target.tablet" },
                attribute.GetPerformanceTags());

            // This overload takes no complexity, and no complexity tag appears.
            attribute = new AutomatedGridTestAttribute(Operation.SaveVI, Platform.SilverlightOutOfBrowser, Target.Tablet, 2);
            Assert.Equal(new[] { "op.save_vi", "platform.silverlight_oob", "target.tablet" }, attribute.GetPerformanceTags());
        }

        [Fact]
        public void GridTestAttributeRefusesUndefinedValues()
        {
            // Each call passes one bad argument: an undefined operation, no platform, an undefined
            // platform flag next to a valid one, or an undefined target. A final count of 0 is
            // refused as out of range, not with a plain ArgumentException.
            Assert.Throws<ArgumentException>(() => new AutomatedGridTestAttribute((Operation)99, Platform.WPF, Target.Desktop, 1));
            Assert.Throws<ArgumentException>(() => new AutomatedGridTestAttribute(Operation.LoadVI, Platform.None, Target.Desktop, 1));
            Assert.Throws<ArgumentException>(() => new AutomatedGridTestAttribute(Operation.LoadVI, Platform.WPF | (Platform)8, Target.Desktop, 1));
            Assert.Throws<ArgumentException>(() => new AutomatedGridTestAttribute(Operation.LoadVI, Platform.WPF, (Target)4, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => new AutomatedGridTestAttribute(Operation.LoadVI, Platform.WPF, Target.Desktop, 0));
        }

        [Fact]
        public void TimerResultsAreWrittenAsDataBlocks()
        {
            var context = new RecordingTestContext();
            // The laps pattern below expects two values for Load, so start, NextLap(true) and stop
            // in this order give two elapsed times.
            var load = new TestTimer(context, "Load");
            load.StartTimer();
            load.NextLap(true);
            load.StopTimer();

            UnitTestLogger.LogResult(context, load);
            // LogResult writes one total in ms between BEGIN DATA and END DATA. The ^ and $
            // anchors require that block to be the whole output.
            Assert.Matches(new Regex(@"^BEGIN DATA\nLoad: (\d+) ms\nEND DATA$"), context.Text);
            // The total is the sum of the lap times.
            Assert.Equal(load.GetElapsedTimes().Sum(), load.GetTotalElapsedTime());

            // Clearing the recorded lines lets the second pattern anchor on the new block alone.
            context.Lines.Clear();
            // The prefix and suffix supply BEGIN DATA and END DATA around one line per timer, with
            // the laps separated by commas. Idle never ran, so its line is just its name and a
            // colon.
            UnitTestLogger.LogPerformanceTestPrefix(context);
            UnitTestLogger.LogResultLaps(context, load, new TestTimer(context, "Idle"));
            UnitTestLogger.LogPerformanceTestSuffix(context);
            Assert.Matches(new Regex(@"^BEGIN DATA\nLoad: \d+ ms, \d+ ms\nIdle:\nEND DATA$"), context.Text);
        }

        /// <summary>
        /// A counter whose frames come only from Render, so the test decides each frame's tick
        /// count.
        /// </summary>
        private sealed class ManualFrameRateCounter : FrameRateCounter
        {
            public ManualFrameRateCounter()
                : base(new ManualProvider())
            {
            }

            /// <summary>
            /// Renders a frame at <paramref name="tickCount"/> stopwatch ticks.
            /// </summary>
            public void Render(long tickCount) => ((ManualProvider)_provider).Render(this, tickCount);

            /// <summary>
            /// The provider reports a start time of 0 and has no frame source of its own. Start
            /// hands back a lock on the provider, and Stop and StopFromLock do nothing.
            /// </summary>
            private sealed class ManualProvider : FrameCounterProvider
            {
                public override long GetStartTime() => 0;

                public override IDisposable Start(FrameRateCounter counter) => new FrameCounterProviderLock(this);

                public override void Stop()
                {
                }

                public override void StopFromLock()
                {
                }

                /// <summary>
                /// Passes the frame to the base provider's counting at the given tick count.
                /// </summary>
                public void Render(FrameRateCounter counter, long tickCount) => ProviderCountFrame(counter, tickCount);
            }
        }

        [Fact]
        public void FrameRateCountsFramesAfterTheFirstOverTheirSpan()
        {
            var counter = new ManualFrameRateCounter();
            var context = new RecordingTestContext();

            counter.StartFrameRateCounter(false);
            // 51 frames 20 ms apart: 50 counted frames in one second.
            for (var frame = 0; frame <= 50; frame++)
            {
                // Stopwatch.Frequency / 50 ticks is 20 ms, so frame 50 lands one second after
                // frame 0.
                counter.Render(frame * (Stopwatch.Frequency / 50));
            }
            // Frame 0 only opens the span, so 50 intervals over 1 s give 50 FPS, and TotalFrames
            // is 50 rather than 51.
            var frameRate = counter.StopFrameRateCounter(context, true, false);

            // The rate is a double, so it is compared to 6 decimal places.
            Assert.Equal(50, frameRate, 6);
            Assert.Equal(50, counter.TotalFrames);
            Assert.Contains("Total Frames at 50 FPS: 50", context.Lines);
            // Every interval is 20 ms, a steady 50 FPS, so nothing falls under 30 and the longest
            // such stretch is reported as 0 ms in 0 frames.
            Assert.Contains("Longest interval under 30: 0 ms, in 0 Frames", context.Lines);
        }

        [Fact]
        public void CheckpointsAreWrittenOnlyToAWritingLog()
        {
            // A child of the process-wide global log. The handler collects the message of each
            // appended line.
            var log = TestLog.Global.AddChildLog("Checkpoints");
            var lines = new System.Collections.Generic.List<string>();
            log.LineAppended += (sender, e) => lines.Add(e.Message);

            log.LogCheckpoint("Load {0}", 3);
            // Once writing is disabled the second checkpoint is dropped, so only the first one,
            // with its Checkpoint: prefix, reaches the handler.
            log.WriteLineEnabled = false;
            log.LogCheckpoint("Save {0}", 4);

            Assert.Equal(new[] { "Checkpoint: Load 3" }, lines);
            // A log that does not write returns the shared disabled dispose action instead of
            // measuring.
            Assert.Same(DisposeAction.DisabledInstance, log.MeasurePerformanceCountersAndSampleMemoryUsage(true, "Overall"));
        }
    }
}
