using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Timers;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.LabVIEW.VireoTarget.Resources;
using NationalInstruments.PanelCommon;
using ErrorReportedEventArgs = NationalInstruments.ExecutionFramework.ErrorReportedEventArgs;
using Timer = System.Timers.Timer;

namespace NationalInstruments.Vireo.Compiler
{
  ///<summary>
  /// FDS aware object encapsulating executable libraries.
  ///</summary>
  public class VireoExecutableFunction :
    ITopLevelPanelExecutable,
    IVireoExecutable,
    IDisposable
  {
    /// <summary>
    /// Set once by InitializeForLocalUpdateService and cleared by CleanupLocalUpdateService. While
    /// it is null, Abort does nothing.
    /// </summary>
    private IHtmlLocalUpdateService _localUpdateService;
    private ISimpleExecutionState _state = DefaultExecutionState.Idle;
    private readonly VireoDataspace _dataspace;
    private readonly FrontPanelType _frontPanelType;
    private readonly VireoBuiltPackage _vireoBuiltPackage;
    /// <summary>
    /// Non-null only while an abort is pending; a second Abort in that window returns early.
    /// </summary>
    private Timer _abortTimer;
    private readonly object _finishLock = new object();

    ///<summary>
    /// Construct a VireoExecutableFunction object with the given name and with the given syncJs value.
    ///</summary>
    ///<param name="executionTarget">Execution target of the function.</param>
    ///<param name="builtPackage">The functions built package.</param>
    ///<param name="viaCode">Via Data to run on the core.</param>
    public VireoExecutableFunction(IExecutionTarget executionTarget, VireoBuiltPackage builtPackage, string viaCode)
    {
      CreatedDate = DateTime.Now;
      ExecutionTarget = executionTarget;
      CompiledName = builtPackage.RuntimeEntityIdentity.EditorName;
      RuntimeName = builtPackage.RuntimeEntityIdentity.RuntimeName;
      // The dataspace starts with the built package's data items. It copies them, so later
      // additions to that dictionary are not seen.
      _dataspace = new VireoDataspace(builtPackage.DataItems);
      _frontPanelType = builtPackage.FrontPanelType;
      ViaCode = viaCode;
      _vireoBuiltPackage = builtPackage;
    }

    /// <summary>
    /// Initializes this compiled library for a specified runtime update service.
    /// </summary>
    /// <exception cref="InvalidOperationException">Thrown if InitializeForLocalUpdateService is called more than once</exception>
    /// <param name="updateService"><see cref="IHtmlLocalUpdateService"/> configured to run this library.</param>
    public void InitializeForLocalUpdateService(IHtmlLocalUpdateService updateService)
    {
      // One service per instance. CleanupLocalUpdateService clears it so that a new one can be
      // bound.
      if (_localUpdateService != null)
      {
        //This VireoExecutableFunction is already bound to a WebVI Frontpanel tied to an update service. The windowId given for this new call should correspond to an unused Frontpanel window.
        throw new InvalidOperationException("InitializeForRuntimeUpdateService can only be called once for a given VireoExecutableFunction.");
      }

      _localUpdateService = updateService;
      _localUpdateService.FinishedRunning += HandleFinishedRunning;
      _localUpdateService.LogError += HandleLogError;
    }

    /// <summary>
    /// Calling it with no service bound does nothing.
    /// </summary>
    public void CleanupLocalUpdateService()
    {
      if (_localUpdateService != null)
      {
        // Handlers are removed before the field is cleared, so the old service no longer calls
        // back into this object.
        _localUpdateService.FinishedRunning -= HandleFinishedRunning;
        _localUpdateService.LogError -= HandleLogError;
        _localUpdateService = null;
      }
    }

    /// <summary>
    /// This event is generated after state is changed.
    /// </summary>
    public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged;

    ///<summary>
    /// Is this executable initialized?
    ///</summary>
    public bool IsInitialized => ExecutionTarget != null;

    // Documentation inherited from Executable
    protected virtual void OnCurrentSimpleExecutionStateChanging(ISimpleExecutionState oldState, ISimpleExecutionState newState)
    {
      CurrentSimpleExecutionStateChanging?.Invoke(this, new CurrentStateChangedEventArgs<ISimpleExecutionState>(ExecutionTarget, this, oldState, newState));
    }

    // Documentation inherited from Executable
    protected virtual void OnCurrentSimpleExecutionStateChanged(ISimpleExecutionState oldState, ISimpleExecutionState newState)
    {
      CurrentSimpleExecutionStateChanged?.Invoke(this, new CurrentStateChangedEventArgs<ISimpleExecutionState>(ExecutionTarget, this, oldState, newState));
      // ExecutionStopped fires only for the running-to-idle transition, after the Changed event.
      if (oldState.IsRunningTopLevel() && newState.IsIdle())
      {
        OnExecutionStopped();
      }
    }

    // Documentation inherited from Executable
    protected virtual void OnExecutionStopped()
    {
      ExecutionStopped?.Invoke(this, new ExecutionStoppedEventArgs(this));
    }

    /// <summary>
    /// Event raised when the execution is stopped.
    /// </summary>
    public event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped;

    /// <summary>
    /// Raised when an error occurs while running VI
    /// </summary>
    public event EventHandler<ErrorReportedEventArgs> ErrorReported;

    /// <summary>
    /// Called to invoke the error reported event handler
    /// </summary>
    /// <param name="topLevelFunction">The top runnable vi of the function that reported the error</param>
    /// <param name="sourceFunction">The function that reported the error</param>
    /// <param name="sourceId">A string representation of the item that reported this error. If no specific item, this should be the qualifiedName.</param>
    /// <param name="message">the error</param>
    protected virtual void OnErrorReported(ITopLevelPanelExecutable topLevelFunction, ITopLevelPanelExecutable sourceFunction, string sourceId, string message)
    {
      ErrorReported?.Invoke(this, new ErrorReportedEventArgs(topLevelFunction, sourceFunction, sourceId, message));
    }

    /// <summary>
    /// Returns the desired panel form of rendering this executable as a runnable actor.
    /// </summary>
    public IRuntimePanel ActivePanel
    {
      // There is never a single active panel: the getter returns null and the setter throws.
      get { return null; }
      set { throw new NotSupportedException(OneActivePanelNotSupportedExceptionText); }
    }

    /// <summary>
    /// Searches for an IRuntimePanel belonging to <paramref name="owner"/> and returns the result
    /// or creates a new IRuntimePanel for the given owner and returns that.
    /// </summary>
    /// <param name="owner">Requested panel owner.</param>
    public IRuntimePanel FindOrCreatePanel(IRuntimePanelOwner owner)
    {
      throw new NotSupportedException(OneActivePanelNotSupportedExceptionText);
    }

    /// <summary>Gets the list of panels with the FindCaller placeholder.</summary>
    public IEnumerable<IRuntimePanel> FindCallerPanels()
    {
      throw new NotSupportedException(OneActivePanelNotSupportedExceptionText);
    }

    /// <summary>
    /// Can the object that owns this Executable take ownership of a panel?
    /// <note type="Note">
    /// If this flag is false, use a different model to show the user interface.
    /// </note>
    /// </summary>
    public bool CanTakeOwnershipOfPanel => false;

    /// <summary>
    /// Event that's fired whenever ownership is transferred from one IRuntimePanelOwner object
    /// to another.
    /// </summary>
    public event EventHandler<PanelOwnershipChangedEventArgs> PanelOwnershipChanged;

    /// <summary>
    /// Standard library function start in silent mode
    /// </summary>
    public bool IsRunInProgressAsTopLevel => _state.IsRunningTopLevel();

    /// <summary>
    /// Gets the execution target where the topLevelRunTarget executable belongs to.
    /// </summary>
    public IExecutionTarget ExecutionTarget { get; }

    /// <summary>
    /// Returns RuntimeExecutionTarget.
    /// </summary>
    public IRuntimeExecutionTarget RuntimeExecutionTarget => ExecutionTarget;

    /// <summary>
    /// Created date of the executable.
    /// </summary>
    public DateTime CreatedDate { get; }

    /// <summary>
    /// Dataspace for this executable.
    /// </summary>
    public IDataspace Dataspace => _dataspace;

    /// <summary>
    /// Called when a property on the executable's Dataspace is changed at runtime by the UI.
    /// </summary>
    /// <param name="name">The name of the property that has been changed</param>
    /// <param name="oldValue">The previous value on the dataspace</param>
    /// <param name="newValue">The new value for the property on the dataspace</param>
    public void DataspacePropertyChanged(string name, object oldValue, object newValue)
    {
      throw new NotSupportedException("Not supported for Vireo");
    }

    /// <summary>
    /// Called by the runtime to handle an event raised from the UI.
    /// The runtime call is blocking but returns when event is occurred on UI (no wait for event processing on the UI).
    /// </summary>
    /// <param name="instanceId">Event instance Id</param>
    /// <param name="eventTypeId">Event type Id</param>
    /// <param name="eventData">Event structure data</param>
    /// <param name="runtimeDataType">DFIR data type for given event data</param>
    /// <param name="mustCompletedBeforeAbort">Flag indicates that function must run to completion before the compiled function is aborted</param>
    /// <returns>The value that must be set to eventTimeout output terminal of event structure</returns>
    public System.Threading.Tasks.Task<DataValues.ICluster> OccurEventAsync(uint instanceId, uint eventTypeId, object eventData, string runtimeDataType, bool mustCompletedBeforeAbort)
    {
      throw new NotSupportedException("Event Structure / Control Events not supported for Vireo");
    }

    /// <summary>
    /// Gets the compiled name of this executable function.
    /// </summary>
    public CompilableDefinitionName CompiledName { get; }

    /// <summary>
    /// Gets the name of the component that is associated with the executable function.
    /// </summary>
    public string CompiledComponentName => RuntimeNameHelper.GetComponentNameFromRuntimeString(RuntimeName);

    /// <summary>
    /// This always returns true for a compiled executable since a compiled executable never changes after it is loaded.
    /// </summary>
    public bool MatchesUnmodifiedSource => true;

    /// <summary>
    /// The runtime name of the item being executed.
    /// </summary>
    public string RuntimeName { get; }

    /// <summary>
    /// Set and get the current state of the executable.
    /// </summary>
    public ISimpleExecutionState CurrentSimpleExecutionState
    {
      get { return _state; }
      private set
      {
        // Setting the same state again does nothing and raises no events.
        if (!_state.Equals(value))
        {
          //Change State Event:
          OnCurrentSimpleExecutionStateChanging(_state, value);
          // Set the field before raising the property changed event.
          var oldState = _state;
          _state = value;

          //Can't Run Vireo while Vireo is initializing - but DefaultExecutionState won't allow for this without using UserDefinedState
          //This can happen if a WebVI launches another WebVI during initialization.  In this case we will ignore the start for now.
          var ignoreRunTransition = oldState.IsIdle() && _state.IsRunningTopLevel();

          // Only idle-to-running and running-to-idle pass; any other change throws
          // InvalidStateException.
          if ((!oldState.IsRunningTopLevel() || !_state.IsIdle()) && !ignoreRunTransition)
          {
            throw new InvalidStateException(string.Format(CultureInfo.CurrentCulture,
              "Can't transition from {0} to {1}", oldState, _state));
          }

          //Finish State Change Event:
          OnCurrentSimpleExecutionStateChanged(oldState, _state);
          // Raised last, after the Changed event and any ExecutionStopped event.
          OnPropertyChanged(nameof(CurrentSimpleExecutionState));
        }
      }
    }

    ///<summary>
    /// Composition host
    /// </summary>
    public ICompositionHost Host => ExecutionTarget.Host;

    /// <summary>
    /// Via Data returned by the top level it may be processed or a value like error.
    /// </summary>
    public string ViaCode { get; }

    private void HandleFinishedRunning(object sender, LocalUpdateServiceFinishedRunningEventArgs e)
    {
      FinishedRunning();
    }

    private void FinishedRunning()
    {
      lock (_finishLock)
      {
      // Stopping the timer here keeps HandleVireoHangOnAbort from finishing a run that has already
      // finished normally.
      if (_abortTimer != null)
      {
        _abortTimer.Stop();
        _abortTimer = null;
      }
      // The cursor restore is queued before the state goes Idle; the state change raises
      // ExecutionStopped.
      CleanupCursor();
      CurrentSimpleExecutionState = DefaultExecutionState.Idle;
      }
    }

    private void HandleLogError(object sender, LocalUpdateServiceLogErrorEventArgs e)
    {
      // JavaScript errors are only written to the internal log; ErrorReported is not raised for
      // them.
      Log.ReportErrorInternal(2657295376, "JavaScript exception from WebVI: " + e.Message);
    }

    private void HandleVireoHangOnAbort(object sender, EventArgs e)
    {
      //We've received an abort for a Web VI on Vireo and it hasn't completed within our abort time.
      //Assume something bad happened and complete the Vireo Abort.
      Log.ReportErrorInternal(1510875769, "A WebVI was aborted and did not return that it was finished.");
      // Forces the same completion as a normal finish: the timer is cleared, the cursor restored
      // and the state set to Idle.
      FinishedRunning();
    }

    /// <summary>
    /// Called when the panel's owner changes; raises <see cref="PanelOwnershipChanged"/>.
    /// </summary>
    public void OnPanelOwnershipChanged(IRuntimePanelOwner oldOwner, IRuntimePanelOwner newOwner)
    {
      PanelOwnershipChanged?.Invoke(this, new PanelOwnershipChangedEventArgs(oldOwner, newOwner));
    }

    /// <summary>
    /// A web VI's panel runs in the browser: this executable owns no panel, so it has nothing to do when one is shown.
    /// </summary>
    public void OnPanelShown()
    {
    }

    /// <summary>
    /// A web VI's panel runs in the browser: this executable owns no panel, so it has nothing to do when one is closed.
    /// </summary>
    public void OnPanelClosed()
    {
    }

    private static readonly string OneActivePanelNotSupportedExceptionText =
      "One Active Panel not supported for Web VI".NotLocalized();

    ///<summary>
    /// Abort the known running functions in any running context.
    ///</summary>
    public void Abort()
    {
      // Does nothing while an abort is pending or before an update service is bound.
      if ((_abortTimer != null) || (_localUpdateService == null))
      {
        return;
      }
      //Set up a timer in case something goes wrong and we never get event saying we're done that we can use to cancel the abort
      _abortTimer = new Timer { Interval = 5000 };
      // The timer waits 5000 ms for FinishedRunning. If none arrives, HandleVireoHangOnAbort
      // completes the abort.
      _abortTimer.Elapsed += HandleVireoHangOnAbort;
      // Fires once only, so FinishedRunning is not called again every 5 seconds.
      _abortTimer.AutoReset = false;
      _abortTimer.Start();

      //Save the cursor to change it back when done running - only done once per run
      _previousCursor = _previousCursor ?? PlatformMouse.SetMouseCursor((PlatformCursor)Cursors.Wait);
      // AbortVI is called last, so the timer and wait cursor are in place before the service can
      // report that it has finished.
      _localUpdateService.AbortVI();
    }

    ///<summary>
    /// Starts an executable that is already initialized.
    ///</summary>
    public void StartRun()
    {
      // Only WebVi front panels can run; other built VIs throw InvalidStateException.
      if (_frontPanelType != FrontPanelType.Html)
      {
        throw new InvalidStateException(LocalizedStrings.VireoExecutableFunction_CantRunRegularVIError);
      }
      // From Idle this transition is allowed. If the executable is already running, the setter
      // sees an equal state and does nothing.
      CurrentSimpleExecutionState = DefaultExecutionState.RunningTopLevel;
    }

    /// <summary>
    /// The event that is raised when a property on this object has changed (implements <see cref="System.ComponentModel.INotifyPropertyChanged"/>).
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// This event is generated right before the current execution state is changing.
    /// </summary>
    public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging;

    /// <summary>
    /// Raises the PropertyChanged event (implements <see cref="System.ComponentModel.INotifyPropertyChanged"/>).
    /// </summary>
    /// <param name="propertyName">Used to identify the property that has changed.</param>
    protected virtual void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Package that is built for this vireo executable
    /// </summary>
    public IBuiltPackage BuiltPackage => _vireoBuiltPackage;

    /// <summary>
    /// Restores the previous cursor on the UI thread.
    /// </summary>
    private void CleanupCursor()
    {
      // FinishedRunning can run on the abort timer's thread-pool thread, so the cursor is restored
      // through the UI dispatcher.
      PlatformDispatcher.UIDispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
      {
        // _previousCursor is static, so one saved cursor is shared by every instance. The null
        // check covers runs that never aborted.
        _previousCursor?.Dispose();
        _previousCursor = null;
      }, nameof(CleanupCursor));
    }

    /// <summary>
    /// Standard dispose method.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Once the timer is disposed, a pending abort no longer falls back to
        // HandleVireoHangOnAbort.
        _abortTimer?.Dispose();
        // A running executable is forced to Idle, which raises the Changed and ExecutionStopped
        // events during dispose.
        if (CurrentSimpleExecutionState.IsRunningTopLevel())
        {
          CurrentSimpleExecutionState = DefaultExecutionState.Idle;
        }
        CleanupCursor();
      }
    }

    ///<summary>
    ///Standard dispose method.
    ///</summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// For managing previous cursor.
    /// </summary>
    private static IDisposable _previousCursor;
  }
}
