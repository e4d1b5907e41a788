using System;
using NationalInstruments.LicenseManagement.EngineInterface;
using WindowsThread = System.Windows.Threading.Dispatcher;

namespace NationalInstruments.LicenseManagement.UI
{
  /// <summary>
  /// License Manager dispatcher
  /// </summary>
  internal class WizardDispatcher : IDispatcher
  {
    /// <summary>
    /// Calls made through this wrapper run synchronously on the dispatcher's thread.
    /// </summary>
    private WindowsThread _dispatcher;

    /// <summary>
    /// Initializes a new instance of the WizardDispatcher class
    /// </summary>
    /// <param name="dispatcher">Dispatcher for UI</param>
    public WizardDispatcher(WindowsThread dispatcher) => _dispatcher = dispatcher;

    /// <summary>
    /// Invokes a code on UI thread
    /// </summary>
    /// <param name="callback">Delegate to invoke</param>
    public void Invoke(Action callback)
    {
      // Blocks until the callback has finished on the UI thread. Exceptions from the callback
      // reach the caller.
      _dispatcher.Invoke(callback);
    }
  }
}
