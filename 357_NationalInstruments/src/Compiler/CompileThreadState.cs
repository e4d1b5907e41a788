using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Compiler;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Contains state that is specific to one compile thread. The instance on this class that
    /// is stored with the current thread will be accessed when asking or signalling the
    /// CompileThreadStateManager if compiles were started or finished on this thread.
    /// </summary>
    public class CompileThreadState
    {
        /// <summary>
        /// The maximum amount of times to retry a failed compile.
        /// </summary>
        public const int MaxRetryCount = 100;

        private readonly Stack<CompileSpecification> _thisThreadInfo;
        private readonly HashSet<CompileSpecification> _allCompiledFiles;
        private readonly CompileThreadStateManager _compileThreadStateManager;
        private readonly Dictionary<CompileSpecification, RetryCountBox> _retryCounts = new Dictionary<CompileSpecification, RetryCountBox>();

        internal CompileThreadState(CompileThreadStateManager compileThreadStateManager)
        {
            _compileThreadStateManager = compileThreadStateManager;
            this._thisThreadInfo = new Stack<CompileSpecification>();
            _allCompiledFiles = new HashSet<CompileSpecification>();
        }

        internal CompileThreadState(CompileThreadState toCopy)
        {
            _compileThreadStateManager = toCopy._compileThreadStateManager;
            // A Stack enumerates from the top, so it is reversed here to give the copy the same
            // top as the source.
            _thisThreadInfo = new Stack<CompileSpecification>(toCopy._thisThreadInfo.Reverse());
            _allCompiledFiles = new HashSet<CompileSpecification>(toCopy._allCompiledFiles);

            // Every item the source was compiling is reported as started again for this new state,
            // so the manager tracks the fork's stack as well.
            foreach (var thisThreadInfo in _thisThreadInfo)
            {
                _compileThreadStateManager.CompileStarted(this, thisThreadInfo);
            }

            // Retry counts are copied, so a fork does not restart the retry budget at zero.
            _retryCounts.AddRange(toCopy._retryCounts);
        }

        /// <summary>
        /// Returns a new CompileThreadState copied from this one. After getting this fork, you need to call
        /// ForkedCompileThreadState.SetCurrent() on it so that the thread state manager knows to use it.
        /// </summary>
        public ForkedCompileThreadState Fork()
        {
            return _compileThreadStateManager.ForkCompileThreadState(this);
        }

        internal CompileThreadStateManager CompileThreadStateManager => _compileThreadStateManager;

        /// <summary>
        /// Clears the current stack. This will trigger a compile finished for all currently
        /// active compiles. Used if someone cancels a compile.
        /// </summary>
        internal void ClearStack()
        {
            // The stack itself is not popped, so Current still returns the old top after this
            // runs.
            foreach (var thisThreadInfo in _thisThreadInfo)
            {
                _compileThreadStateManager.CompileFinished(this, thisThreadInfo);
            }

            _allCompiledFiles.Clear();
        }

        /// <summary>
        /// Should be called when a new file starts to compile.
        /// </summary>
        internal void StartCompiling(CompileSpecification compileSpecification)
        {
            lock (_compileThreadStateManager.LockObject)
            {
                _thisThreadInfo.Push(compileSpecification);
                _allCompiledFiles.Add(compileSpecification);
                _compileThreadStateManager.CompileStarted(this, compileSpecification);
            }
        }

        /// <summary>
        /// Should be called when the current item is finished.
        /// </summary>
        internal void FinishCompiling()
        {
            lock (_compileThreadStateManager.LockObject)
            {
                // Pop throws if the stack is empty, so each call must pair with a matching
                // StartCompiling.
                var fileName = _thisThreadInfo.Pop();
                _compileThreadStateManager.CompileFinished(this, fileName);
            }
        }

        /// <summary>
        /// The first call for a specification only records it. Later calls increment the count, so
        /// true first comes after the count reaches MaxRetryCount.
        /// </summary>
        internal bool ReachedMaxRetryCount(CompileSpecification compileSpecification)
        {
            lock (_compileThreadStateManager.LockObject)
            {
                if (_retryCounts.TryGetValue(compileSpecification, out var retryCount))
                {
                    if (retryCount.RetryCount >= MaxRetryCount)
                    {
                        return true;
                    }

                    retryCount.IncrementRetryCount();
                    return false;
                }
                else
                {
                    _retryCounts.Add(compileSpecification, new RetryCountBox());
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets the current compile item, or null, if there isn't one.
        /// This will just be the top of the stack.
        /// </summary>
        internal CompileSpecification Current
        {
            get
            {
                lock (_compileThreadStateManager.LockObject)
                {
                    return _thisThreadInfo.Count > 0 ? _thisThreadInfo.Peek() : null;
                }
            }
        }

        /// <summary>
        /// Determines if the given item is on the compile stack of this thread, but is not the current item.
        /// </summary>
        internal bool IsOnCompileStack(CompileSpecification compileSpecification)
        {
            // Peek is safe once Contains has returned true, because the stack is then non-empty.
            // Neither of these is taken under the manager lock.
            return _thisThreadInfo.Contains(compileSpecification) && _thisThreadInfo.Peek() != compileSpecification;
        }

        /// <summary>
        /// Determines if the given item is the one that is currently compiling on this thread
        /// </summary>
        internal bool IsActive(CompileSpecification compileSpecification)
        {
            // Current is read twice, taking the lock each time.
            return Current != null && Current == compileSpecification;
        }

        internal bool IsCompilingIncludingCurrent(CompileSpecification compileSpecification)
        {
            return _thisThreadInfo.Contains(compileSpecification);
        }

        internal bool HasBeenCompiledDuringCurrentCompileTask(CompileSpecification compileSpecification)
        {
            return _allCompiledFiles.Contains(compileSpecification);
        }

        internal bool TryStartCompiling(CompileSpecification newItem, CompileCancellationToken cancellationToken)
        {
            return _compileThreadStateManager.TryStartCompiling(newItem, this, cancellationToken);
        }
        
        /// <summary>
        /// Gets a string that identifies this thread state.
        /// </summary>
        public string DisplayId => GetHashCode().ToString(CultureInfo.InvariantCulture);
    }
}
