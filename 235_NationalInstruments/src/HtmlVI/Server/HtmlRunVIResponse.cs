/*
 * Serves the run-mode panel of a VI. The constructor looks up the envoy's target compiler,
 * execution service, Vireo executable and built package, in that order, and stops at the first one
 * that is missing after writing an internal-error response. Later, PanelHtml checks that the built
 * package is a Vireo package with an HTML front panel and sends that HTML. Depending on a feature
 * toggle and a component item property, it injects the script dependencies or adds them commented
 * out. ViaCode sends the executable's via code. The fields set by the constructor are the only
 * state the two methods share, and a null field means an error response has already been written.
 */
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI;
using NationalInstruments.WebServer;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.SourceModel;
using HtmlGenerationHelpers = NationalInstruments.HtmlVI.SourceModel.HtmlGenerationHelpers;
using VIHttpContentProvider = NationalInstruments.VI.WebServer.VIHttpContentProvider;

namespace NationalInstruments.HtmlVI.Server
{
	/// <summary>
	/// Create a response and provides the HtmlRun panel's HTML content.
	/// </summary>
	internal class HtmlRunVIResponse : HtmlVIResponse
	{
		#region Fields

		/// <summary>
		/// Comes from the Vireo executable's BuiltPackage and is null if the constructor's lookup
		/// stopped at or before that step.
		/// </summary>
		private IBuiltPackage _builtPackage;
		/// <summary>
		/// Comes from the first inherited ITargetCompilerServices found for the envoy.
		/// </summary>
		private TargetCompiler _targetCompiler;
		/// <summary>
		/// The envoy's master executable when it is a Vireo executable, otherwise null.
		/// </summary>
		private IVireoExecutable _vireoExecutable;

		#endregion

		#region Constructors

		/// <summary>
		/// <see cref="HtmlVIResponse.HtmlVIResponse(Envoy, RequestPanelType, string, ContentProviderResponse)" />
		/// </summary>
		public HtmlRunVIResponse(Envoy envoy, RequestPanelType panelType, string extension, ContentProviderResponse contentResponse)
			: base(envoy, panelType, extension, contentResponse)
		{
			// The lookups run during construction, so PanelHtml and ViaCode find the fields
			// already set or an error response already written.
			SetTargetCompilerAndBuiltPackageForEnvoy(envoy, contentResponse);
		}

		#endregion

		#region HtmlVIResponse Members

		/// <summary>
		/// <see cref="HtmlVIResponse.PanelHtml()" />
		/// </summary>
		protected override void PanelHtml()
		{
			// Check that the built package got set.
			if (_builtPackage == null)
			{
				VIHttpContentProvider.InternalErrorMessageResponse(
					string.Format(
						CultureInfo.InvariantCulture,
						"Built package not found for envoy {0}",
						Envoy.Name.ToString()), ContentResponse);
				return;
			}

			// Confirm that this front panel is of Html type.
			var fpBuiltPackage = _builtPackage as IFrontPanelBuiltPackage;
			// A null cast means the target's package has no front panel at all, so the error names
			// the target by its full scope display name.
			if (fpBuiltPackage == null)
			{
				var envoyName = Envoy.Target.GetFullScopeDisplayName();
				VIHttpContentProvider.InternalErrorMessageResponse(
					string.Format(
						CultureInfo.InvariantCulture,
						"{0} target doesn't support HTML panel",
						envoyName), ContentResponse);
				return;
			}
			else if (fpBuiltPackage.FrontPanelType != FrontPanelType.Html)
			{
				VIHttpContentProvider.InternalErrorMessageResponse(
					string.Format(
						CultureInfo.InvariantCulture,
						"VI must have an HTML front panel but panel type is {0}",
						fpBuiltPackage.FrontPanelType),
					ContentResponse);
				return;
			}

			// The package must also be a Vireo package, because the script dependency text is
			// generated from it.
			var vireoBuiltPackage = _builtPackage as IVireoBuiltPackage;
			if (vireoBuiltPackage == null)
			{
				VIHttpContentProvider.InternalErrorMessageResponse(
					string.Format(
						CultureInfo.InvariantCulture,
						"Built package invalid for envoy {0}",
						Envoy.ToString()), ContentResponse);
				return;
			}

			// The component item properties of the envoy in the active configuration are read only
			// when the toggle below is on, to choose between active and commented-out
			// dependencies.
			var componentConfiguration = Envoy.GetActiveComponentConfiguration();
			var componentItemProperties = componentConfiguration.GetComponentItemProperties(Envoy);
			if (HtmlVIFeatureToggles.IsAutoInjectDependenciesEnabled)
			{
				// The run context is built from three absolute names: the VI's name, the envoy
				// that references the owning component definition, and that component's root
				// namespace.
				QualifiedName envoyAbsoluteName = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(Envoy).Name;

				ComponentDefinition componentDefinition = Envoy.GetSelfOrOwningComponentDefinition();
				QualifiedName connectorPaneOwnerAbsName = componentDefinition.ReferencingEnvoy.MakeAbsoluteQualifiedName();
				QualifiedName rootNamespaceAbsName = componentDefinition.RootNamespace.MakeAbsoluteQualifiedName();

				HtmlVIRunContext context = new HtmlVIRunContext(envoyAbsoluteName, connectorPaneOwnerAbsName, rootNamespaceAbsName, false);
				string scriptDependencies = vireoBuiltPackage.GenerateScriptDependenciesText(context);

				// When the property is enabled, the dependency scripts are combined into the panel
				// HTML as they are. Otherwise they are still combined into it, but in
				// commented-out form.
				if (InjectJSLibraryDependenciesProperty.IsInjectJSLibraryDependenciesEnabled(componentItemProperties))
				{
					string combinedScriptAndHtml = HtmlGenerationHelpers.CombineScriptsIntoHtml(fpBuiltPackage.FrontPanel, scriptDependencies);
					base.StringResponse(combinedScriptAndHtml);
				}
				else
				{
					string commentedOutDependencyScriptWithHtml = HtmlGenerationHelpers.CombineCommentedOutScriptsIntoHtml(fpBuiltPackage.FrontPanel, scriptDependencies);
					base.StringResponse(commentedOutDependencyScriptWithHtml);
				}
			}
			else
			{
				// With the toggle off, the built front panel HTML is sent unchanged and no
				// dependency text is generated.
				base.StringResponse(fpBuiltPackage.FrontPanel);
			}
		}

