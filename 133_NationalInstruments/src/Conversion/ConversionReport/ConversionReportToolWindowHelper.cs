/*
 * Opens and closes one tool window, identified by a fixed GUID, in the edit site guessed from the
 * composition host. Both methods do nothing when no edit site is found, and opening waits until
 * the root visual is loaded and attached to a presentation source.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.Windows;

namespace NationalInstruments.Conversion.ConversionReport
{
    public static class ConversionReportToolWindowHelper
    {
        public static void ShowConversionReportWindow(ICompositionHost host)
        {
            var documentEditSite = DocumentEditSite.GuessEditSite(host);
            if (documentEditSite == null)
            {
                return;
            }

            var rootVisual = documentEditSite.RootVisual;
            // if the UI isn't loaded yet, try again later
            if (!rootVisual.AsFrameworkElement.IsLoaded || PresentationSource.FromVisual(documentEditSite.RootVisual) == null)
            {
                // Queues this same method again at foreground priority, so the readiness check
                // repeats each time the dispatcher runs it until the visual is ready.
                rootVisual.Dispatcher.BeginInvoke(PlatformDispatcherPriority.Foreground,
                                                  () => true,
                                                  () => ShowConversionReportWindow(host),
                                                  "ShowConversionReportWindow");
                return;
            }
            documentEditSite.ShowToolWindow(new Guid("{6730DA61-4CA6-4DE0-AC91-FB2D9CE613AA}"), true);
        }

        internal static void CloseConversionReportWindow(ICompositionHost host)
        {
            var documentEditSite = DocumentEditSite.GuessEditSite(host);
            if (documentEditSite == null)
            {
                return;
            }

            documentEditSite.CloseAndDisposeToolWindow(new Guid("{6730DA61-4CA6-4DE0-AC91-FB2D9CE613AA}"));
        }
    }
}
