// Written new: the handler of the frame-rate report that GraphDiagnostics.cs subscribes (OnFrameRateReported) stands
// in no part. Once a second the report carries the frames rendered and the time elapsed; the counters gathered in the
// scratch data since the last report are then folded into the bound diagnostics and started again.
using System;
using System.Windows.Threading;

namespace NationalInstruments.Restricted.Controls
{
    public static partial class GraphDiagnostics
    {
        private sealed partial class Logger
        {
            private void OnFrameRateReported(FrameRate frameRate)
            {
                // The report comes on a timer thread; the bound data and the graph's data belong to the graph's thread.
                _graph?.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => RefreshDiagnostics(frameRate)));
            }

            private void RefreshDiagnostics(FrameRate frameRate)
            {
                if (_graph == null)
                {
                    return;
                }

                // The write lock keeps the writers out while the counters are moved.
                _scratchLock.EnterWriteLock();
                try
                {
                    _scratch.Frames = frameRate.Frames;
                    _scratch.ElapsedTime = frameRate.Time;
                    _scratch.WorkingSet = Environment.WorkingSet;
                    _scratch.Apply(Diagnostics, _graph.Data);
                    _scratch.ResetCounters();
                }
                finally
                {
                    _scratchLock.ExitWriteLock();
                }
            }
        }
    }
}
