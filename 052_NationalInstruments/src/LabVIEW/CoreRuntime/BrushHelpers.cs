/*
 * Builds a SolidColorBrush from byte color channels by creating it on the UI dispatcher and
 * blocking the caller until that work finishes. A ManualResetEvent carries completion back from
 * the dispatcher thread. Alpha defaults to 255, which is fully opaque.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using System.Threading;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.LabVIEW.ExecutionFramework;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    /// <summary>
    /// VIs and functions for working with brushes.
    /// </summary>
    [Library("VI\\.Lib")]
    public static class BrushHelpers
    {
        /// <summary>
        /// For internal use only.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "g", Justification="TODO"), SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "a", Justification="TODO"), SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification="TODO"), SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification="Thisisintentional")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "r", Justification = "TODO")]
        [VirtualInstrument("Create\\ Color")]
        [Parameter("color")]
        public static SolidColorBrush CreateSolidColorBrush(
            byte r, 
            byte g, 
            byte b, 
            [Parameter("a (255)")] 
            byte a = 255)
        {
            // Color.FromArgb takes alpha first, so the parameters are reordered; for example,
            // r=255, g=0, b=0 with the default alpha gives opaque red.
            var color = Color.FromArgb(a, r, g, b);

            var handle = new ManualResetEvent(false);
            SolidColorBrush brush = null;

            // BeginInvoke only queues the work, so the brush is built on the UI thread and written
            // into the captured local there.
            ExecutionHelper.UIDispatcher.BeginInvoke((Action)(() =>
            {
                brush = new SolidColorBrush(color);
                handle.Set();
            }));

            // Without this wait the method would return brush while it is still null.
            handle.WaitOne();
            // Disposal happens only after WaitOne returns, which follows the Set call in the
            // queued callback.
            handle.Dispose();

            return brush;
        }
    }
}
