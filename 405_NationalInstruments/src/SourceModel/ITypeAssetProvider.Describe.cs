using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: the members 288's data viewer document and data pane items call on a type's assets.
    public partial interface ITypeAssetProvider
    {
        /// <summary>Gets the text that describes a data type to the user.</summary>
        /// <param name="type">The data type.</param>
        string DescribeType(ValriTor type);

        /// <summary>Gets the short name of a data type (the type pickers' entries).</summary>
        /// <param name="type">The data type.</param>
        string GetShortName(ValriTor type);

        /// <summary>Gets the solid color that stands for the data type (the icons of its items).</summary>
        PlatformBrush SolidColor { get; }

        /// <summary>Gets the color of <see cref="SolidColor"/> (351's async channel assets blend it).</summary>
        PlatformColor SolidColorAsColor { get; }

        /// <summary>Gets the color of the second color's brush.</summary>
        PlatformColor SecondaryColorAsColor { get; }
    }
}
