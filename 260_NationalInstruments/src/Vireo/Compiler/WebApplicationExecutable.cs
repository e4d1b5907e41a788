using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.HtmlVI.Server;
using NationalInstruments.WebServer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ErrorReportedEventArgs = NationalInstruments.ExecutionFramework.ErrorReportedEventArgs;

namespace NationalInstruments.Vireo.Compiler
{
  /// <summary>
  /// ExecutableFunction that is created when an WebApplication component is built.
  /// </summary>
  public class WebApplicationExecutable :
    ITopLevelExecutable
  {
    //Tracks the Built Package Identity that is used to create this executable element.
    private readonly IRuntimeEntityIdentity _runtimeEntityIdentity;
    /// <summary>
    /// Maps each top level's qualified name to its page URL relative to the web server. StartRun
    /// opens one browser page per entry.
    /// </summary>
    private readonly IReadOnlyDictionary<QualifiedName, string> _topLevelRelativeUrls;

    /// <summary>
    /// WebApplicationExecutable constructor.
    /// </summary>
    /// <param name="executionTarget">The execution target to be associated with this object.</param>
    /// <param name="runtimeEntityIdentity">Built package entity identity used to create this item.</param>
    /// <param name="topLevelRelativeUrls"> Dictionary with vi name and its corresponding page url.</param>
    public WebApplicationExecutable(IExecutionTarget executionTarget, IRuntimeEntityIdentity runtimeEntityIdentity, IReadOnlyDictionary<QualifiedName, string> topLevelRelativeUrls)
    {
      ExecutionTarget = executionTarget;
      _runtimeEntityIdentity = runtimeEntityIdentity;
      _topLevelRelativeUrls = topLevelRelativeUrls;
      CreatedDate = DateTime.Now;
    }

    /// <summary>
    /// Returns Composition Host for Resource Aware Component Model.
    /// </summary>
    public ICompositionHost Host => ExecutionTarget.Host;

    /// <summary>
    /// WebApplicationExecutable currently cannot be aborted so will always return false
    /// </summary>
    public bool IsRunInProgressAsTopLevel => false;

    /// <summary>
    /// WebApplicationExecutable currently cannot be aborted so will always return Idle
    /// </summary>
    public ISimpleExecutionState CurrentSimpleExecutionState => DefaultExecutionState.Idle;

    /// <summary>
    /// Gets the execution target where the topLevelRunTarget executable element belongs to.
    /// </summary>
    public IExecutionTarget ExecutionTarget { get; }

    /// <summary>
    /// Returns RuntimeExecutionTarget.
    /// </summary>
    public IRuntimeExecutionTarget RuntimeExecutionTarget => ExecutionTarget;

    /// <summary>
    /// Gets the created date of the WebApplicationExecutable.
    /// </summary>
    public DateTime CreatedDate { get; }

    /// <summary>
    /// Gets the compiled name of this executable element. This is used when report errors.
    /// </summary>
    public CompilableDefinitionName CompiledName => _runtimeEntityIdentity.EditorName;

    /// <summary>
    /// Gets the name of the component that is associated with the executable element.
    /// </summary>
    public string CompiledComponentName => _runtimeEntityIdentity.EditorName.OwningComponentRuntimeName;

    /// <summary>
    /// The runtime name of the item being executed.
    /// </summary>
    public string RuntimeName => _runtimeEntityIdentity.RuntimeName;

    /// <summary>
    /// Gets the indicator whether the executable element is initialized before execution can happen.
    /// </summary>
    public bool IsInitialized => true;

    /// <summary>
    /// An item matches unmodified source until it has been edited and is considered modified.
    /// </summary>
    public bool MatchesUnmodifiedSource => true;

    /// <summary>
    /// This event is generated when the execution is stopped.
    /// </summary>
    public event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped
    {
      // Subscriptions are discarded and the event is never raised. Execution state never leaves
      // Idle, so there is no stop to report.
      add { }
      remove { }
    }

    /// <summary>
    /// This event is generated right before the current execution state is changing.
    /// </summary>
    public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging
    {
      // Dropped like the other events. The state stays Idle, so no transition is ever reported.
      add { }
      remove { }
    }

    /// <summary>
    /// This event is generated after the current execution state is changed.
    /// </summary>
    public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged
    {
      add { }
      remove { }
    }

    /// <summary>
    /// Raised when an error occurs while executing code or updating the UI.
    /// </summary>
    public event EventHandler<ErrorReportedEventArgs> ErrorReported
    {
      // Handlers are dropped, and errors are never raised from here.
      add { }
      remove { }
    }

    /// <summary>
    /// The event that is raised when a property on this object has changed (implements <see cref="INotifyPropertyChanged"/>).
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
      // Every property is fixed after construction, so handlers are dropped.
      add { }
      remove { }
    }

    /// <summary>
    /// WebApplicationComponent cannot be aborted
    /// </summary>
    public void Abort()
    {
      // The WebApplicationComponent cannot be aborted as it is just host server
      throw new NotImplementedException();
    }

    /// <summary>
    /// Starts execution of all Web VI's in the component.
    /// </summary>
    public void StartRun()
    {
      // The identity must be a CompileSpecification; any other identity type makes this cast throw
      // InvalidCastException.
      var qualifiedName = ((CompileSpecification)_runtimeEntityIdentity).Name;
      // The shared web server is looked up on every run, so its current URL is used.
      var server = Host.GetSharedExportedValue<ApplicationWebServer>();
      // With an empty URL map no browser opens and nothing is reported.
      foreach (var topLevelRelativeUrl in _topLevelRelativeUrls.Values.AsEnumerable())
      {
        LaunchWebBrowser(server.Url, qualifiedName.SourceName, topLevelRelativeUrl);
      }
    }

    /// <summary>
    /// Launches a Web Browser to run a single Web VI within this component.
    /// </summary>
    /// <param name="topLevelToRun">Qualified name of the top level to run</param>
    public void StartRunSingleTopLevel(QualifiedName topLevelToRun)
    {
      var qualifiedName = ((CompileSpecification)_runtimeEntityIdentity).Name;

      var server = Host.GetSharedExportedValue<ApplicationWebServer>();
      // Throws KeyNotFoundException when the name is not one of this component's top levels.
      var topLevelRelativeUrl = _topLevelRelativeUrls[topLevelToRun];

      LaunchWebBrowser(server.Url, qualifiedName.SourceName, topLevelRelativeUrl);
    }

    /// <summary>
    /// Launches a Web Browser to one of the Web VI's in the component.
    /// </summary>
    /// <param name="webServerUrl">url of the web server</param>
    /// <param name="componentName">name of the component</param>
    /// <param name="topLevelRelativeUrl">url of a web vi relative to the web server</param>
    private void LaunchWebBrowser(string webServerUrl, QualifiedName componentName, string topLevelRelativeUrl)
    {
      // The page URL is formed from the server URL, the component name and the page's relative
      // path, and the browser is opened on it.
      var url = HtmlVIWebServerUrlHelpers.FormBuiltWebVIUrl(webServerUrl, componentName, topLevelRelativeUrl);
      LaunchWebBrowserHelpers.LaunchWebBrowser(url);
    }
  }
}
