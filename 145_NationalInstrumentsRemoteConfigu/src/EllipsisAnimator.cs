using System;
using System.Windows.Threading;
using NationalInstruments.RemoteConfiguration.Wpf.Resources;
using NationalInstruments.Restricted.RemoteConfiguration;

namespace NationalInstruments.RemoteConfiguration.Wpf
{
    /// <summary>
    /// Cycles prependText through the three localized ellipsis texts every 500 ms until disposed.
    /// </summary>
    internal class EllipsisAnimator : Disposable
    {
        /// <summary>
        /// The timer used for animating the ellipses.
        /// </summary>
        private DispatcherTimer _dispatcherTimer;

        /// <summary>
        /// Create an animating text with number of dots from 1 to 3
        /// </summary>
        /// <param name="prependText">Text to be added in front of dots</param>
        /// <param name="textSetter">Callback for text change, for example a [VM].Text=(string text)=>_text=text could be used while [VM].Text is data bound</param>
        public EllipsisAnimator(string prependText, Action<string> textSetter)
        {
            {
                // The Tick handler captures this local, so its value carries over between ticks.
                int ellipsisIndex = 0;
                // The timer ticks on the constructing thread's dispatcher, so textSetter always
                // runs on that thread.
                _dispatcherTimer = new DispatcherTimer();

                string[] textWithEllipsis = { prependText + LocalizedResources.Ellipsis1, prependText + LocalizedResources.Ellipsis2, prependText + LocalizedResources.Ellipsis3 };
                // The first text is set at once, so no blank text shows before the first tick.
                textSetter.Invoke(textWithEllipsis[ellipsisIndex]);

                _dispatcherTimer.Tick += (sender, args) =>
                    {
                        // The index runs 0, 1, 2, then wraps to 0.
                        ellipsisIndex = (ellipsisIndex + 1) % textWithEllipsis.Length;
                        textSetter.Invoke(textWithEllipsis[ellipsisIndex]);
                    };
            }

            _dispatcherTimer.Interval = TimeSpan.FromMilliseconds(500);
            _dispatcherTimer.Start();
        }

        /// <summary>
        /// Releases managed resources used by the object.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Stop comes first because the dispatcher holds a running timer and would keep calling
            // textSetter after disposal.
            _dispatcherTimer.Stop();
            _dispatcherTimer = null;
            base.DisposeManagedResources();
        }
    }
}