		/// <summary>
		/// <see cref="HtmlVIResponse.ViaCode()" />
		/// </summary>
		protected override void ViaCode()
		{
			// This requires the constructor lookup to have found a Vireo executable. If it stopped
			// before that, _vireoExecutable is null and the recorded error response stands.
			if (_vireoExecutable == null)
			{
				return;
			}

			base.StringResponse(_vireoExecutable.ViaCode);
		}

		#endregion

		#region Non-Public Methods
		/// <summary>
		/// Each step of this lookup needs the result of the one before it. The first failure writes
		/// an internal error into contentResponse and returns, leaving the later fields null.
		/// </summary>
		private void SetTargetCompilerAndBuiltPackageForEnvoy(Envoy envoy, ContentProviderResponse contentResponse)
		{
			var extendedName = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(envoy);
			CompilerService compilerService = CompilerServiceHelper.GetCompilerService(envoy);
			var defaultBuildSpec = compilerService?.DefaultBuildSpec;

			// Try to find the target compiler.
			var targetCompilerServices = envoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault();
			if (targetCompilerServices == null)
			{
				VIHttpContentProvider.InternalErrorMessageResponse(string.Format(
					CultureInfo.InvariantCulture, "Target compiler services not found for envoy {0}",
					envoy.Name.ToString()), contentResponse);
				return;
			}
			else
			{
				this._targetCompiler = targetCompilerServices.Compiler;
			}

			// Try to find the IExecutionService.
			var executionService = envoy.QueryInheritedService<IExecutionService>().FirstOrDefault();
			if (executionService == null)
			{
				VIHttpContentProvider.InternalErrorMessageResponse(string.Format(
					CultureInfo.InvariantCulture, "Execution service not found for envoy {0}",
					envoy.Name.ToString()), contentResponse);
				return;
			}
			else
			{
				// Any master executable that is not an IVireoExecutable becomes null here and
				// produces the error below.
				this._vireoExecutable = executionService.MasterExecutable as IVireoExecutable;
			}

			// Try to find the executable function for this envoy.
			if (this._vireoExecutable == null)
			{
				VIHttpContentProvider.InternalErrorMessageResponse(string.Format(
					CultureInfo.InvariantCulture, "Executable function not found for envoy {0}",
					envoy.Name.ToString()), contentResponse);
				return;
			}

			// The HTML panel and the via code are both served from this one executable.
			_builtPackage = _vireoExecutable.BuiltPackage;

			// Try to find the built package for this envoy.
			if (_builtPackage == null)
			{
				// This is the last step, so no return follows. _builtPackage stays null, and
				// PanelHtml later writes its own error for it.
				VIHttpContentProvider.InternalErrorMessageResponse(string.Format(
					CultureInfo.InvariantCulture, "Panel built package not found for envoy {0}",
					envoy.Name.ToString()), contentResponse);
			}
		}

		#endregion
	}
}
