using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.PackageManagement.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
	/// <summary>
	/// Works out source or runtime package dependencies for one component, or for all component
	/// members of a distribution.
	/// </summary>
	public static class ComponentPackageDependencyCalculator
	{
		/// <summary>
		/// Calculate the source file dependencies of the components.
		/// </summary>
		/// <param name="componentDefinitionEnvoy">This should be the envoy of the component definition.
		/// When a <paramref name="componentDefinitionEnvoy"/> includes dependencies that were built as part of an Application Dependency Manager environment,
		/// the dependency calculator will stop traversing through those dependencies and replace them with their existing
		/// dependencies that came into that manager in the first place.</param>
		/// <returns>The Package Dependency Calculation Result which contains both dependencies and messages.</returns>
		/// <exception cref="ArgumentNullException">If the argument is null.</exception>
		/// <exception cref="ArgumentException">The envoy is not a component definition envoy.</exception>
		public static Task<PackageDependencyCalculationResult> CalculateSourceDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy)
		{
			return CalculateSourceDependenciesOfComponentAsync(componentDefinitionEnvoy, CancellationToken.None);
		}

		/// <summary>
		/// Calculate the source file dependencies of the components.
		/// </summary>
		/// <param name="componentDefinitionEnvoy">This should be the envoy of the component definition.
		/// When a <paramref name="componentDefinitionEnvoy"/> includes dependencies that were built as part of an Application Dependency Manager environment,
		/// the dependency calculator will stop traversing through those dependencies and replace them with their existing
		/// dependencies that came into that manager in the first place.</param>
		/// <param name="cancellationToken">The cancellation token for this task.</param>
		/// <returns>The Package Dependency Calculation Result which contains both dependencies and messages.</returns>
		/// <exception cref="ArgumentNullException">If the argument is null.</exception>
		/// <exception cref="ArgumentException">The envoy is not a component definition envoy.</exception>
		public static Task<PackageDependencyCalculationResult> CalculateSourceDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy, CancellationToken cancellationToken)
		{
			Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoy, nameof(componentDefinitionEnvoy));

			if (!componentDefinitionEnvoy.IsComponentDefinitionEnvoy())
			{
				throw new ArgumentException("The envoy is not a component definition envoy.", nameof(componentDefinitionEnvoy));
			}

			var componentDefinitionEnvoys = new[] { componentDefinitionEnvoy };
			var runtimeDependencyTransforms = Enumerable.Empty<IPackageDependencyCalculationResultTransform>();
			var messages = Enumerable.Empty<PackageDependencyMessage>();

			// A source calculation applies no transforms. Traversal into dependent in-edit
			// components is always enabled here.
			return CalculatePackageDependenciesOfComponentCoreAsync(componentDefinitionEnvoys, runtimeDependencyTransforms, messages, cancellationToken, shouldTraverseIntoDependentInEditComponents: true);
		}

		/// <summary>
		/// Calculate the runtime dependencies of the components.
		/// </summary>
		/// <param name="componentDefinitionEnvoy">This should be the envoy of the component definition.
		/// When a <paramref name="componentDefinitionEnvoy"/> includes dependencies that were built as part of an Application Dependency Manager environment,
		/// the dependency calculator will stop traversing through those dependencies and replace them with their existing
		/// dependencies that came into that manager in the first place.</param>
		/// <returns>The Package Dependency Calculation Result which contains both dependencies and messages.</returns>
		/// <exception cref="ArgumentNullException">If the argument is null.</exception>
		/// <exception cref="ArgumentException">The envoy is not a component definition envoy.</exception>
		public static Task<PackageDependencyCalculationResult> CalculateRuntimeDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy)
		{
			return CalculateRuntimeDependenciesOfComponentAsync(componentDefinitionEnvoy, CancellationToken.None);
		}

		/// <summary>
		/// Calculate the runtime dependencies of the components.
		/// </summary>
		/// <param name="componentDefinitionEnvoy">This should be the envoy of the component definition.
		/// When a <paramref name="componentDefinitionEnvoy"/> includes dependencies that were built as part of an Application Dependency Manager environment,
		/// the dependency calculator will stop traversing through those dependencies and replace them with their existing
		/// dependencies that came into that manager in the first place.</param>
		/// <param name="cancellationToken">The cancellation token for this task.</param>
		/// <returns>The Package Dependency Calculation Result which contains both dependencies and messages.</returns>
		/// <exception cref="ArgumentNullException">If the argument is null.</exception>
		/// <exception cref="ArgumentException">The envoy is not a component definition envoy.</exception>
		public static Task<PackageDependencyCalculationResult> CalculateRuntimeDependenciesOfComponentAsync(Envoy componentDefinitionEnvoy, CancellationToken cancellationToken)
		{
			Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoy, nameof(componentDefinitionEnvoy));

			if (!componentDefinitionEnvoy.IsComponentDefinitionEnvoy())
			{
				throw new ArgumentException("The envoy is not a component definition envoy.", nameof(componentDefinitionEnvoy));
			}

			var componentDefinitionEnvoys = new[] { componentDefinitionEnvoy };
			// A runtime calculation differs from a source one only by the runtime transform
			// applied to the result.
			var runtimePackageDependencyTransform = new RuntimePackageDependencyTransform(componentDefinitionEnvoy.Host);
			var runtimeDependencyTransforms = new[] { runtimePackageDependencyTransform };
			var messages = Enumerable.Empty<PackageDependencyMessage>();

			return CalculatePackageDependenciesOfComponentCoreAsync(componentDefinitionEnvoys, runtimeDependencyTransforms, messages, cancellationToken, shouldTraverseIntoDependentInEditComponents: true);
		}

		/// <summary>
		/// Calculate the dependencies of the distribution.
		/// </summary>
		/// <param name="distributionEnvoy">This should be the envoy of the distribution definition.
		/// When a <paramref name="distributionEnvoy"/> includes dependencies that were built as part of an Application Dependency Manager environment,
		/// the dependency calculator will stop traversing through those dependencies and replace them with their existing
		/// dependencies that came into that manager in the first place.</param>
		/// <returns>The Package Dependency Calculation Result which contains both dependencies and messages.</returns>
		public static Task<PackageDependencyCalculationResult> CalculateDependenciesOfDistributionAsync(Envoy distributionEnvoy)
		{
			return CalculateDependenciesOfDistributionAsync(distributionEnvoy, CancellationToken.None);
		}

		/// <summary>
		/// Calculate the dependencies of the distribution.
		/// </summary>
		/// <param name="distributionEnvoy">This should be the envoy of the distribution definition.
		/// When a <paramref name="distributionEnvoy"/> includes dependencies that were built as part of an Application Dependency Manager environment,
		/// the dependency calculator will stop traversing through those dependencies and replace them with their existing
		/// dependencies that came into that manager in the first place.</param>
		/// <param name="cancellationToken">The cancellation token for this task.</param>
		/// <returns>The Package Dependency Calculation Result which contains both dependencies and messages.</returns>
		public static Task<PackageDependencyCalculationResult> CalculateDependenciesOfDistributionAsync(Envoy distributionEnvoy, CancellationToken cancellationToken)
		{
			return CalculatePackageDependenciesOfDistributionCoreAsync(distributionEnvoy, cancellationToken);
		}

		private static async Task<PackageDependencyCalculationResult> CalculatePackageDependenciesOfDistributionCoreAsync(
			Envoy distributionEnvoy,
			CancellationToken cancellationToken)
		{
			Verifier.VerifyArgumentIsNotNull(distributionEnvoy, nameof(distributionEnvoy));
			if (!distributionEnvoy.ReferencesDistributionDefinition())
			{
				throw new ArgumentException("The envoy is not a distribution envoy.", nameof(distributionEnvoy));
			}

			// Cancellation is checked before the distribution is loaded. Loading is not canceled
			// after it has started.
			cancellationToken.ThrowIfCancellationRequested();
			using (await distributionEnvoy.LoadAsync())
			{
				var distributionDefinition = (DistributionDefinition)distributionEnvoy.ReferenceDefinition;
				var componentDefinitionEnvoys = new List<Envoy>();
				var messages = new List<PackageDependencyMessage>();

				foreach (var member in distributionDefinition.ComponentMemberItems)
				{
					var envoy = member.SelectedQualifiedTarget;
					// An unresolved member does not stop the calculation: it becomes a Critical
					// message, and the remaining members are still processed.
					if (envoy == null)
					{
						string scopeName = distributionDefinition.Name.Last;
						string messageText = string.Format(
							System.Globalization.CultureInfo.CurrentCulture,
							Resources.LocalizedStrings.PackageDependencyCalculation_ItemHasUnresolvableDependency,
							member.Target.Last);
						messages.Add(new PackageDependencyMessage(PackageDependencyMessageSeverity.Critical, scopeName, messageText));
					}
					else
					{
						if (!envoy.IsComponentDefinitionEnvoy())
						{
							// A member that resolves to something other than a component
							// definition is treated as an invalid state and throws.
							throw new InvalidStateException("The component member did not resolve to a component definition envoy.");
						}
						componentDefinitionEnvoys.Add(envoy);
					}
				}

		// Binary distributions get the runtime transform and traverse into dependent in-edit
		// components; other distributions do neither.
		var isBinary = distributionDefinition.ContentType == DistributionContentType.Binary;
				var postCalculateTransforms = !isBinary
								? Enumerable.Empty<IPackageDependencyCalculationResultTransform>()
								: new[] { new RuntimePackageDependencyTransform(distributionEnvoy.Host) };

				var result = await CalculatePackageDependenciesOfComponentCoreAsync(componentDefinitionEnvoys, postCalculateTransforms, messages, cancellationToken, isBinary);
				return result;
			}
		}

		private static async Task<PackageDependencyCalculationResult> CalculatePackageDependenciesOfComponentCoreAsync(
			IEnumerable<Envoy> componentDefinitionEnvoy,
			IEnumerable<IPackageDependencyCalculationResultTransform> postCalculateTransforms,
			IEnumerable<PackageDependencyMessage> loadingMessages,
			CancellationToken cancellationToken,
			bool shouldTraverseIntoDependentInEditComponents)
		{
			var calculator = new PackageDependencyCalculator(componentDefinitionEnvoy, postCalculateTransforms, cancellationToken)
			{
				IncludeDependenciesOfDependentEnvoyManagers = shouldTraverseIntoDependentInEditComponents
			};
			var packageResult = await calculator.CalculateAsync();
			// Loading messages are placed before the calculator's own messages in the result.
			return new PackageDependencyCalculationResult(packageResult.Dependencies, loadingMessages.Concat(packageResult.Messages));
		}
	}
}
