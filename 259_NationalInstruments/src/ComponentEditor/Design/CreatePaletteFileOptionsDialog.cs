/*
 * View model for the palette-file creation dialog. On construction it reads palette type infos
 * from the shared PaletteController and keeps the user-creatable types whose keyword rules bind to
 * the component's inherited binding keywords. It orders them by weight and then by name, and
 * selects the first one. CreateResult looks up the entries whose palette name matches
 * SelectedPaletteName and packages their identifiers and keywords into a
 * CreatePaletteFileOptionsDialogResult. With no controller or no match, identifiers become empty
 * strings and keyword sets become empty sequences.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// The view model for the <see cref="CreatePaletteFileOptionsDialog"/>.
	/// </summary>
	public sealed class CreatePaletteFileOptionsDialogViewModel : ViewModelBase
	{
		private readonly PaletteController _paletteController;
		private readonly IEnumerable<BindingKeyword> _componentInheritedKeywords;
		private List<string> _paletteNames;
		private string _selectedPaletteName;

		/// <nodoc/>
		public CreatePaletteFileOptionsDialogViewModel(ICompositionHost host, SourceModel.ComponentDefinition componentDefinition)
		{
			_paletteController = host.GetSharedExportedValue<PaletteController>();
			// Inherited keywords are captured once and used both for filtering types here and for
			// intersecting in the result.
			_componentInheritedKeywords = componentDefinition.ReferencingEnvoy.FullInheritedBindingKeywords;
			// A null controller or a null info collection makes the list null, which is replaced
			// by an empty list below.
			var list = _paletteController?.PaletteTypeInfos?
				.Where(info => info.UserCreatable && IsPaletteTypeSupportedOnTarget(_componentInheritedKeywords, info))
				.OrderBy(info => info.Weight)
				.ThenBy(info => info.PaletteName)
				.Select(info => info.PaletteName)
				.ToList();
			_paletteNames = list ?? new List<string>();
			// On an empty list FirstOrDefault gives null, which the setter ignores, so the
			// selection stays null.
			SelectedPaletteName = PaletteNames.FirstOrDefault();
		}

		/// <nodoc/>
		internal CreatePaletteFileOptionsDialogResult CreateResult(bool isCanceled)
		{
			return new CreatePaletteFileOptionsDialogResult
			{
				Canceled = isCanceled,
				PaletteIdentifier = GetSelectedPaletteIdentifier(),
				SelectedPaletteTypeIdentifier = GetSelectedPaletteTypeIdentifier(),
				PaletteDefinitionBindingKeywords = GetTargetTypeBindingKeywords().ConcatIfNotNull(GetMocKeywordsForPaletteCreation()),
			};
		}

		/// <summary>
		/// The possible palette addins available.
		/// </summary>
		public IEnumerable<string> PaletteNames
		{
			get => _paletteNames;
			private set
			{
				_paletteNames = value.ToList();
				NotifyPropertyChanged(nameof(PaletteNames));
			}
		}

		/// <summary>
		/// The selected palette addin type.
		/// </summary>
		public string SelectedPaletteName
		{
			get => _selectedPaletteName;
			set
			{
				// Null or empty values are ignored, so once a name is selected it cannot be
				// cleared through this setter.
				if (!string.IsNullOrEmpty(value))
				{
					_selectedPaletteName = value;
					NotifyPropertyChanged(nameof(SelectedPaletteName));
				}
			}
		}

		private string GetSelectedPaletteTypeIdentifier()
		{
			return GetPaletteTypeInfoForSelection(SelectedPaletteName)?.PaletteTypeIdentifier ?? string.Empty;
		}

		private IEnumerable<BindingKeyword> GetTargetTypeBindingKeywords()
		{
			var selectedPaletteTypeInfo = GetPaletteTypeInfoForSelection(SelectedPaletteName);
			// Intersect returns the distinct shared keywords; for example, component keywords {A,
			// B, C} and binds-to {B, D} give {B}.
			return _componentInheritedKeywords.Intersect(selectedPaletteTypeInfo?.BindsToKeywords ?? Enumerable.Empty<BindingKeyword>());
		}

		private string GetSelectedPaletteIdentifier()
		{
			return GetPaletteTypeInfoForSelection(SelectedPaletteName)?.PaletteIdentifier ?? string.Empty;
		}

		private IEnumerable<BindingKeyword> GetMocKeywordsForPaletteCreation()
		{
			// Matches on the PaletteTypes exports' metadata name, a separate collection from
			// PaletteTypeInfos.
			return _paletteController?.PaletteTypes?.FirstOrDefault(type => type.Metadata.PaletteName == SelectedPaletteName)?.Value.KeywordsForPaletteCreation ?? Enumerable.Empty<BindingKeyword>();
		}

		private IPaletteTypeInfo GetPaletteTypeInfoForSelection(string selectedPaletteType)
		{
			var paletteTypeInfos = _paletteController?.PaletteTypeInfos;
			// If several infos share the selected name, the first one wins.
			return paletteTypeInfos?.FirstOrDefault(info => info.PaletteName == selectedPaletteType);
		}

		private bool IsPaletteTypeSupportedOnTarget(IEnumerable<BindingKeyword> bindingKeywords, IPaletteTypeInfo paletteTypeInfo)
		{
			// A type is offered only when BindingKeyword.ShouldBind accepts the component keywords
			// against the type's required, binds-to and excluded-if keywords.
			return BindingKeyword.ShouldBind(bindingKeywords, paletteTypeInfo.RequiredKeywords, paletteTypeInfo.BindsToKeywords, paletteTypeInfo.ExcludedIfKeywords);
		}
	}

	/// <nodoc/>
	public class CreatePaletteFileOptionsDialogResult
	{
		/// <summary>
		/// Indicates whether the dialog was canceled.
		/// </summary>
		public bool Canceled { get; set; }

		/// <summary>
		/// The palette identifier.
		/// </summary>
		public string PaletteIdentifier { get; set; }

		/// <summary>
		/// The palette type identifier.
		/// </summary>
		public string SelectedPaletteTypeIdentifier { get; set; }

		/// <summary>
		/// The palette definition binding keywords.
		/// </summary>
		public IEnumerable<BindingKeyword> PaletteDefinitionBindingKeywords { get; set; }
	}
}
