using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{

    /// <summary>
    /// This backs the create-palette dialog. Every result value is looked up by matching the
    /// selected palette name against the controller's palette types.
    /// </summary>
    internal sealed class CreatePaletteFileOptionsDialogViewModel : ViewModelBase
    {
        private readonly PaletteController _paletteController;
        private readonly IEnumerable<BindingKeyword> _componentInheritedKeywords;
        private IEnumerable<string> _paletteNames;
        private string _selectedPaletteName;

        public CreatePaletteFileOptionsDialogViewModel(ICompositionHost host, ComponentDefinition componentDefinition)
        {
            // The controller can be null, so every lookup below uses null-conditional calls and
            // falls back to empty values.
            _paletteController = host.GetSharedExportedValue<PaletteController>();
            _componentInheritedKeywords = componentDefinition.ReferencingEnvoy.GetPaletteBindingKeywords();
            _paletteNames = PaletteEditorHelpers.GetSupportedPaletteNames(componentDefinition.ReferencingEnvoy);
            // The first supported name is selected by default. When there is none, the setter
            // ignores the null and the selection stays null.
            SelectedPaletteName = PaletteNames.FirstOrDefault();
        }

        /// <summary>
        /// Creates the result based on the selection in this view model
        /// </summary>
        /// <param name="isCanceled">Flag indicating whether the user canceled the dialog</param>
        /// <returns>Dialog result containing the view model selection</returns>
        public CreatePaletteFileOptionsDialogResult CreateResult(bool isCanceled)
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
        /// Gets the palette names list
        /// </summary>
        public IEnumerable<string> PaletteNames
        {
            get
            {
                return _paletteNames;
            }

            private set
            {
                // The sequence is copied to a list so later reads do not enumerate the source
                // again.
                _paletteNames = value.ToList();
                NotifyPropertyChanged(nameof(PaletteNames));
            }
        }

        /// <summary>
        /// Gets or sets the selected palette name
        /// </summary>
        public string SelectedPaletteName
        {
            get
            {
                return _selectedPaletteName;
            }

            set
            {
                // Null or empty values are ignored, so once a palette is selected the selection
                // cannot be cleared.
                if (!string.IsNullOrEmpty(value))
                {
                    _selectedPaletteName = value;
                    NotifyPropertyChanged(nameof(SelectedPaletteName));
                }
            }
        }

        /// <summary>
        /// Returns a string that represents the identifier for the palette type
        /// </summary>
        private string GetSelectedPaletteTypeIdentifier()
        {
            return GetPaletteTypeInfoForSelection(SelectedPaletteName)?.PaletteTypeIdentifier ?? string.Empty;
        }

        /// <summary>
        /// Returs the list of Binding keywords that are representative of the target type of the selected palette.
        /// </summary>
        private IEnumerable<BindingKeyword> GetTargetTypeBindingKeywords()
        {
            var paletteTypeInfo = GetPaletteTypeInfoForSelection(SelectedPaletteName);
            // Only the component's keywords that the palette type also binds to are kept. An
            // unknown palette gives an empty set.
            return _componentInheritedKeywords.Intersect(paletteTypeInfo?.BindsToKeywords ?? Enumerable.Empty<BindingKeyword>());
        }

        /// <summary>
        /// Returns a string that represents the identifier for the palette
        /// </summary>
        private string GetSelectedPaletteIdentifier()
        {
            return GetPaletteTypeInfoForSelection(SelectedPaletteName)?.PaletteIdentifier ?? string.Empty;
        }

        private IEnumerable<BindingKeyword> GetMocKeywordsForPaletteCreation()
        {
            return _paletteController?.PaletteTypes?.FirstOrDefault(type => type.Metadata.PaletteName == SelectedPaletteName)?.Value.KeywordsForPaletteCreation ?? Enumerable.Empty<BindingKeyword>();
        }

        private IPaletteTypeInfo GetPaletteTypeInfoForSelection(string selectedPaletteType)
        {
            return _paletteController?.PaletteTypeInfos?.FirstOrDefault(info => info.PaletteName == selectedPaletteType);
        }
    }

    /// <summary>
    /// The results of the Component Create Palette Dialog
    /// </summary>
    public class CreatePaletteFileOptionsDialogResult
    {
        /// <summary>
        /// Gets or sets if the dialog was canceled
        /// </summary>
        public bool Canceled { get; set; }

        /// <summary>
        /// Gets or sets the string that represents the identifier for the palette
        /// </summary>
        public string PaletteIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the string that represents the identifier for the palette type
        /// </summary>
        public string SelectedPaletteTypeIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the list of binding keywords that represent the target type of the palette being created.
        /// </summary>
        public IEnumerable<BindingKeyword> PaletteDefinitionBindingKeywords { get; set; }
    }
}
