using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Compiler
{
	/// <summary>
	/// A dispatcher of Compile Thread State management methods.
	/// The methods always get called once every over a period of interest (build, run, etc.)
	/// To make pairs of related calls (enter/exit, etc.) the methods take a supplied context as the first argument.
	/// This argument can be used by this class to keep track of the state for this supplied context.
	/// </summary>
	internal sealed class CompileThreadStateManager
	{
		/// <summary>
		/// The state is created outside the lock, and only the shared list is changed under it.
		/// </summary>
		internal CompileThreadState RegisterCompileThread()
		{
			var newItem = new CompileThreadState(this);

			// Never hold locks while acquiring other locks to minimize the chance of deadlocks.
			// A thread should never try to acquire an inner lock before acquiring the outer locks
			lock (_compileStates)
			{
				_compileStates.Add(newItem);
			}
			return newItem;
		}

		internal ForkedCompileThreadState ForkCompileThreadState(CompileThreadState toFork)
		{
			// Never hold locks while acquiring other locks to minimize the chance of deadlocks.
			// A thread should never try to acquire an inner lock before acquiring the outer locks
			lock (_compileStates)
			{
				// The fork is created inside the lock, unlike in RegisterCompileThread.
				var forkedCompileThreadState = new ForkedCompileThreadState(toFork);
				_compileStates.Add(forkedCompileThreadState);
				return forkedCompileThreadState;
			}
		}

		/// <summary>
		/// Exposes the object that synchronizes access to CompileThreadStateManager
		/// </summary>
		internal object LockObject
		{
			// Callers that lock this object share the same lock as every method here, including
			// the ones that use _compileThreadsMap.
			get { return _compileStates; }
		}

		/// <summary>
		/// Unregisters a compile thread
		/// </summary>
		/// <param name="compileThreadState">CompileThreadState for the thread being unregistered</param>
		internal void UnregisterCompileThread(CompileThreadState compileThreadState)
		{
			// Never hold locks while acquiring other locks to minimize the chance of deadlocks.
			// A thread should never try to acquire an inner lock before acquiring the outer locks
			lock (_compileStates)
			{
				_compileStates.Remove(compileThreadState);
				// The stack is cleared while the lock is still held, so no lookup can find this
				// state half torn down.
				compileThreadState.ClearStack();
			}
		}

		/// <summary>
		/// Takes no lock itself, so the caller must hold LockObject; otherwise _compileThreadsMap
		/// can be corrupted by another thread.
		/// </summary>
		internal void CompileStarted(CompileThreadState compileThreadState, CompileSpecification compileSpecification)
		{
			List<CompileThreadState>? compilingThreads = null;
			if (!_compileThreadsMap.TryGetValue(compileSpecification, out compilingThreads))
			{
				// _compileThreadsMap is protected by lock so we should only add new compile thread once.
				compilingThreads = new List<CompileThreadState>();
				// Each list is created non-empty because the thread is added right away, and
				// CompileFinished removes it when it empties. Together these keep every list in
				// the map non-empty.
				_compileThreadsMap.Add(compileSpecification, compilingThreads);
			}
			// this thread leverages the element the compiler one and started to compile same item at same time.
			compilingThreads.Add(compileThreadState);
		}

		/// <summary>
		/// Also needs the caller to hold LockObject. Nothing happens for a specification that was
		/// never started.
		/// </summary>
		internal void CompileFinished(CompileThreadState compileThreadState, CompileSpecification compileSpecification)
		{
			List<CompileThreadState>? compilingThreads = null;
			if (!_compileThreadsMap.TryGetValue(compileSpecification, out compilingThreads))
			{
				return;
			}

			compilingThreads.Remove(compileThreadState);

			if (compilingThreads.Count == 0)
			{
				// _compileThreadsMap is protected by lock so we should only remove the compiling thread once it's last thread is removed.
				_compileThreadsMap.Remove(compileSpecification);
			}
		}

		/// <summary>
		/// Determines if the item can start compiling on this thread. Note that the item may already be
		/// in the overall chain of compile, but may not be active on this thread. In this case, we want
		/// to look at the state of all the current thread's siblings to determine if we can advance the
		/// compile. For example, consider we start in element A and have to compile elements B and C in
		/// that order, but compile finishes in C first (no particular reason). We want C to finish, and
		/// mark itself as CompileSuccessCached. Then on the thread in A, we can check all it's children
		/// and proceed once C can go no further.
		/// </summary>
		/// <param name="newItem">The element that needs to start compiling on this thread</param>
		/// <param name="compileThreadState">The current compile state</param>
		/// <param name="cancellationToken">The cancellation token controlling compilation</param>
		/// <returns>True if the passed in element is not already active on another thread</returns>
		internal bool TryStartCompiling(CompileSpecification newItem, CompileThreadState compileThreadState,
			CompileCancellationToken cancellationToken)
		{
			// Never hold locks while acquiring other locks to minimize the chance of deadlocks.
			// A thread should never try to acquire an inner lock before acquiring the outer locks
			lock (_compileStates)
			{
				// The item is already on this thread's own chain, so starting it again would be
				// direct recursion.
				if (compileThreadState.IsCompilingIncludingCurrent(newItem))
				{
					return false;
				}

				// Every queue in this lock is guaranteed to be non-empty so that doesn't need special checking
				List<CompileThreadState>? compilingThreads = null;
				if (_compileThreadsMap.TryGetValue(newItem, out compilingThreads))
				{
					foreach (var thread in compilingThreads)
					{
						// if the head of the compile queue is not at the head of the chain being checked, 
						// it indicates cyclical chain.  All cycles have had new queues constructed passed the
						// item that begins the cycle.  Just like a circle or sphere, there cycle is identitified
						// as any state in the cycle will have the initial element as the head.
						// This also prevents redundantly checking compile chains.
						if (!thread.IsActive(newItem))
						{
							// use the hashset here to prevent stack overflow when hitting recursion create enhancement
							var visited = new HashSet<CompileSpecification>();
							// Starting from where the other thread is now, follows what each
							// thread waits on; finding an item on this thread's chain means a
							// cross-thread cycle.
							if (IsNewItemAlreadyCompiling(thread.Current, compileThreadState, visited,
								    cancellationToken))
							{
								return false;
							}
						}
					}
				}

				// The item is pushed only after every check has passed, still inside the lock.
				compileThreadState.StartCompiling(newItem);
				return true;
			}
		}

		// Recursive method
		private bool IsNewItemAlreadyCompiling(CompileSpecification newItem, CompileThreadState compileThreadState,
			HashSet<CompileSpecification> visited, CompileCancellationToken cancellationToken)
		{
			// because high level compile will address this item
			if (!visited.Add(newItem))
			{
				// Each specification is searched at most once, which ends the walk on cyclic waits
				// instead of recursing forever.
				return false;
			}

			if (compileThreadState.IsCompilingIncludingCurrent(newItem))
			{
				return true;
			}

			// The check runs after the cheap tests, so a long cycle search can still be cancelled.
			cancellationToken.ThrowIfCanceledAndNotNull();
		
			List<CompileThreadState>? compilingThreads = null;
			if (_compileThreadsMap.TryGetValue(newItem, out compilingThreads))
			{
				// A set, so threads waiting on the same current item lead to one search, not
				// several.
				HashSet<CompileSpecification> compilingItems = new HashSet<CompileSpecification>();
				foreach (var thread in compilingThreads)
				{
					// if the head of the compile queue is not at the head of the chain being checked, 
					// it indicates cyclical chain.  All cycles have had new queues constructed passed the
					// item that begins the cycle.  Just like a circle or sphere, there cycle is identitified
					// as any state in the cycle will have the initial element as the head.
					// This also prevents redundantly checking compile chains.
					if (!thread.IsActive(newItem))
					{
						compilingItems.Add(thread.Current);
					}
				}
				// all the threads are active on the same item, the active one.
				foreach (CompileSpecification compilingItem in compilingItems)
				{
					if (IsNewItemAlreadyCompiling(compilingItem, compileThreadState, visited, cancellationToken))
					{
						return true;
					}

				}
			}
			return false;
		}

		/// <summary>
		/// Finds the compile state containing the specified compiling item.
		/// </summary>
		/// <param name="compilingItem">The item that is compiled.</param>
		internal CompileThreadState? FindCompileStateContaining(CompileSpecification compilingItem)
		{
			// Never hold locks while acquiring other locks to minimize the chance of deadlocks.
			// A thread should never try to acquire an inner lock before acquiring the outer locks
			lock (_compileStates)
			{
				// Returns the first registered state holding the item, or null when none does.
				return _compileStates.Find(o => o.IsOnCompileStack(compilingItem));
			}
		}

		/// <summary>
		/// Used both as the registry of live states and as the single lock for all state in this
		/// class.
		/// </summary>
		private readonly List<CompileThreadState> _compileStates = new List<CompileThreadState>();

		// items that are curently compiling are mapped to it's compile state.
		// This is used to support messages while items are compiled on multiple threads, usually recursion reports.
		// They queue is only removed when all threads complete compile.
		private readonly Dictionary<CompileSpecification, List<CompileThreadState>> _compileThreadsMap =
			new Dictionary<CompileSpecification, List<CompileThreadState>>();
	}
}
