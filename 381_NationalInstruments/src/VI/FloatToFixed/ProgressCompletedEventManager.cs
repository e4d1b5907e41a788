/*
 * Applies the same weak event pattern to the ProgressCompleted event of an INotifyProgress source,
 * with plain EventHandler listeners. Handlers are added and removed through the one manager that
 * CurrentManager registers. StartListening and StopListening attach and detach the real event, and
 * OnEvent passes each completion to DeliverEvent. Unlike the progress-changed manager, it does not
 * override NewListenerList, so the base class's default listener list is used.
 */
using System;
using System.Windows;

namespace NationalInstruments.VI.FloatToFixed
{
  public class ProgressCompletedEventManager : WeakEventManager
  {
    /// <summary>
    /// Private, so the only instance is the one CurrentManager creates.
    /// </summary>
    private ProgressCompletedEventManager() { }

    #region public methods
    public static void AddHandler(INotifyProgress source, EventHandler handler)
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
    public static void RemoveHandler(INotifyProgress source, EventHandler handler)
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
    /// Looks up the registered manager by type and creates and registers one only when none is
    /// found.
    /// </summary>
    private static ProgressCompletedEventManager CurrentManager
    {
      get
      {
        Type managerType = typeof(ProgressCompletedEventManager);
        ProgressCompletedEventManager manager = GetCurrentManager(managerType) as ProgressCompletedEventManager;
        if (manager == null)
        {
          manager = new ProgressCompletedEventManager();
          SetCurrentManager(managerType, manager);
        }
        return manager;
      }
    }

    #region overrides
    protected override void StartListening(object source)
    {
      // A source that is not INotifyProgress is silently not subscribed.
      INotifyProgress typedSource = source as INotifyProgress;
      if (typedSource != null)
      {
        typedSource.ProgressCompleted += OnEvent;
      }
    }
    
    protected override void StopListening(object source)
    {
      INotifyProgress typedSource = source as INotifyProgress;
      if (typedSource != null)
      {
        typedSource.ProgressCompleted -= OnEvent;
      }
    }
    #endregion

    private void OnEvent(object sender, EventArgs e)
    {
      DeliverEvent(sender, e);
    }
  }
}
