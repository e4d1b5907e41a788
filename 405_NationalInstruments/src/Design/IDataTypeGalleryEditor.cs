using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (no part declares them; 309, 341, 351, 362, 381, 258 and 405's ruler implement or call them): the
    // contracts of the data type gallery's editors, members as their implementers give them.

    /// <summary>
    /// An element (usually a view model, or a service one hands out) whose data type the data type gallery sets.
    /// </summary>
    public interface IDataTypeGalleryEditor
    {
        /// <summary>Gets the data type the editor shows as selected.</summary>
        ValriTor SelectedDataType { get; }

        /// <summary>Returns whether (and how) an option applies to the editor.</summary>
        /// <param name="dataTypeOption">The option.</param>
        /// <returns>The compatibility; <see cref="PropertyTypeCompatibility.Incompatible"/> for an option it refuses.</returns>
        PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption);

        /// <summary>Gets or sets the options the gallery offers this editor.</summary>
        IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <summary>Gets the registered option that matches the selected data type.</summary>
        DataTypeOption SelectedDataOption { get; }

        /// <summary>Sets the editor's data type from an option.</summary>
        /// <param name="dataTypeOption">The chosen option.</param>
        void SetDataType(DataTypeOption dataTypeOption);

        /// <summary>Gets the terminal whose type is configured, if any.</summary>
        Terminal TerminalToConfigure { get; }

        /// <summary>Gets the view model the editor edits.</summary>
        IViewModel ViewModel { get; }
    }

    /// <summary>
    /// A gallery editor whose type can also adapt to its data.
    /// </summary>
    public interface IDataAdaptableDataTypeGalleryEditor : IDataTypeGalleryEditor
    {
        /// <summary>Gets whether the data adapts to a chosen type.</summary>
        AutoAdaptOption DataAdapt { get; }

        /// <summary>Returns the type a target type becomes for the editor's data.</summary>
        /// <param name="targetType">The chosen type.</param>
        /// <returns>The adapted type, or the target type.</returns>
        ValriTor GetAdaptedTypeFromData(ValriTor targetType);

        /// <summary>Gets the data the type adapts to.</summary>
        object AdaptData { get; }

        /// <summary>Gets whether the type adapts to the diagram (wired) type.</summary>
        AutoAdaptOption TypeAdapt { get; }

        /// <summary>Gets whether a fixed-point precision adapts.</summary>
        AutoAdaptOption FixedPointPrecisionAdapt { get; }
    }

    /// <summary>
    /// The adapt choices an option carries (as a service of the option).
    /// </summary>
    public interface IAdaptableOptions
    {
        /// <summary>Gets whether the data adapts.</summary>
        AutoAdaptOption DataAdapt { get; }

        /// <summary>Gets whether the fixed-point precision adapts.</summary>
        AutoAdaptOption FixedPointPrecisionAdapt { get; }
    }

    /// <summary>
    /// How a type or value adapts; the names are the ones the editors give their states.
    /// </summary>
    public enum AutoAdaptOption
    {
        /// <summary>The editor's default.</summary>
        Default,

        /// <summary>Adapting is not offered.</summary>
        Unavailable,

        /// <summary>Adapting is offered and on.</summary>
        Enabled,

        /// <summary>Adapting is offered and off.</summary>
        Disabled,

        /// <summary>The type is updated.</summary>
        Update,

        /// <summary>The type is not updated.</summary>
        NoUpdate,

        /// <summary>Always adapts.</summary>
        Always,

        /// <summary>Never adapts.</summary>
        Never,

        /// <summary>Applies to entered data.</summary>
        ApplyToEnteredData,

        /// <summary>Applies to selected data.</summary>
        ApplyToSelectedData,

        /// <summary>Does not adapt.</summary>
        NoAdapt,

        /// <summary>Adapts only when validated.</summary>
        AdaptOnlyOnValidation,

        /// <summary>Adapts every time.</summary>
        AdaptAlways
    }
}
