/*
 * Disposable scope whose Dispose calls VisualTreeWalker.VisualTreeIsNotFrozen every time it is
 * called.
 */
#region Using Directives

using System;
using NationalInstruments.Core;

#endregion

namespace NationalInstruments.Restricted.Core
{
    internal class VisualTreeFreezeLock : IDisposable
    {
        public void Dispose()
        {
            VisualTreeWalker.VisualTreeIsNotFrozen();
        }
    }
}
