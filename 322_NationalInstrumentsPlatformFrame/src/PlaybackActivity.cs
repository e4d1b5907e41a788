/*
 * Wraps playback of a script read from a stream in an async activity that runs on the UI thread at
 * high priority and whose run check always returns true. Exceptions that ExceptionHelper approves
 * for catching are shown in a message box rather than propagated, and playback is then finalized.
 */
using System;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// This activity performs the playback
    /// </summary>
    public class PlaybackActivity : BasicAsyncFuncActivity
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host"></param>
        /// <param name="stream"></param>
        public PlaybackActivity(ICompositionHost host, Stream stream)
            : base(ActivityResourceAffinities.UIThread,
                AsyncTaskPriority.High,
                string.Empty,
                () => true,
                async () =>
            {
                try
                {
                    await ShellScripting.PlaybackAsync(stream, host);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    NIMessageBox.Show("Error during playback: " + e);
                    // PlaybackFinalize is called here only after a caught failure; a playback that
                    // completes normally never reaches this call.
                    ShellScripting.PlaybackFinalize();
                }
            })
        {
        }
    }
}
