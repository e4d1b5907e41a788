using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new: what is known of an exported palette type without making it (the metadata of
    /// <see cref="ExportPaletteTypeAttribute"/> and the binding keywords of the type's export): part 390's palette file
    /// dialogs list the types by weight and name and offer those whose keywords bind to the component's target.
    /// </summary>
    public interface IPaletteTypeInfo
    {
        /// <summary>Gets the identifier of the palettes of this type.</summary>
        string PaletteIdentifier { get; }

        /// <summary>Gets the identifier of the palette type.</summary>
        string PaletteTypeIdentifier { get; }

        /// <summary>Gets the name shown for the palettes of this type.</summary>
        string PaletteName { get; }

        /// <summary>Gets the weight ordering the palette types.</summary>
        double Weight { get; }

        /// <summary>Gets whether a user can make a palette file of this type.</summary>
        bool UserCreatable { get; }

        /// <summary>Gets the keywords a target must all have for the type to be offered.</summary>
        IEnumerable<BindingKeyword> RequiredKeywords { get; }

        /// <summary>Gets the keywords of which a target must have one for the type to be offered.</summary>
        IEnumerable<BindingKeyword> BindsToKeywords { get; }

        /// <summary>Gets the keywords that keep the type from being offered on a target that has one.</summary>
        IEnumerable<BindingKeyword> ExcludedIfKeywords { get; }
    }
}
