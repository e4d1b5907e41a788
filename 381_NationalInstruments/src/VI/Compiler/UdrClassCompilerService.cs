/*
 * Compiles a UDR class into DFIR and hands it to a standard transform manager. The service creates
 * its plugin only once MEF imports are satisfied. GenerateMocTransformManagerAndSourceDfir checks
 * its arguments, creates a function-typed DfirRoot, runs the prebuild transform with a
 * UdrClassMocReflector, scripts a RegisterClass frame, gathers signature dependencies from the
 * class's filter properties and records semantic errors. Both entry points end in
 * GenerateMocTransformManagerCore, so they share one transform setup.
 * SetInitialMessagesForDefinition reads the dependencies that SetDependencies adds, so it has to
 * run after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.VI.Compiler
{
	/// <summary>
	/// This class represent the runtime part of the VI class node.
	/// </summary>
    internal sealed class UdrClassCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Stays null until OnImportsSatisfied runs, so MocPlugin returns null before MEF
        /// composition finishes.
        /// </summary>
        private UdrClassMocPlugin _mocPlugin;

		/// <see cref="CompilerService.MocPlugin" />
		protected override MocPlugin MocPlugin
		{
			get { return this._mocPlugin; }
		}

		/// <summary>
		/// This is called when MEF has resolved all the imports on this instance.
		/// </summary>
		public void OnImportsSatisfied()
		{
			// Created here rather than in a constructor because the plugin needs this.Host, which
			// is only usable once imports are satisfied.
			this._mocPlugin = new UdrClassMocPlugin(this.Host, this);
		}

        #region Public Methods

		/// <see cref="CompilerService.ShouldDoRecursionCheck" />
		public override bool ShouldDoRecursionCheck
		{
			// Always true: every UDR class compile asks the base service for a recursion check.
			get { return true; }
		}

        #endregion

		#region MocPlugin class

		/// <summary>
		/// The MocPlugin instance for a UdrClassCompilerService.
		/// This service builds the transform graph used to compile a UDR Class.
		/// </summary>
		private sealed class UdrClassMocPlugin : MocPlugin
		{
			private readonly ICompositionHost _host;
			private readonly IScheduledActivityManager _scheduledActivityManager;

			public UdrClassMocPlugin(ICompositionHost host, UdrClassCompilerService classCompilerService) :
				base(host, classCompilerService)
			{
				this._host = host;
				// Fetched once and shared by the reflector and every transform manager this plugin
				// creates.
				this._scheduledActivityManager = this._host.GetSharedExportedValue<IScheduledActivityManager>();
			}

			/// <summary>Get the run time type of the generated DFIR.</summary>
			/// <see cref="MocPlugin.GetRuntimeType(IReadOnlySymbolTable)" />
			public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
            {
				// Ignores the symbol table, so every UDR class compiles as a function type.
				return DfirRootRuntimeType.FunctionType;
            }

			/// <see cref="MocPlugin.GenerateMocTransformManagerAndSourceDfir" />
			public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
			{
				Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "BuildSpec");
				Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "SourceModel");

				DfirRoot sourceDfir = DfirRoot.Create();
				// Has to be set before the prebuild transform runs, because it reads the root that
				// is being built.
				sourceDfir.RuntimeType = this.GetRuntimeType(creationArguments.BuildSpec.CompilerSymbols);

				UdrClassMocReflector mocReflector =
					new UdrClassMocReflector(
						creationArguments.SourceModel,
						creationArguments.ReflectionCancellationToken,
						this._scheduledActivityManager,
						this.AdditionalErrorTexts,
						creationArguments.BuildSpecSource,
						creationArguments.SpecAndQName);

				creationArguments.PrebuildTransform(sourceDfir, mocReflector, this);

				// Casting through object compiles whatever the static type of SourceModel is; at
				// run time it throws if the model is not a UdrClass.
				UdrClass builderClass = (UdrClass)(object)creationArguments.SourceModel;
				sourceDfir.SetSourceModelId(builderClass);

				// Adds a RegisterClass frame whose diagram gets the generated registration call.
				ScriptUdrClassRegistration(builderClass, sourceDfir);
				this.SetDependencies(builderClass, sourceDfir);
				// Must follow SetDependencies, which fills dfirRoot.SignatureDependencies that
				// this step checks.
				this.SetInitialMessagesForDefinition(builderClass, sourceDfir);
                return GenerateMocTransformManagerCore(creationArguments.SpecAndQName, sourceDfir);
			}

			#region Protected Methods

			/// <see cref="MocPlugin.GenerateMocTransformManager" />
			public override MocTransformManager GenerateMocTransformManager(SpecAndQName specAndQName, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
			{
				Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
				Verifier.VerifyArgumentIsNotNull(specAndQName.BuildSpec, "BuildSpec");

                // Used when the DFIR already exists, so no reflection, registration scripting or
                // dependency gathering happens here.
                return GenerateMocTransformManagerCore(specAndQName, sourceDfir);
			}

			#endregion

			#region Helper Methods

            /// <summary>
		    ///  Create the transform graph
		    /// </summary>
            private MocTransformManager GenerateMocTransformManagerCore(SpecAndQName specAndQName, DfirRoot sourceDfir)
		    {
                Verifier.VerifyArgumentIsNotNull(sourceDfir, "sourceDfir");
                Verifier.VerifyArgumentIsNotNull(specAndQName.BuildSpec, "BuildSpec");

			    // These observers compute the errors that need reflecting and then reflect them
			    // back at the Inlining phase.
			    IDfirTransformBase[] errorCategoryObservers =
			    {
				    new ComputeErrorsToReflectTransform(),
				    new ReflectErrorsTransform(CompilePhase.Inlining)
			    };

			    // Empty, so the manager runs no inlining transforms for UDR classes.
			    var inliningTransforms = Enumerable.Empty<IDfirTransform>();

                return new StandardMocTransformManager(specAndQName, sourceDfir, errorCategoryObservers, inliningTransforms, this._scheduledActivityManager);
            }

			/// <summary>
			/// Create the class registration script
			/// </summary>
			private static void ScriptUdrClassRegistration(UdrClass udrClass, DfirRoot dfirRoot)
			{
				CodeProcedure registerClassProcedure = dfirRoot.BlockDiagram.CreateFrame(CodeProcedure.RegisterClass);
				UdrRegistrationBuilder.ScriptRegisterClassMethodCall(registerClassProcedure.Diagram, udrClass);
			}

			/// <summary>
			/// Add a dependency to the DFIR from the given udr class
			/// </summary>
			private void SetDependencies(UdrClass udrClass, DfirRoot dfirRoot)
            {
				// Gives null when no resolver is found or the resolver has no target scope
				// service.
				ITargetScopeService targetScope = ResolveUtilities.FindResolver(dfirRoot.BlockDiagram)?.TargetScopeService;
				// Falls back to the class's own owning target scope when the diagram gives none.
				IQualifiedScope scope = targetScope != null ? targetScope.Scope : udrClass.GetOwningTargetScope().Scope;
				QualifiedName scopeName = scope.MakeAbsoluteQualifiedName();
				HashSet<SignatureDependency> signatureDependencies = new HashSet<SignatureDependency>();

				// Visits UdrPropertyBase descendants with a predicate that tests for UdrFilter,
				// and adds a dependency for each property passed to the second delegate.
				udrClass.ForEachDescendantOfType<UdrPropertyBase>(
					e => e is UdrFilter,
					p => AddDependency(signatureDependencies, p, dfirRoot, scopeName));

				dfirRoot.AddDependencies(
					dfirRoot,
					signatureDependencies: signatureDependencies);
            }

			private void AddDependency(HashSet<SignatureDependency> signatureDependencies, UdrPropertyBase udrProperty, DfirRoot dfirRoot, QualifiedName scopeName)
			{
				// Properties that are null or have an empty DependencyTarget add nothing.
				if (udrProperty != null && !udrProperty.DependencyTarget.IsEmpty)
				{
					Envoy selectedEnvoy = udrProperty.Dependency.SelectedTargetEnvoy;
					IMethodCallTarget methodCall = udrProperty.Dependency.SelectedDependencyTargetExport as IMethodCallTarget;

					// A selected envoy supplies its own name; otherwise the relative
					// DependencyTarget is joined onto the absolute scope name, so it resolves
					// within that scope.
					ExtendedQualifiedName dependency = 
						(selectedEnvoy != null) ? 
						selectedEnvoy.CreateExtendedQualifiedName() : 
						ExtendedQualifiedName.CreateName(QualifiedName.Join(scopeName, udrProperty.DependencyTarget));

					// Only an export that is an IMethodCallTarget gives a real signature; any
					// other export, or none, gives Void.
					ValriTor signature = (methodCall != null) ? methodCall.Signature : PFTypes.Void;
					// Each dependency gets its own child build spec derived from the root's build
					// spec.
					signatureDependencies.Add(new SignatureDependency(dependency, signature, dfirRoot.TargetCompiler.CreateChildBuildSpec(dfirRoot.BuildSpec, dependency)));
				}
			}

			/// <summary>
			/// Add validation for the udr class on the initial messages.
			/// </summary>
			private void SetInitialMessagesForDefinition(UdrClass udrClass, DfirRoot dfirRoot)
			{
				foreach (SignatureDependency signatureDependency in dfirRoot.SignatureDependencies)
				{
					// An unset signature means the dependency's member was not loaded, and the
					// class cannot compile then.
					if (signatureDependency.Signature.IsUnset())
					{
						dfirRoot.SetDfirMessage(
							new DfirMessage(MessageSeverity.Cannot, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.TypeDefinitionCannotCompileWithoutLoadedMembers));
					}
				}

				UdrNativeRegistrationInformation nativeRegistrationInfo = udrClass.NativeRegistrationInformation;
				// Raises an error only when no close function is named, the refnum kind is not
				// RunTimeKnownRefnum and cleanup is not disabled; if any of these fails, there is
				// no message.
				if ((string.IsNullOrEmpty(nativeRegistrationInfo.CloseFunction)) && 
					(udrClass.RefnumKind != UdrDataType.RunTimeKnownRefnum) && 
					(nativeRegistrationInfo.CleanupMode != UdrRegistrationCleanupMode.Disabled))
				{
					DfirMessage message = new DfirMessage(MessageSeverity.Cannot, BuiltInMessageCategory.Semantic, UdrUserMessages.NoCloseFunctionSpecified);
					dfirRoot.SetDfirMessage(message);
				}

				// Keeps only filters that have an active item whose type check fails; filters with
				// no active item are skipped.
				var invalidActiveItemFilters =
					from udrFilter in udrClass.Filters
					let activeItemFilter = udrFilter.ActiveItem
					where activeItemFilter != null && !activeItemFilter.IsTypeValid()
					select activeItemFilter;

				foreach (var invalidActiveItemFilter in invalidActiveItemFilters)
				{
					DfirMessage message = new DfirMessage(MessageSeverity.Cannot, BuiltInMessageCategory.Semantic, UdrUserMessages.ActiveItemIsNotString);
					// Attaches the filter's UdrIdentifier under an empty key, so each message
					// names its own filter.
					message.AddAttribute(string.Empty, invalidActiveItemFilter.UdrIdentifier);
					dfirRoot.SetDfirMessage(message);
				}
			}
            #endregion
        }
        #endregion
	}
}
