using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.Threading;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
	/// <summary>
	/// A cache of results produced by the Tcl process.
	///
	/// There are two levels of locking involved with this:
	///
	/// 1. A lock on the object as a whole to ensure thread-safe access to _cache.
	/// 2. Locks for each ResultToken to ensure there is only one thread producing any Tcl result
	///    at a time. Other threads waiting for the same result will pick it from the cache again.
	///
	/// Note: This class will only be instantiated once per host because it is a shared MEF export.
	/// </summary>
	[Export(typeof(ITclResultCache))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TclResultCache : ITclResultCache
	{
        /// <summary>
		/// Gets the result from the cache.
		///
		/// If the cache contains no entry for the cacheKey, a new entry is added and the result for the
		/// requested dependency is retrieved from it.
		/// </summary>
        public TResult GetResult<TResult>(ITclTaskHelper<TResult> taskHelper, CompileCancellationToken cancellationToken) where TResult : class
        {
            // The key alone identifies the result, so different task helpers with the same key
            // share one result.
            var cacheKey = taskHelper.CacheKey;
			ResultToken<TResult> resultToken;

			// This lock only guards the dictionary. Producing the result happens outside it, so
			// slow Tcl work for one key never blocks lookups of other keys.
			lock (_cacheLock)
            {
                object existingResultToken;
                if (_cache.TryGetValue(cacheKey, out existingResultToken) && (existingResultToken != null))
                {
                TclLog.Print("TclResultCache.GetResult;\r\nEXISTING TOKEN;\r\nKEY: {0}\r\nCONTEXT: {1}\r\nTHREAD: {2}", cacheKey, taskHelper.LogContextInfo, Thread.CurrentThread.ManagedThreadId);
				    // The same key requested with a different result type is rejected rather than
				    // cast.
				    if (existingResultToken.GetType() != typeof(ResultToken<TResult>))
				    {
						throw new InvalidCastException("Tried to retrieve result from cache of wrong type for cache key: " + cacheKey);
				    }
				    resultToken = (ResultToken<TResult>)existingResultToken;
                }
                else
                {
                TclLog.Print("TclResultCache.GetResult;\r\nNEW TOKEN;\r\nKEY: {0}\r\nCONTEXT: {1}\r\nTHREAD: {2}", cacheKey, taskHelper.LogContextInfo, Thread.CurrentThread.ManagedThreadId);
                resultToken = new ResultToken<TResult>();
                // Entries are never removed, so each key's token lives as long as this shared
                // instance.
                _cache.Add(cacheKey, resultToken);
                }
			}

			return resultToken.GetOrCreateResult(taskHelper, cancellationToken);
		}

		private readonly Dictionary<string, object> _cache = new Dictionary<string, object>();
		private readonly object _cacheLock = new object();

		/// <summary>
		/// Represents a result of type TResult.
		/// </summary>
		/// <typeparam name="TResult">The type of the result. Must be a reference type.</typeparam>
		private class ResultToken<TResult> where TResult : class
		{
			private readonly object _lock = new object();
			private TResult _result;

			/// <summary>
			/// Gets the result either from cache or by invoking the supplied TaskHelper.
			/// </summary>
			/// <param name="taskHelper">A task helper to produce the requested result if not cached already.</param>
			/// <param name="compileCancelToken">A cancellation token for the compilation.</param>
			/// <returns>The result.</returns>
			public TResult GetOrCreateResult(ITclTaskHelper<TResult> taskHelper, CompileCancellationToken compileCancelToken)
			{
				compileCancelToken.ThrowIfCanceled();
				lock (_lock)
				{
					// Checked again after acquiring the lock, because waiting for another thread's
					// production can take a long time.
					compileCancelToken.ThrowIfCanceled();
					// A null result means it has not been produced yet. If production threw or
					// returned null, the next waiting thread tries again.
					if (_result == null)
					{
						GetNewResult(taskHelper, compileCancelToken);
					}
                TclLog.Print("ResultToken.GetOrCreateResult;\r\nCOMPLETE;\r\nKEY: {0}\r\nCONTEXT: {1}\r\nTHREAD: {2}", taskHelper.CacheKey, taskHelper.LogContextInfo, Thread.CurrentThread.ManagedThreadId);
					return _result;
				}
			}

		    private void GetNewResult(ITclTaskHelper<TResult> taskHelper, CompileCancellationToken compileCancelToken)
			{
				// Each production uses its own session and Tcl process, which is shut down in
				// finally on every path.
				var tclSession = new TclSession(taskHelper.DeviceFamily, taskHelper.CoreTypeId, compileCancelToken);

			    bool keepLogFiles = false;
				try
				{
            TclLog.Print("ResultToken.GetNewResult;\r\nSTART;\r\nKEY: {0}\r\nCONTEXT: {1}\r\nTHREAD: {2}", taskHelper.CacheKey, taskHelper.LogContextInfo, Thread.CurrentThread.ManagedThreadId);
					tclSession.Reset();
					_result = taskHelper.DoTclCalls(tclSession);
            TclLog.Print("ResultToken.GetNewResult;\r\nSUCCESS;\r\nKEY: {0}\r\nCONTEXT: {1}\r\nTHREAD: {2}", taskHelper.CacheKey, taskHelper.LogContextInfo, Thread.CurrentThread.ManagedThreadId);
				}
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
				{
            TclLog.Print("ResultToken.GetNewResult;\r\nABORT;\r\nKEY: {0}\r\nCONTEXT: {1}\r\nTHREAD: {2}\r\n\r\nEXCEPTION: {3}", taskHelper.CacheKey, taskHelper.LogContextInfo, Thread.CurrentThread.ManagedThreadId, ex);
					// Log files are kept only for failures other than cancellation. On success
					// they are discarded.
					keepLogFiles = !(ex is OperationCanceledException);
                    throw;
				}
				finally
				{
					tclSession.Shutdown(keepLogFiles);
				}
			}
		}
	}
}
