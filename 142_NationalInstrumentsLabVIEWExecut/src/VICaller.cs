/*
 * Runs a compiled VI method, found by reflection in a given assembly, on a worker thread and
 * reports how the run ended. The constructor finds the VI method by its attribute name or method
 * name, then uses VIHelper to get its data-context type and caller method, and binds the caller as
 * an Action<RunContext>. StartRun creates a fresh RunContext and spawns CallVI, which invokes the
 * delegate, passes any exception to RunContext.Abort, and then clears IsRunning, raises
 * ExecutionStopped and ends the activation. Abort and Exception both read the latest RunContext.
 * Property and execution-state notifications are posted to the UI dispatcher.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    /// <summary>
    /// This class handles running of vi code (vi.lib)
    /// </summary>
    public sealed class VICaller : IExecutionVI, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Throws if the type name does not resolve, if no method matches, or if any VIHelper
        /// lookup finds no single matching attribute.
        /// </summary>
        public VICaller(IVIInfo viInfo, Assembly assembly)
        {
            Type type = assembly.GetType(viInfo.TypeName);
            // Only public static methods are searched, and the first match in the order GetMethods
            // returns them is taken; First throws InvalidOperationException when nothing matches.
            VIMethodInfo = type.GetMethods(BindingFlags.Static | BindingFlags.Public).Where(m => NameMatches(m, viInfo.VIName)).First();

            // Needed by GetDataContext, which calls a static factory on this type.
            DataContextType = VIHelper.GetDataContextType(VIMethodInfo);

            MethodInfo viCaller = VIHelper.GetVICaller(VIMethodInfo);
            // CreateDelegate throws ArgumentException unless the caller method is static, returns
            // void and takes a single RunContext parameter.
            this.CallVIDelegate = Delegate.CreateDelegate(typeof(Action<RunContext>), viCaller) as Action<RunContext>;
        }

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// A method with a VirtualInstrumentAttribute is matched only by that attribute's Name,
        /// even when its method name equals the requested name.
        /// </summary>
        private static bool NameMatches(MethodInfo m, string requestedName)
        {
            // SingleOrDefault throws if the method carries more than one
            // VirtualInstrumentAttribute.
            var VIAttr = m.GetCustomAttributes(typeof(NationalInstruments.SourceModel.Design.VirtualInstrumentAttribute), false).SingleOrDefault() as NationalInstruments.SourceModel.Design.VirtualInstrumentAttribute;
            if (VIAttr != null)
            {
                return VIAttr.Name == requestedName;
            }
            else
            {
                return m.Name == requestedName; // legacy VI, use method name.
            }
        }
        #region IExecutionVI Members

        /// <summary>
        /// Assigned by StartRun to the context supplied for the latest run.
        /// </summary>
        private IDataContext DataContext { get; set; }
        private MethodInfo VIMethodInfo { get; set; }
        private Action<RunContext> CallVIDelegate { get; set; }
        private Type DataContextType { get; set; }
        /// <summary>
        /// Set to true on the worker thread inside CallVI and back to false in its finally block.
        /// </summary>
        public bool IsRunning { get; private set; }
        /// <summary>
        /// Gets the run context.
        /// </summary>
        /// <value>
        /// The run context.
        /// </value>
        private RunContext RunContext { get; set; }
        /// <summary>
        /// Gets the exception if one occurred during execution
        /// </summary>
        public Exception Exception
        {
            get
            {
                // Returns null before any run, after a clean run, and after a user Abort, because
                // Abort passes an AbortVIException; only other failures are reported here.
                if (this.RunContext == null || this.RunContext.AbortReason == null || this.RunContext.AbortReason is AbortVIException)
                    return null;

                return this.RunContext.AbortReason;
            }
        }

        /// <summary>
        /// Gets the panel that represents the FrontPanel of a LabVIEW VI.
        /// </summary>
        /// <value>
        /// The panel.
        /// </value>
        public FrameworkElement Panel
        {
            get
            {
                // Each get builds a new element: it reads the panel xaml, parses it, loads the
                // runtime assembly and wraps the result.
                string frontPanelXaml = VIHelper.GetPanelXaml(this.VIMethodInfo);

                // The `as` cast leaves panel null if the xaml root is not a Panel.
                System.Windows.Controls.Panel panel = ExecutionHelper.XamlLoad(frontPanelXaml) as System.Windows.Controls.Panel;

                StreamResourceInfo streamInfo = Application.GetResourceStream(new Uri("NationalInstruments.LabVIEW.FrontPanelRuntime.dll", UriKind.Relative));
                // Reads the whole resource stream into a byte array and loads the assembly from
                // those bytes.
                Assembly frontPanelRuntimeAssembly = Assembly.Load(new System.IO.BinaryReader(streamInfo.Stream).ReadBytes((int)streamInfo.Stream.Length));
                const string RUNTIME_PANEL_TYPENAME = "NationalInstruments.LabVIEW.FrontPanelRuntime.FrontPanelRuntimeOwner";

                if (frontPanelRuntimeAssembly != null)
                {
                    Type runTimePanelType = frontPanelRuntimeAssembly.GetType(RUNTIME_PANEL_TYPENAME);
                    if (runTimePanelType != null)
                    {
                        // The explicit cast throws if the runtime type does not implement
                        // IFrontPanelRunTimePanel.
                        IFrontPanelRunTimePanel runTimePanel = (IFrontPanelRunTimePanel)Activator.CreateInstance(runTimePanelType);
                        if (runTimePanel != null)
                        {
                            // Hands the runtime the parsed panel together with this caller.
                            runTimePanel.AddContent(panel, this);
                            return (FrameworkElement)runTimePanel;
                        }
                    }
                }
                // Reached when the runtime type is not found, so the bare parsed panel is returned
                // unwrapped.
                return panel;
            }
        }

        /// <summary>
        /// Raised if execution of the VI has been stopped.
        /// </summary>
        public event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped;

        /// <summary>
        /// Abort the running VI.
        /// </summary>
        /// <exception cref="ExecutionException">Exception if the VI is not running</exception>
        public void Abort()
        {
            // Both checks throw ExecutionException, so Abort can only be called while CallVI is
            // executing.
            if (!this.IsRunning)
                throw new ExecutionException("The VI is not running");

            // this really should not happen but we will check it just in case
            if (this.RunContext == null)
                throw new ExecutionException("Unexpected error, the run context should not be null");

            // Passing AbortVIException as the reason is what makes the Exception property report
            // null for a user abort.
            this.RunContext.Abort(new AbortVIException("The VI was aborted"));
        }

        /// <summary>
        /// Gets the default data context that will be run the next time StartRun is called.
        /// </summary>
        /// <returns>null or a valid data context</returns>
        public IDataContext GetDataContext()
        {
            // FlattenHierarchy lets a public static GetDataContext inherited from a base class be
            // found; the empty Type array selects the parameterless overload.
            MethodInfo getDataContext = this.DataContextType.GetMethod("GetDataContext", BindingFlags.FlattenHierarchy | BindingFlags.Static | BindingFlags.Public, null, new Type[] { }, null);

            // Invoke uses a null target because the method is static; the `as` cast gives null if
            // the result is not an IDataContext.
            return getDataContext.Invoke(null, null) as IDataContext;
        }

        /// <summary>
        /// Returns as soon as the worker has been spawned; completion is signalled only through
        /// ExecutionStopped.
        /// </summary>
        public void StartRun(IDataContext runDataContext)
        {
            // Checked before RunContext is replaced, so a running VI keeps its context.
            if (this.IsRunning) throw new ExecutionException("The VI is already running.");
            this.DataContext = runDataContext;

            // Let's make sure our run context is cleared out
            this.RunContext = new RunContext(runDataContext);

            // Passes null because CallVI reads the RunContext property rather than its argument.
            ExecutionThreadPool.Spawn(CallVI, null);
        }

        private void CallVI(IDataContext unusedContext)
        {
            try
            {
                // The null-conditional operator passes a null name when the run has no top-level
                // context.
                TheCLRRuntime.OnVIActivated(this.RunContext.TopLevelDataContext?.Name, true);
                this.IsRunning = true;

                // Blocks this worker thread until the VI returns or throws.
                this.CallVIDelegate(this.RunContext);
            }
            catch (Exception problem)
            {
                // Routing the failure through Abort lets the Exception property report it later.
                this.RunContext.Abort(problem);
            }
            finally
            {
                // Cleared first, so ExecutionStopped handlers see IsRunning as false.
                this.IsRunning = false;

                EventHandler<ExecutionStoppedEventArgs> handlers = this.ExecutionStopped;

                if (handlers != null)
                {
                    // Queued without waiting and only when ExecutionStopped has subscribers; the
                    // handlers below run on the worker thread, possibly before these data-context
                    // events fire.
                    ExecutionHelper.UIDispatcher.BeginInvoke((Action)delegate
                        {
                            this.RunContext.TopLevelDataContext?.FireDataContextChangedEvents();
                        });
                    handlers(this, new ExecutionStoppedEventArgs(this));
                }
                TheCLRRuntime.OnVIActivated(this.RunContext.TopLevelDataContext?.Name, false);
                // Runs last, after the VI has been marked inactive.
                ExecutionContextManager.ClearCurrent();
            }
        }
        #endregion

        #region Execution State

        private VIExecutionState _viExecutionState;
        /// <summary>
        /// The setter is private, so the state is changed only from inside this class.
        /// </summary>
        public VIExecutionState VIExecutionState
        {
            get 
            { 
                return _viExecutionState; 
            }
            private set
            {
                // Assigning an equal value raises no events; otherwise PropertyChanged is queued
                // before VIExecutionStateChangedEvent.
                if (value != _viExecutionState)
                {
                    VIExecutionState oldState = _viExecutionState;
                    _viExecutionState = value;
                    this.OnPropertyChanged("VIExecutionState");
                    this.OnExecutionStateChanged(oldState, _viExecutionState);
                }
            }
        }


        /// <summary>
        /// Represents the method that will handle the event raised of the changing of the execution state of the VI
        /// </summary>
        public event EventHandler<VIExecutionStateChangedEventArg> VIExecutionStateChangedEvent;

        /// <summary>
        /// Called when the execution state of a VI changes
        /// </summary>
        /// <param name="oldState">The old state</param>
        /// <param name="newState">The new state</param>
        private void OnExecutionStateChanged(VIExecutionState oldState, VIExecutionState newState)
        {
            EventHandler<VIExecutionStateChangedEventArg> handlers = this.VIExecutionStateChangedEvent;

            if (handlers != null)
            {
                // BeginInvoke queues the handlers on the UI thread and returns at once; the target
                // argument is passed as null.
                ExecutionHelper.UIDispatcher.BeginInvoke(handlers, new ExecutionStateChangedEventArg(null, this, oldState, newState));
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handlers = this.PropertyChanged;
            if (handlers != null)
            {
                // Also queued asynchronously, so subscribers run on the UI thread after the setter
                // has returned.
                ExecutionHelper.UIDispatcher.BeginInvoke(handlers, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

    }

    /// <summary>
    /// Concrete implementation of <see cref="NationalInstruments.LabVIEW.ExecutionFramework.Interfaces.VIExecutionStateChangedEventArg"/>.
    /// </summary>
    internal class ExecutionStateChangedEventArg : VIExecutionStateChangedEventArg
    {
        /// <summary>
        /// Forwards every argument unchanged to the abstract base.
        /// </summary>
        public ExecutionStateChangedEventArg(IExecutionTarget target, IExecutionVI executionVI, VIExecutionState oldState, VIExecutionState newState)
            : base(target, executionVI, oldState, newState)
        {

        }
    }
}
