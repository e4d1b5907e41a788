using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.EventTracing;
using NationalInstruments.SourceModel.Envoys;
namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// A DebugTarget instance to be used with the NativeFunctionExecutionTarget.
    ///  This instance will map different IExecutable's to their IDebugManager.
    /// </summary>
    public abstract class NativeDebugTargetService : EnvoyService, IDebugTarget
    {
        /// <summary>
        /// Counts how many debugger requests use the lifetime handlers of each compiled name, so
        /// the handlers are registered once and unregistered after the last user is released. The
        /// dictionary itself is the lock object.
        /// </summary>
        private IDictionary<CompilableDefinitionName, int> _lifetimeHandlerRefCount = new Dictionary<CompilableDefinitionName, int>();
        /// <inheritdoc />
        public IDebuggableFunction GetTopLevelDebugFunction(IDeployedPackage deployedPackage)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Called when an executable has been created (initialized).
        /// </summary>
        /// <param name="function">The executable that was created (initialized)</param>
        /// <param name="isClone">Specifies whether the value corresponds to a clone</param>
        private void OnExecutableCreated(IExecutable function, bool isClone)
        {
        }
        /// <summary>
        /// Called when an executable has been invalidated (is about to be unloaded).
        /// </summary>
        /// <param name="executable">The executable that was invalidated</param>
        private void OnExecutableInvalidated(IExecutable executable)
        {
            // The debugger is dropped before the handlers go, so a debugger never stays mapped
            // after its executable's handlers are unregistered.
            RemoveDebuggerFromMap(executable);
            TryUnregisterLifetimeHandlers(executable);
        }
        /// <summary>
        /// Unregisters OnExecutableCreated and OnExecutableInvalidated handlers if it's
        ///  the last debuggable function using the handlers for the specified executable.
        /// </summary>
        private void TryUnregisterLifetimeHandlers(IExecutable executable)
        {
            var compiledName = executable.CompiledName;
            lock (_lifetimeHandlerRefCount)
            {
                // With no count entry, the handlers are unregistered anyway, in case they were
                // registered without being counted.
                if (!_lifetimeHandlerRefCount.ContainsKey(compiledName))
                {
                    UnregisterLifetimeHandlers(executable);
                    return;
                }
                int refcount;
                refcount = --_lifetimeHandlerRefCount[compiledName];
                // A negative count means more unregistrations than registrations; it is reported,
                // then still treated as released below.
                if (refcount < 0)
                {
                    Log.ReportError(3103917885, $"Ref count should be non-negative but is {refcount} for {nameof(IExecutable)} \"{compiledName}\" under component \"{executable.CompiledName.OwningComponentRuntimeName}\"");
                }
                // At zero the handlers are unregistered and the entry removed, so the next
                // debugger request registers them anew.
                if (refcount <= 0)
                {
                    UnregisterLifetimeHandlers(executable);
                    _ = _lifetimeHandlerRefCount.Remove(compiledName);
                }
            }
        }
        private void UnregisterLifetimeHandlers(IExecutable executable)
        {
            executable.ExecutionTarget.UnregisterExecutableLifetimeManagementHandlers(executable.CompiledName, OnExecutableCreated, OnExecutableInvalidated);
        }
        /// <inheritdoc />
        public IDebuggableFunction GetDebuggerForFunction(ITopLevelExecutable executableFunction)
        {
            NativeTargetEventSource.Log.GetDebuggerForFunction(executableFunction);
            // An existing debugger is returned without raising the reference count, so only newly
            // created debuggers add a handler user.
            if (TryGetDebugger(executableFunction, out var foundDebuggableFunction))
            {
                // A debugger found under the same name but for another executable instance is
                // reported as stale yet still returned.
                if (foundDebuggableFunction.Executable != executableFunction)
                {
                    Log.ReportError(1474737388, $"Trying to get a debugger for {executableFunction.CompiledName} but our debuggableMap has a stale debugger that references a different instance with the same name.");
                }
                return foundDebuggableFunction;
            }

            var debuggableFunction = CreateDebuggerAndAddToMap(executableFunction);
            // Registration follows creation, so the map already holds the debugger when an
            // invalidation event first arrives.
            RegisterLifetimeHandlers(executableFunction);
            return debuggableFunction;
        }
        /// <summary>
        /// Registers OnExecutableCreated and OnExecutableInvalidated handlers if not
        ///  already registered for the specified executable.
        /// </summary>
        private void RegisterLifetimeHandlers(ITopLevelExecutable executableFunction)
        {
            var compiledName = executableFunction.CompiledName;
            lock (_lifetimeHandlerRefCount)
            {
                if (!_lifetimeHandlerRefCount.ContainsKey(compiledName))
                {
                    // Handlers are registered only on the first use of a name; later calls only
                    // raise the count, e.g. three requests give a count of 3 and one registration.
                    _lifetimeHandlerRefCount[compiledName] = 0;
                    executableFunction.ExecutionTarget.RegisterExecutableLifetimeManagementHandlers(compiledName, OnExecutableCreated, OnExecutableInvalidated);
                }
                _ = _lifetimeHandlerRefCount[compiledName]++;
            }
        }
        /// <summary>
        /// Used by <see cref="OnExecutableInvalidated(IExecutable)"/> to remove the
        ///  debugger for the specified executable.
        /// </summary>
        protected abstract void RemoveDebuggerFromMap(IExecutable executable);
        /// <summary>
        /// Used by <see cref="GetDebuggerForFunction(ITopLevelExecutable)"/> to
        ///  create a new debugger for an executable and add it to the debugger map.
        /// </summary>
        protected abstract IDebuggableFunction CreateDebuggerAndAddToMap(ITopLevelExecutable executable);
        /// <summary>
        /// Used by <see cref="GetDebuggerForFunction(ITopLevelExecutable)"/> to
        ///  search the debugger map for an existing debugger for an executable.
        /// </summary>
        protected abstract bool TryGetDebugger(ITopLevelExecutable executable, out IDebuggableFunction existingDebugger);
    }
}
