using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: the members 309's property nodes, property item terminals and I/O name constants call on a type's
    // assets (its names, help id, image resource and the merge scripts of its fields).
    public partial interface ITypeAssetProvider
    {
        /// <summary>Gets the name the type's image resources start with (a wire pattern, say), or null.</summary>
        string BaseResourceName { get; }

        /// <summary>Gets the brush of the type's second color (the inside of its wires, say).</summary>
        Core.PlatformBrush SecondaryColor { get; }

        /// <summary>Gets the id of the type's help topic, or null when it has none.</summary>
        string HelpId { get; }

        /// <summary>Gets the help domain the type's help ids are made in, or null for the element's own.</summary>
        string DomainName { get; }

        /// <summary>Gets the long (formal) name of a data type.</summary>
        /// <param name="type">The data type.</param>
        string GetLongName(ValriTor type);

        /// <summary>Gets the name a property node of the type is shown by, or null for the node's own name.</summary>
        /// <param name="type">The data type.</param>
        string GetPropertyNodeName(ValriTor type);

        /// <summary>Gets the name of a property node's reference-in terminal for the type, or null for the terminal's own.</summary>
        /// <param name="type">The data type.</param>
        string GetPropertyNodeTerminalInName(ValriTor type);

        /// <summary>Gets the name of a property node's reference-out terminal for the type, or null for the terminal's own.</summary>
        /// <param name="type">The data type.</param>
        string GetPropertyNodeTerminalOutName(ValriTor type);

        /// <summary>Gets the documentation of a field of the type (a property path).</summary>
        /// <param name="fieldPath">The names of the path's members, from the outermost.</param>
        /// <param name="fieldNameFormat">Which name of the field is shown.</param>
        FieldDocumentation GetFieldDocumentation(IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat);

        /// <summary>Gets the merge script that places a node for a field of the type, or null.</summary>
        /// <param name="fieldPath">The names of the path's members.</param>
        /// <param name="paletteIdentifier">The palette the script is for.</param>
        string GetMergeScriptForField(IEnumerable<string> fieldPath, string paletteIdentifier);

        /// <summary>Gets the merge script that places a node for a sub-item of a filter of the type, or null.</summary>
        /// <param name="filterIdentifier">The filter.</param>
        /// <param name="subItemIdentifier">The sub-item.</param>
        /// <param name="paletteIdentifier">The palette the script is for.</param>
        string GetMergeScriptForFilterSubItem(string filterIdentifier, string subItemIdentifier, string paletteIdentifier);

        /// <summary>Gets the merge script that places a node for a parameter of an event of the type, or null.</summary>
        /// <param name="eventIdentifier">The event.</param>
        /// <param name="eventParameterIdentifier">The parameter.</param>
        /// <param name="paletteIdentifier">The palette the script is for.</param>
        string GetMergeScriptForEventParameter(string eventIdentifier, string eventParameterIdentifier, string paletteIdentifier);

        /// <summary>Gets the glyph a diagram object of the type shows (a constant's frame), for its dimensionality and zoom.</summary>
        /// <param name="dimensionality">The number of array dimensions (0 for a scalar).</param>
        /// <param name="zoomLevel">The diagram's zoom.</param>
        Core.NineGridData GetDiagramGlyph(int dimensionality, double zoomLevel);

        /// <summary>Gets the glyph a dialog (a property node's path menu) shows a type with.</summary>
        /// <param name="type">The data type.</param>
        Core.NineGridData GetDialogGlyph(ValriTor type);

        /// <summary>Gets the image a properties view (a property node) shows the type with, at a zoom.</summary>
        /// <param name="zoomLevel">The zoom.</param>
        /// <returns>The image, or null.</returns>
        Core.NineGridData GetPropertiesImage(double zoomLevel);
    }
}
