using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// This service provides merge data for a typedef.
	/// </summary>
	public class TypeDefinitionMergeScriptDataService : VisualDefinitionMergeScriptDataService
	{
		/// <summary>
		/// Provides merge script data for the target of the envoy.
		/// </summary>
		public override IEnumerable<MergeScriptData> MergeScriptData
		{
			get
			{
				var mergeTargetEnvoy = this.GetNonNullTargetEnvoy();

				if (mergeTargetEnvoy != null)
				{
					// Yields nothing when there is no target envoy, so the sequence may be empty.
					yield return this.CreateControlOrPlaceholderMergeScriptData(mergeTargetEnvoy);
				}
			}
		}

		/// <summary>
		/// Returns filtered merge scripts.
		/// </summary>
		/// <param name="filter">The merge script filter used to get the merge scripts.</param>
		/// <returns>The merge scripts that pass the filter.</returns>
		public async override Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
		{
			// Only the Control format is handled here; Constant, Terminal and others go to the
			// base service.
			if (filter.ClipboardDataFormat != TypeDefinitionMergeScriptUniqueIds.Control)
			{
				return await base.GetFilteredMergeScriptsAsync(filter);
			}

			IEnumerable<MergeScriptData> mergeScripts = Enumerable.Empty<MergeScriptData>();
			var envoy = this.GetNonNullTargetEnvoy();
			// The envoy is loaded, and the lock held until disposal, while the default control is
			// read.
			using (var lockedSourceFile = envoy == null ? null : await envoy.LoadAsync())
			{
				var typeDefinitionModel = envoy?.ReferenceDefinition as TypeDefinition;
				if (typeDefinitionModel != null)
				{
					// The script is built lazily through the delegate, when the data is first
					// asked for.
					var mergeScript = new MergeScriptData(() =>
						this.CreateControlMergeScript(typeDefinitionModel.DefaultControl, filter.ProhibitCookies), this.GetClipboardDataFormat(envoy), this.GetPaletteIdentifier(envoy));

					mergeScripts = mergeScript.ToEnumerable();
				}
			}

			return mergeScripts;
		}

		#region Service Overrides

		/// <inheritdoc/>
		protected override string InvalidVisualDefinitionErrorMessage
		{
			get { return Resources.LocalizedStrings.TypeDefinitionCannotDropLeaf_InvalidControl; }
		}

		/// <summary>
		/// Creates a default control to use for constructing a dummy panel definition.
		/// </summary>
		/// <returns>The new control to be added to the dummy panel definition.</returns>
		protected override Element CreateControlMergeTargetInDummyDefinition()
		{
			// A scratch file holds a throwaway type definition and control definition, used only
			// to get a control panel.
			var sourceFile = SourceFile.CreateScratchSourceFile(this.Host);
			GTypeDefinition typeDefinition = GTypeDefinition.Create(new ElementCreateInfo(Host));
			GTypeControlDefinition controlDefinition = GTypeControlDefinition.Create(new ElementCreateInfo(Host));
			// Both definitions are added in one committed model transaction.
			using (var transaction = sourceFile.TransactionManager.BeginTransaction("Initializing dummy source file", TransactionPurpose.Model))
			{
				sourceFile.AddDefinition(typeDefinition);
				sourceFile.AddDefinition(controlDefinition);
				transaction.Commit();
			}

			return controlDefinition.ControlPanel;
		}

		/// <summary>
		/// Returns the clipboard data format for an envoy based on its target definition.
		/// </summary>
		protected override string GetClipboardDataFormat(Envoy envoy)
		{
			return this.IsHtmlEnvoy(envoy)
				? VisualDefinition.HtmlClipboardDataFormat
				: VisualDefinition.ClipboardDataFormat;
		}

		/// <summary>
		/// Returns the palette item identifier of a envoy based on its target definition.
		/// </summary>
		protected override string GetPaletteIdentifier(Envoy envoy)
		{
			return this.IsHtmlEnvoy(envoy) ? "HtmlPanel" : "Panel";
		}

		/// <summary>
		/// Returns the visual definition from the envoy reference definition. Could be null.
		/// </summary>
		protected override VisualDefinition GetVisualDefinitionFromEnvoy(Envoy envoy)
		{
			return (envoy.ReferenceDefinition as TypeDefinition)?.DefaultControl;
		}
		#endregion

		private bool IsHtmlEnvoy(Envoy envoy)
		{
			VisualDefinition visDef = this.GetVisualDefinitionFromEnvoy(envoy);
			// A missing visual definition counts as not HTML, so the plain panel format and
			// "Panel" identifier are used.
			return visDef != null && visDef.ControlPanel.HtmlPanel;
		}
	}
}
