/*
 * Lets listeners subscribe to the ProgressChanged event of an INotifyProgress source through WPF's
 * weak event pattern, so the source does not keep them alive. AddHandler and RemoveHandler reject
 * null arguments, then go through the single instance that CurrentManager finds or creates.
 * WeakEventManager calls StartListening and StopListening to attach and detach the real event on a
 * source, and OnEvent hands each raised event to DeliverEvent for the registered handlers.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace NationalInstruments.VI.FloatToFixed
{
  public class ProgressChangedEventManager : WeakEventManager
  {
    /// <summary>
    /// Private, so instances come only from CurrentManager.
    /// </summary>
    private ProgressChangedEventManager() { }

    #region public methods
    public static void AddHandler(INotifyProgress source, EventHandler<ProgressChangedEventArgs> handler)
    {
      if (source == null)
      {
        throw new ArgumentNullException("source");
      }
      if (handler == null)
      {
        throw new ArgumentNullException("handler");
      }
      CurrentManager.ProtectedAddHandler(source, handler);
    }

    public static void RemoveHandler(INotifyProgress source, EventHandler<ProgressChangedEventArgs> handler)
    {
      if (source == null)
      {
        throw new ArgumentNullException("source");
      }
      if (handler == null)
      {
        throw new ArgumentNullException("handler");
      }
      CurrentManager.ProtectedRemoveHandler(source, handler);
    }
    #endregion

    /// <summary>
    /// Creates and registers a manager on first use, and later calls get the registered instance
    /// back by its type.
    /// </summary>
    private static ProgressChangedEventManager CurrentManager
    {
      get
      {
        Type managerType = typeof(ProgressChangedEventManager);
        ProgressChangedEventManager manager = GetCurrentManager(managerType) as ProgressChangedEventManager;
        if (manager == null)
        {
          manager = new ProgressChangedEventManager();
          SetCurrentManager(managerType, manager);
        }
        return manager;
      }
    }

    #region overrides
    /// <summary>
    /// A typed listener list, so handlers of type EventHandler&lt;ProgressChangedEventArgs&gt; are
    /// stored and invoked with the matching argument type.
    /// </summary>
    protected override ListenerList NewListenerList()
    {
      return new ListenerList<ProgressChangedEventArgs>();
    }

    protected override void StartListening(object source)
    {
      // A source that is not INotifyProgress is ignored here rather than causing an exception.
      INotifyProgress typedSource = source as INotifyProgress;
      if (typedSource != null)
      {
        typedSource.ProgressChanged += OnEvent;
      }
    }

    protected override void StopListening(object source)
    {
      INotifyProgress typedSource = source as INotifyProgress;
      if (typedSource != null)
      {
        typedSource.ProgressChanged -= OnEvent;
      }
    }
    #endregion

    private void OnEvent(object sender, ProgressChangedEventArgs e)
    {
      DeliverEvent(sender, e);
    }
  }
}
