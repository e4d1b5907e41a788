/*
 * Tracks compile cancellation per target compiler and describes compile outcomes.
 * MultiTargetCancellationManager creates one CancellationManager per TargetCompilerIdentity the
 * first time that identity is used. It passes token creation, source registration and cancel-all
 * requests to that manager, so cancelling one target does not touch the others.
 * NeedsCompileResultAndStaleDependencies pairs a needs-compile answer with a fixed list of stale
 * dependency specifications. ObsoleteCompileSignatureException records which compile found an
 * obsolete signature and for which specification.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    internal sealed class MultiTargetCancellationManager
    {
        /// <summary>
        /// The map is keyed by target identity and is concurrent, so several compile threads can
        /// register and cancel without an outside lock.
        /// </summary>
        private readonly ConcurrentDictionary<TargetCompilerIdentity, CancellationManager> _cancellationManagers =
            new ConcurrentDictionary<TargetCompilerIdentity, CancellationManager>();

        /// <summary>
        /// Creates the target's manager on first use and returns the IDisposable that manager gives
        /// back for the registration.
        /// </summary>
        public IDisposable CreateRegisteredToken(TargetCompilerIdentity targetCompilerIdentity, ref CompileCancellationToken cancellationToken)
        {
            return GetOrCreateManager(targetCompilerIdentity).CreateRegisteredToken(ref cancellationToken);
        }

        public IDisposable Register(TargetCompilerIdentity targetCompilerIdentity, CancellationTokenSource<CompileCancellationToken> source)
        {
            return GetOrCreateManager(targetCompilerIdentity).Register(source);
        }

        private CancellationManager GetOrCreateManager(TargetCompilerIdentity targetCompilerIdentity)
        {
            // When threads race on a new key, GetOrAdd may call CreateManager more than once, but
            // only one manager is stored and every caller gets that one. The factory ignores the
            // identity argument.
            return _cancellationManagers.GetOrAdd(targetCompilerIdentity, CreateManager);
        }

        private CancellationManager CreateManager(TargetCompilerIdentity identity)
        {
            return new CancellationManager();
        }

        public void CancelAll(TargetCompilerIdentity targetCompilerIdentity)
        {
            CancellationManager cancellationManager;
            // TryGetValue is used rather than GetOrCreateManager, so cancelling a target that
            // never registered anything does nothing and creates no empty manager.
            if (_cancellationManagers.TryGetValue(targetCompilerIdentity, out cancellationManager))
            {
                cancellationManager.CancelAll();
            }
        }

        public void Remove(TargetCompilerIdentity targetCompilerIdentity)
        {
            CancellationManager cancellationManager;
            // Drops the manager without calling CancelAll on it. A later call for the same
            // identity starts with a fresh manager.
            _cancellationManagers.TryRemove(targetCompilerIdentity, out cancellationManager);
        }
    }

    internal sealed class NeedsCompileResultAndStaleDependencies
    {
        public NeedsCompileResult NeedsCompileResult { get; }

        public IEnumerable<CompileSpecification> StaleDependencies { get; }

        public NeedsCompileResultAndStaleDependencies(NeedsCompileResult result, IEnumerable<CompileSpecification> staleDependencies)
        {
            NeedsCompileResult = result;
            // ToList takes a snapshot, so deferred evaluation or later changes to the caller's
            // sequence have no effect. A null argument becomes an empty sequence, which Yes and No
            // rely on.
            StaleDependencies = staleDependencies?.ToList() ?? Enumerable.Empty<CompileSpecification>();
        }

        /// <summary>
        /// Shared instances for results that carry no stale dependencies.
        /// </summary>
        public static NeedsCompileResultAndStaleDependencies Yes { get; } =
            new NeedsCompileResultAndStaleDependencies(NeedsCompileResult.Yes, null);

        public static NeedsCompileResultAndStaleDependencies No { get; } =
            new NeedsCompileResultAndStaleDependencies(NeedsCompileResult.No, null);
    }

    [Serializable]
    public sealed class ObsoleteCompileSignatureException : Exception
	{
		public ObsoleteCompileSignatureException()
        {
        }

        public ObsoleteCompileSignatureException(string message) : base(message)
        {
        }

        public ObsoleteCompileSignatureException(string message, Exception innerException) : base(message, innerException)
        {
        }

		private static string CreateMessage(CompilableDefinitionName compilingName, CompilableDefinitionName obsoleteName)
		{
			// Invariant formatting keeps the message text the same whatever the current culture
			// is.
			return FormattableString.Invariant(
				$"Compile of {compilingName} found an obsolete compile signature for {obsoleteName}.");
		}

		public ObsoleteCompileSignatureException(CompileSpecification compilingCompileSpecification, CompileSpecification obsoleteSignatureCompileSpecification)
			: base(CreateMessage(compilingCompileSpecification.Name, obsoleteSignatureCompileSpecification.Name))
		{
            CompilingCompileSpecification = compilingCompileSpecification;
			ObsoleteSignatureCompileSpecification = obsoleteSignatureCompileSpecification;
		}

		private ObsoleteCompileSignatureException(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

        public CompileSpecification CompilingCompileSpecification { get; }

        public CompileSpecification ObsoleteSignatureCompileSpecification { get; }
	}
}
