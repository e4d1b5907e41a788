using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.LifecycleControl;
using NationalInstruments.PanelRuntime.Server;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.PanelRuntime
{
    ///<summary>
    ///The base class for all control proxies.
    ///</summary>
    ///<remarks>When creating a control for use in the panel runtime, this class should be the base class for the proxy.
    ///If the type of the control is already known and a proxy already exists, then the new control's proxy should be derived
    ///from that already created proxy.  For controls that have their own new proxy, be sure to create a new proxy factory
    ///and apply ExportControlReferenceProxyFactory attribute to it to mark the type of the proxy and the control type that
    ///it should be created for.</remarks>
    [HasLocalizableResources("ControlReferenceProxy")]
    public class ControlReferenceProxy
    {
        private const int ReadOnlyProperty = 363562;

        #region Initialization
        /// <summary>
        /// Initialize the control reference proxy for use.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="control">The control that is being controlled.</param>
        /// <param name="owner">The FrontPanelOwner that is controlling the panel.</param>
        /// <remarks> This method is only marked protected, it should only be called from within this class.
        /// It may be made inaccessible in a future release if it does not need to change anything.</remarks>
        protected internal virtual void Init(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            // The null check comes first so the fields are never left half set when the control is
            // missing.
            Verifier.VerifyArgumentIsNotNull(control, nameof(control));
            Host = host;
            ProxiedObject = control;
            Owner = owner;

            // The read-only flag is read once, at init time, through the pseudo-inherited value,
            // so a later change to the panel or control does not update it.
            var proxiedObject = new PlatformVisual(control);
            IsProxiedObjectReadOnly = (bool)proxiedObject.GetPseudoInheritedValue(FrontPanelViewProperties.IsReadOnlyProperty);
        }

        internal virtual void CleanUp()
        {
            // After clean-up Host is null, so any later getter, setter or method call on this
            // proxy fails when it reaches Host.Dispatcher.
            Host = null;
            ProxiedObject = null;
            Owner = null;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the owner.
        /// </summary>
        protected internal FrontPanelRuntimeOwner Owner { get; private set; }

        /// <summary>
        /// Gets the composition host.
        /// </summary>
        protected internal ICompositionHost Host { get; private set; }

        /// <summary>
        /// Gets the control being proxied.
        /// </summary>
        protected internal DependencyObject ProxiedObject { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether the control being proxied is a read only control.  Read only controls cannot
        /// be written.  Sets will be ignored and calls to getters will return the value from the control reference,
        /// which will be stale if changed in the controller.
        /// </summary>
        protected bool IsProxiedObjectReadOnly { get; private set; }
        #endregion

        #region InvokeSetter Methods
        /// <summary>
        /// Dispatch a setter asynchronously to the UI thread.
        /// </summary>
        /// <param name="setter">The set to perform.</param>
        /// <param name="setterName">The name of the setter.</param>
        /// <remarks>Do not use this method if the setter will directly call a setter of type VisualElement or it will
        /// set itself into an infinite loop.</remarks>
        protected void InvokeSetter(System.Action setter, [CallerMemberName]string setterName = "")
        {
            // This overload is synchronous exactly when the control is read-only, so a setter on a
            // read-only control throws to the caller instead of being lost in the scheduled queue.
            InvokeSetter(setter, false, IsProxiedObjectReadOnly, setterName);
        }

        /// <summary>
        /// Dispatch a setter asynchronously to the UI thread and possibly forcing synchronous property sets.
        /// </summary>
        /// <param name="setter">The set to perform.</param>
        /// <param name="requireAllSets">Whether to make sure all sets that occur after this set finish.</param>
        /// <param name="setterName">The name of the setter.</param>
        /// <remarks>Do not use this method if the setter will directly call a setter of type VisualElement or it will
        /// set itself into an infinite loop.</remarks>
        protected void InvokeSetter(System.Action setter, bool requireAllSets, [CallerMemberName]string setterName = "")
        {
            // This overload always waits for completion, whatever the read-only state.
            InvokeSetter(setter, requireAllSets, true, setterName);
        }

        /// <summary>
        /// Dispatch a setter asynchronously to the UI thread and possibly forcing synchronous property sets.
        /// </summary>
        /// <param name="setter">The set to perform.</param>
        /// <param name="requireAllSets">Whether to make sure all sets that occur after this set finish.</param>
        /// <param name="synchronous">Whether to wait for the set to complete.</param>
        /// <param name="setterName">The name of the setter.</param>
        /// <remarks>Do not use this method if the setter will directly call a setter of type VisualElement or it will
        /// set itself into an infinite loop.</remarks>
        protected void InvokeSetter(System.Action setter, bool requireAllSets, bool synchronous, [CallerMemberName]string setterName ="")
        {
            InvokeSetterCore(setter, requireAllSets, synchronous, false, setterName);
        }

        /// <summary>
        /// Dispatch a setter asynchronously to the UI thread.
        /// </summary>
        /// <param name="setter">The set to perform.</param>
        /// <param name="setterName">The name of the setter.</param>
        /// <remarks>Do not use this method if the setter will directly call a setter of type VisualElement or it will
        /// set itself into an infinite loop.</remarks>
        protected void ForceInvokeSetter(System.Action setter, [CallerMemberName]string setterName = "")
        {
            // The force overloads default to asynchronous and skip the read-only check, so they
            // apply even to read-only controls.
            ForceInvokeSetter(setter, false, false, setterName);
        }

        /// <summary>
        /// Dispatch a setter asynchronously to the UI thread and possibly forcing synchronous property sets.
        /// </summary>
        /// <param name="setter">The set to perform.</param>
        /// <param name="requireAllSets">Whether to make sure all sets that occur after this set finish.</param>
        /// <param name="setterName">The name of the setter.</param>
        /// <remarks>Do not use this method if the setter will directly call a setter of type VisualElement or it will
        /// set itself into an infinite loop.</remarks>
        protected void ForceInvokeSetter(System.Action setter, bool requireAllSets, [CallerMemberName]string setterName = "")
        {
            ForceInvokeSetter(setter, requireAllSets, false, setterName);
        }

        /// <summary>
        /// Dispatch a setter asynchronously to the UI thread and possibly forcing synchronous property sets.
        /// </summary>
        /// <param name="setter">The set to perform.</param>
        /// <param name="requireAllSets">Whether to make sure all sets that occur after this set finish.</param>
        /// <param name="synchronous">Whether to wait for the set to complete.</param>
        /// <param name="setterName">The name of the setter.</param>
        /// <remarks>Do not use this method if the setter will directly call a setter of type VisualElement or it will
        /// set itself into an infinite loop.</remarks>
        protected void ForceInvokeSetter(System.Action setter, bool requireAllSets, bool synchronous, [CallerMemberName]string setterName = "")
        {
            InvokeSetterCore(setter, requireAllSets, synchronous, true, setterName);
        }

        private void InvokeSetterCore(System.Action setter, bool requireAllSets, bool synchronous, bool allowSetOnReadOnlyObject, string setterName)
        {
            // Wrapping happens before dispatch, so on a read-only control the error is raised
            // where the setter would run: thrown back to the caller when synchronous, or inside
            // the owner's queue when scheduled.
            setter = GetValidatedSetter(setter, setterName, allowSetOnReadOnlyObject);
            // With no owner there is no queue to schedule into, so the set runs at once even when
            // asynchronous was asked for.
            if (synchronous || Owner == null)
            {
                ExceptionDispatchInfo failure = null;
                // Wait for the set to complete
                Host.Dispatcher.InvokeIfNecessary(PlatformDispatcherPriority.Normal, () =>
                {
                    try
                    {
                        // Ensure that past setters are applied first.
                        if (Owner != null && synchronous)
                        {
                            Owner.FlushSetters();
                        }
                        setter();
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        // The exception is captured rather than thrown inside the dispatcher
                        // callback, so it is rethrown on the calling thread with its original
                        // stack.
                        failure = ExceptionDispatchInfo.Capture(e);
                    }
                }, "InvokeSetterCore");
                if (failure != null)
                {
                    failure.Throw(); //throw the exception...hope someone notices
                }
            }
            else
            {
                // Owner is not null here, because the null case is handled by the branch above.
                Owner.ScheduleSetter(this, setter, requireAllSets, setterName);
            }
        }

        private System.Action GetValidatedSetter(System.Action setter, string setterName, bool allowSetOnReadOnlyObject)
        {
            if (!IsProxiedObjectReadOnly || allowSetOnReadOnlyObject)
            {
                return setter;
            }
            // The substitute throws only when invoked, so the read-only error is raised on the UI
            // thread like any other setter failure.
            return () => throw new NIErrorException(ReadOnlyProperty);
        }

        /// <summary>
        /// A blocking getter that will cause the ui thread to flush all the setters and gather a live value.
        /// </summary>
        /// <typeparam name="T">The type of the parameter to return.</typeparam>
        /// <param name="getter">The value getter to invoke.</param>
        /// <returns>The value from the getter.</returns>
        /// <remarks>This invokes the getter at PriorityNormal, which proceeds normal VisualElement Setter and other running setters.</remarks>
        protected T InvokeGetter<T>(System.Func<T> getter)
        {
            T result = default(T);
            ExceptionDispatchInfo failure = null;
            Host.Dispatcher.InvokeIfNecessary(PlatformDispatcherPriority.Normal, () =>
            {
                try
                {
                    // Pending setters are flushed before reading, so the getter sees values set
                    // earlier by the running program rather than stale ones.
                    if (Owner != null)
                    {
                        Owner.FlushSetters();
                    }
                    result = getter();
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    failure = ExceptionDispatchInfo.Capture(e);
                }
            }, "InvokeGetter");
            if (failure != null)
            {
                failure.Throw(); // throw the exception to the getter now
            }
            return result;
        }

        /// <summary>
        /// Dispatches an asynchronous setter method to the UI thread.
        /// </summary>
        /// <typeparam name="T">The return parameter of the async method.</typeparam>
        /// <param name="getter">The method pointer to dispatch.</param>
        /// <returns>The task result.</returns>
        protected Task<T> InvokeSetterAsync<T>(System.Func<Task<T>> getter)
        {
            return InvokeAsync(getter);
        }

        /// <summary>
        /// Dispatches an asynchronous getter method to the UI thread.
        /// </summary>
        /// <typeparam name="T">The return parameter of the async method.</typeparam>
        /// <param name="getter">The method pointer to dispatch.</param>
        /// <returns>The task result.</returns>
        protected Task<T> InvokeGetterAsync<T>(System.Func<Task<T>> getter)
        {
            return InvokeAsync(getter);
        }

        // Dispatches an async method to the ui thread
        // The await will return when the async method itself has finished,
        // even when it spun off other asynchronous methods.
        private Task<T> InvokeAsync<T>(Func<Task<T>> action)
        {
            // The completion source carries the result of the awaited inner task, not of the
            // dispatch itself, so callers wait for the whole async method to finish.
            var resultSource = new TaskCompletionSource<T>();
            // The always-true predicate means the action is dispatched unconditionally whenever
            // dispatch is needed.
            Host.Dispatcher.BeginInvokeIfNecessary(PlatformDispatcherPriority.Normal, () => true, async () =>
            {
                try
                {
                    if (Owner != null)
                        Owner.FlushSetters();
                    var result = await action();
                    resultSource.SetResult(result);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // Errors are passed to the task instead of being thrown, because an exception
                    // thrown from this async lambda would not reach the caller.
                    resultSource.SetException(e);
                }
            }, "InvokeAsync");
            return resultSource.Task;
        }

        #endregion

        #region Synchronous Proxy -> Control Reference Method Invoking

        /// <summary>
        /// Dispatch a method to the UI thread synchonously at LocalDispatcherPriority.Normal.
        /// </summary>
        /// <param name="method">The method to call.</param>
        /// <remarks>This takes care of sending all the setters at the same time as making this method call.</remarks>
        protected void InvokeMethod(System.Action method)
        {
            InvokeMethod(PlatformDispatcherPriority.Normal, method);
        }

        /// <summary>
        /// Dispatch a method to the UI thread synchronously.
        /// </summary>
        /// <param name="priority">The priority to invoke the method at.</param>
        /// <param name="method">The method to call.</param>
        /// <remarks>This takes care of sending all the setters at the same time as making this method call.</remarks>
        protected void InvokeMethod(PlatformDispatcherPriority priority, System.Action method)
        {
            // The priority is checked before dispatching, so an invalid priority throws on the
            // calling thread and nothing is queued.
            VerifyPriorityForMethodCall(priority);
            ExceptionDispatchInfo failure = null;
            Host.Dispatcher.InvokeIfNecessary(priority, () =>
            {
                try
                {
                    if (Owner != null)
                        Owner.FlushSetters();
                    method();
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    failure = ExceptionDispatchInfo.Capture(e);
                }
            }, "InvokeMethod");
            if (failure != null)
            {
                failure.Throw();
            }
        }

        /// <summary>
        /// Dispatch a method to the UI thread synchonously.
        /// </summary>
        /// <typeparam name="T">The type of the parameter to send and return.</typeparam>
        /// <typeparam name="TResult">The type to return.</typeparam>
        /// <param name="method">The method to invoke.</param>
        /// <param name="parameter">The parameter to invoke the method with.</param>
        /// <returns>The result of the method.</returns>
        /// <remarks>
        /// Takes care of sending all the setters at the same time as making this method call.
        /// Uses normal priority.
        /// </remarks>
        protected TResult InvokeMethod<T, TResult>(System.Func<T, TResult> method, T parameter)
        {
            return InvokeMethod(PlatformDispatcherPriority.Normal, method, parameter);
        }

        /// <summary>
        /// Dispatch a method to the UI thread synchonously.
        /// </summary>
        /// <typeparam name="T">The type of the parameter to send and return.</typeparam>
        /// <typeparam name="TResult">The type to return.</typeparam>
        /// <param name="priority">The priority to invoke the method at.</param>
        /// <param name="method">The method to invoke.</param>
        /// <param name="parameter">The parameter to invoke the method with.</param>
        /// <returns>The result of the method.</returns>
        /// <remarks>
        /// Takes care of sending all the setters at the same time as making this method call.
        /// </remarks>
        protected TResult InvokeMethod<T, TResult>(PlatformDispatcherPriority priority, System.Func<T, TResult> method, T parameter)
        {
            // The parameter is captured in a closure so both overloads share one dispatch path.
            Func<TResult> returnFunc = () => method(parameter);
            return InvokeMethod(priority, returnFunc);
        }

        /// <summary>
        /// Dispatch a method to the UI thread synchonously at LocalDispatcherPriority.Normal.
        /// </summary>
        /// <typeparam name="TResult">The type to return.</typeparam>
        /// <param name="method">The method to invoke.</param>
        /// <returns>The result of the method.</returns>
        /// <remarks>This takes care of sending all the setters at the same time as making this method call.</remarks>
        protected TResult InvokeMethod<TResult>(System.Func<TResult> method)
        {
            return InvokeMethod(PlatformDispatcherPriority.Normal, method);
        }

        /// <summary>
        /// Dispatch a method to the UI thread synchonously.
        /// </summary>
        /// <typeparam name="TResult">The type to return.</typeparam>
        /// <param name="priority">The priority to invoke the method at.</param>
        /// <param name="method">The method to invoke.</param>
        /// <returns>The result of the method.</returns>
        /// <remarks>This takes care of sending all the setters at the same time as making this method call.</remarks>
        protected TResult InvokeMethod<TResult>(PlatformDispatcherPriority priority, System.Func<TResult> method)
        {
            VerifyPriorityForMethodCall(priority);
            var result = default(TResult);
            ExceptionDispatchInfo failure = null;
            Host.Dispatcher.InvokeIfNecessary(priority, () =>
            {
                try
                {
                    if (Owner != null)
                        Owner.FlushSetters();
                    result = method();
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    failure = ExceptionDispatchInfo.Capture(e);
                }
            }, "InvokeMethod");
            if (failure != null)
            {
                failure.Throw();
            }
            return result;
        }

        private void VerifyPriorityForMethodCall(PlatformDispatcherPriority priority)
        {
            // Only priorities from Inactive through Normal are accepted; anything higher is
            // rejected.
            if (!(priority >= PlatformDispatcherPriority.Inactive && priority <= PlatformDispatcherPriority.Normal))
            {
                throw new ArgumentException("Can't dispatch higher than Normal priority level.");
            }
        }
        #endregion
    }
}
