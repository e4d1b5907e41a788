using System.Windows.Threading;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

#if SILVERLIGHT
using System.Windows;
using System.Windows.Markup;
using System.Threading;
#else
using System.Threading;
using System.Windows.Markup;
#endif


namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// Static methods that give access to the UI dispatcher and load xaml.
    /// </summary>
    public static class ExecutionHelper
    {
        private static Dispatcher _uiDispatcher;
        /// <summary>
        /// Gets the dispatcher associated with the UI thread.
        /// </summary>
        public static Dispatcher UIDispatcher
        {
            get
            {
                if (_uiDispatcher == null)
                    _uiDispatcher = System.Windows.Application.Current.Dispatcher;
                return _uiDispatcher;
            }
        }

        /// <summary>
        /// Because Xaml.Load is not available in Silverlight. Rather they have System.Windows.Markup.XamlReader.Load
        /// </summary>
        /// <param name="xamlValue">The value of the xaml to be converted to an object</param>
        /// <returns>The result</returns>
        public static object XamlLoad(string xamlValue)
        {
            return XamlReader.Parse(xamlValue);
        }

        /// <summary>
        /// If run within the ui thread will just load the xaml.  If it is run in another thread then it will load it on the ui thread, wait for it and return the result.
        /// </summary>
        /// <param name="xamlValue">The xaml to convert into an object</param>
        /// <returns>The result</returns>
        public static object XamlLoadInUI(string xamlValue)
        {
            object result = null;
            Dispatcher dispatcher = UIDispatcher;
            if (dispatcher.CheckAccess())
            {
                result = ExecutionHelper.XamlLoad(xamlValue);
            }
            else
            {
                using (ManualResetEvent wait = new ManualResetEvent(false))
                {
                    dispatcher.BeginInvoke(delegate()
                    {
                        try
                        {
                            result = ExecutionHelper.XamlLoad(xamlValue);
                        }
                        finally
                        {
                            wait.Set();
                        }
                    });
                    wait.WaitOne();
                }
            }
            return result;
        }
    }
}
