/*
 * Base for help brokers that fetch help content off the UI thread and hand it to the framework.
 * GetHelpContentAsync records the element and its dispatcher and lets the subclass read the
 * element through ProcessElement on the calling thread. It then starts a background worker that
 * calls GetAndProcessHelp, and the completion handler stores the result as the framework's latest
 * help content. Subclass work that must touch UI objects during the background step goes through
 * DoWorkInUIThread. That method sends a delegate to the element's dispatcher and blocks until it
 * has run.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.ComponentModel.Composition;
using System.ComponentModel;
using NationalInstruments.ContextHelp.HelpContent;
using NationalInstruments.ContextHelp.HelpDataSource;
using System.Threading;
using System.Windows.Threading;

namespace NationalInstruments.ContextHelp.HelpBroker
{
    public abstract class BaseHelpBroker : IHelpBroker, IDisposable, IAnnotationAdapter
    {
        private object _elementReference;
        private Dispatcher _uiThreadDispatcher;
        private bool _disposed;
        [Import]
        public ContextHelpFramework HelpFramework { get; set; }

        public HelpSourceInfo SourceInfo { get; set; }

        public abstract void ProcessElement(Point mousePositionWithinElement);

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification="Starts with word Get, but is not a property")]
        public abstract IHelpContent GetAndProcessHelp();

        /// <summary>
        /// elementReference must be a DependencyObject, because its Dispatcher is kept for later
        /// UI-thread calls.
        /// </summary>
        public void GetHelpContentAsync(object elementReference, Point position)
        {
            ElementReference = elementReference;
            UIThreadDispatcher = ((DependencyObject)elementReference).Dispatcher;
            ProcessElement(position);

            try
            {
                // BackgroundWorker throws InvalidOperationException when it is already busy, so a
                // request made while an earlier fetch is still running is dropped, not queued.
                _backgroundWorker.RunWorkerAsync();
            }
            catch (System.InvalidOperationException)
            {
                // This happened when the tool tip window was loading or opening and Help was fired for it.
            }
        }

        public abstract string GetValueForAnnotation(Annotation annotation);

        public abstract bool IsNewHelpNeeded(Point oldMousePosition, Point newMousePosition);

        #region IDisposable Implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected object ElementReference
        {
            get
            {
                return _elementReference;
            }

            set
            {
                _elementReference = value;
            }
        }

        protected Dispatcher UIThreadDispatcher
        {
            get { return _uiThreadDispatcher; }
            set { _uiThreadDispatcher = value; }
        }

        /// <summary>
        /// Must be called from the background thread. It waits on the reset event until the queued
        /// delegate has run on the UI thread, so calling it on that UI thread would block the very
        /// dispatcher it is waiting for.
        /// </summary>
        protected object DoWorkInUIThread(Delegate workerDelegate)
        {
            object returnValue = null;

            Action resultSetter = () =>
                                    {
                                        if (!_disposed)
                                        {
                                            try
                                            {
                                                returnValue = workerDelegate.DynamicInvoke();
                                            }
                                            finally
                                            {
                                                // Setting the event in finally releases the waiting
                                                // thread even when the delegate throws; in that case
                                                // the waiting caller gets null.
                                                _manualResetEvent.Set();
                                            }
                                        }
                                    };
 
            UIThreadDispatcher.BeginInvoke(resultSetter);
            _manualResetEvent.WaitOne();

            // Resets the event so the next call waits again instead of passing straight through.
            _manualResetEvent.Reset();

            return returnValue;
        }

        protected IHelpDataSource GetDataSource(HelpSourceInfo sourceInfo)
        {
            if (HelpFramework.DataSourceFactory != null)
            {
                var dataSource = HelpFramework.DataSourceFactory.GetHelpDataSource(sourceInfo);
                return dataSource;
            }
            
            return null;
        }
        private BackgroundWorker _backgroundWorker = new BackgroundWorker();
        private ManualResetEvent _manualResetEvent = new ManualResetEvent(false);

        protected BaseHelpBroker()
        {
            _backgroundWorker.DoWork += GetAndProcessHelpWorker;
            _backgroundWorker.RunWorkerCompleted += GetAndProcessHelpCompleted;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Setting the event before disposing it releases any thread blocked in
                    // DoWorkInUIThread, because a delegate that runs after disposal returns
                    // without setting it.
                    _manualResetEvent.Set();
                    _manualResetEvent.Dispose();
                }
                _disposed = true;
            }
        }

        private void GetAndProcessHelpWorker(object sender, DoWorkEventArgs e)
        {
            e.Result = GetAndProcessHelp();
        }

        private void GetAndProcessHelpCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown by GetAndProcessHelp arrives here as e.Error, and the latest
            // help content is then cleared to null.
            HelpFramework.LatestHelpContent = e.Error == null ? e.Result as IHelpContent : null;
        }

        #endregion

        internal void ProcessHelpContent(IHelpContent helpContent)
        {
            if (helpContent != null)
            {
                helpContent.ProcessDynamicHelp(this);
            }
        }
    }
}
