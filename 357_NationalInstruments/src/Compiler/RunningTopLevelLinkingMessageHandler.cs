using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.ErrorStrings;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// Handles programmatically generated linking error messages "reserved top level".
	/// </summary>
	[Export(typeof(ILinkingMessageHandler))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public sealed class RunningTopLevelLinkingMessageHandler : LinkingMessageHandler
	{
		/// <summary>
		/// Get the message descriptor for this linking message handler.
		/// </summary>
		public override MessageDescriptor Descriptor => _linkingMessageDescriptor;

		/// <summary>
		/// Get the message severity
		/// </summary>
		public MessageSeverity MessageSeverity => MessageSeverity.Failure;

		/// <summary>
		/// IsRunningLinkingMessage compares descriptors against this field, so a message only
		/// counts as this handler's own when it was created with exactly this descriptor.
		/// </summary>
		private static readonly MessageDescriptor _linkingMessageDescriptor = CompilerServiceErrorMessages.DependencyAlreadyRunning;

		/// <summary>
		/// Create a linking message.
		/// </summary>
		/// <param name="reportingEnvoy">The envoy reporting the linking message.</param>
		/// <param name="compileSpecification">The compile specification requesting the compilation.</param>
		/// <param name="buildSpecSource">The element that specified that the envoy be built.</param>
		/// <param name="compilePhase">The phase of compilation that identified the need for the linking message.</param>
		/// <param name="targetName">The qualified name of the target of the compilation.</param>
		/// <param name="targetEnvoy">The target envoy of the compilation.</param>
		/// <param name="dependencyStatus">Whether the dependency is a linking dependency or is missing, optional or system.</param>
		/// <returns>An <see cref="INamedMessage"/> if a compile dependency message needs to be sent.</returns>
		public override LinkingMessage CreateLinkingMessage(
			Envoy reportingEnvoy,
			CompileSpecification compileSpecification,
			Element buildSpecSource,
			CompilePhase compilePhase,
			QualifiedName targetName,
			Envoy targetEnvoy,
			DependencyStatus dependencyStatus)
		{
			var format = CompilerServiceDescriptions.DependencyAlreadyRunning;
			// The severity and descriptor passed here are the ones IsRunningLinkingMessage and
			// ShouldPropagateToDependentSource later check, so changing them changes which
			// messages are recognized.
			return CreateLinkingMessageInternal(reportingEnvoy, compileSpecification, buildSpecSource, compilePhase, targetName, targetEnvoy, dependencyStatus, format, MessageSeverity, Descriptor);
		}

		/// <summary>
		/// Generates the set of VI's that need to be rebuilt because of this linking error message.
		/// </summary>
		/// <param name="callerEnvoy">The envoy the messages are on.</param>
		/// <param name="callerCompileSpecification">The compile specification.</param>
		/// <param name="dependencies">The linking messages on the caller.</param>
		/// <param name="resolvedDependencies">The dependencies that were able to be resolved.</param>
		/// <returns>A set of all of the envoys the messages say this envoy broke.</returns>
		public override HashSet<DependencyInfo> GetDependentEnvoys(
			Envoy callerEnvoy,
			CompileSpecification callerCompileSpecification,
			IEnumerable<LinkingMessageDependencyWithStatus> dependencies,
			IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
		{
			// A dependent counts as broken only while it is running top level; caller and caller
			// spec are ignored by the predicate.
			return GetBrokenDependentEnvoys(callerEnvoy, callerCompileSpecification,
				dependencies, resolvedDependencies, (caller, callerSpec, dependent) => IsEnvoyRunningTopLevel(dependent), "RunningTopLevel");
		}

		/// <summary>
		/// This method is called by the compiler to identify linking messages that need to trigger the processor to look for dependent sources
		/// that need to be rebuilt.
		/// </summary>
		/// <param name="message">The message in question. Callers should guarantee that this is a linking message that would normally require messages.</param>
		/// <returns>True if the processor should look for dependent sources that have this type of linking message.</returns>
		public override bool AppliesToMessage(LinkingMessage message)
		{
			return IsRunningLinkingMessage(message);
		}

		/// <summary>
		/// Indicates if this envoy is running
		/// </summary>
		/// <param name="envoy">The envoy to check</param>
		/// <returns>True if the envoy is running top level</returns>
		public static bool IsEnvoyRunningTopLevel(Envoy envoy)
		{
			// With no execution service the envoy is never treated as running, and the result
			// stays false.
			var executionService = envoy.GetFunctionExecutionService();
			bool returnValue = false;
			if (executionService != null)
			{
				// All reads of the executable functions happen inside the locked accessor, so
				// returnValue is only assigned under the lock.
				executionService.ExecutableFunctionsLockedAccessor(executableFunctions =>
				{
					if (!envoy.IsSourceFileReference())
					{
						//Simple case: are any of the active execution objects in a top level function?
						returnValue = executableFunctions.Any(e => e.CurrentSimpleExecutionState.IsRunningTopLevel());
						return;
					}

					// Nothing running top level means a source file reference is not running,
					// whatever its call target is.
					if (!executableFunctions.Any(e => e.CurrentSimpleExecutionState.IsRunningTopLevel()))
					{
						returnValue = false;
						return;
					}

					// Without an initialized call target the recursion setting is unknown, so any
					// top-level execution is taken as running.
					var methodDefinition = envoy.GetMethodCallTarget();
					if ((methodDefinition == null) ||
						!methodDefinition.Initialized)
					{
						returnValue = true;
						return;
					}

					var recursion = methodDefinition.Recursion;

					//Hard case: Is one of the the instance(s) in a top level function the same as who we
					//   are calling
					foreach (var execObject in executableFunctions.Where(e => e.CurrentSimpleExecutionState.IsRunningTopLevel()))
					{
						if (execObject != null)
						{
							// With recursion disabled the first top-level instance decides the
							// result as running.
							if (recursion == RecursionSupport.Disabled)
							{
								returnValue = true;
								return;
							}
							else if (recursion == RecursionSupport.SupportedInNonInitiatorContexts &&
									execObject == executionService.MasterExecutable)
							{
								returnValue = false;
							}
							else
							{
								// Any other recursion mode, or a non-master instance, means the
								// callee is already running top level.
								returnValue = true;
								return;
							}
						}
					}
				});
			}
			return returnValue;
		}

		/// <summary>
		/// Indicates if this envoy is reserved
		/// </summary>
		/// <param name="envoy">The envoy to check</param>
		/// <returns>True if the envoy is reserved</returns>
		public static bool IsEnvoyReserved(Envoy envoy)
		{
			// A missing execution service reads as not reserved, because null never equals true.
			return envoy.GetExecutionService()?.IsReserved == true;
		}

		/// <summary>
		/// Determines whether a message was created by this handler.
		/// </summary>
		/// <param name="message">The message</param>
		/// <returns>True if the message was created by this handler.</returns>
		public static bool IsRunningLinkingMessage(IMessage message)
		{
			// Category and descriptor must both match; a null message is never treated as coming
			// from this handler.
			return (message != null) && (message.Category == CompilerServiceErrorMessages.LinkingCategory)
				&& (message.Descriptor == _linkingMessageDescriptor);
		}

		internal void HandleRunningTopLevelChanged(CompilerService compilerService, CompileSpecification compileSpecification, bool isValidNow)
		{
			NotifySpecificDependentSourcesOfLinkingChange(compilerService, isValidNow, compileSpecification, ShouldPropagateToDependentSource);
		}

		private static bool ShouldPropagateToDependentSource(CompileSpecification calleeEnvoyCompileSpecification, DependentSourceItem dependentSourceItem, MessageDescriptor messagesDescriptor)
		{
			//Non-Community Edition compiler customizations can support supressing dependent sources being rebuilt when a 'reserved top level' dependent changes state.
			//This behavior is used for dll singleton class libraries that can be loaded and cause the resulting application to be reserved without the normal top level recompile propagation.
			//This logic is needed for CDs applications (like Excel) that loads a class library via COM Interop, and for JDataPlugin (loaded by the Run Time  Engine).
			//Community does not have a public mechanism to load arbitrary .net dlls into the executing process, so it doesn't need this.
			bool isReserved = IsEnvoyReserved(dependentSourceItem.Envoy);
			// Only already-running messages are suppressed; other linking descriptors still
			// propagate to reserved sources.
			bool wasReturnedBecauseAlreadyRunning = (messagesDescriptor == CompilerServiceErrorMessages.DependencyAlreadyRunning);
			// Propagation is skipped only when the dependent is reserved and the message is of
			// this kind; all other cases propagate.
			return !(isReserved && wasReturnedBecauseAlreadyRunning);
		}
	}
}
