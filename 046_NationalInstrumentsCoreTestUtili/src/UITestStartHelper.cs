using System;
#if NET || SILVERLIGHT
using Microsoft.Silverlight.Testing;
#else
using Microsoft.VisualStudio.TestTools.UnitTesting;
#endif


namespace NationalInstruments.Core.TestUtilities
{
    public static class UITestStartHelper
    {
#if NET || SILVERLIGHT
        public static void StartTest(AsyncTest testRunner, Action callback)
#else
        public static void StartTest(TestContext testRunner, Action callback)
#endif
        {
            callback();
        }
        #region Fields
        private static readonly object _appDomainLock = new object();
        private const string AppDomainNameBase = "NewAppDomain";
        #endregion
    }
}
