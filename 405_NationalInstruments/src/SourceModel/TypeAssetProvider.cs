using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: the assets of a data type given by its colors and name (341's cable type is one; its presentation
    // resources and its type service provider hand it out).

    /// <summary>
    /// The assets of a data type: the colors it is drawn with and the name it is shown by.
    /// </summary>
    public class TypeAssetProvider : ITypeAssetProvider
    {
        /// <summary>
        /// Creates the assets of a data type.
        /// </summary>
        /// <param name="resourceType">A type of the assembly whose resources hold the type's images.</param>
        /// <param name="baseResourceName">The name the type's image resources start with, or null when it has none.</param>
        /// <param name="baseColor">The color the type is drawn with.</param>
        /// <param name="secondaryColor">The second color of its drawings (the inside of a wire, say).</param>
        /// <param name="name">The name the type is shown by.</param>
        public TypeAssetProvider(Type resourceType, string baseResourceName, PlatformColor baseColor, PlatformColor secondaryColor, string name)
        {
            ResourceType = resourceType;
            BaseResourceName = baseResourceName;
            BaseColor = baseColor;
            SecondaryColor = secondaryColor;
            Name = name;
            SolidColor = PlatformBrush.CreateSolidColorBrush(baseColor);
        }

        /// <summary>Gets a type of the assembly whose resources hold the type's images.</summary>
        public Type ResourceType { get; }

        /// <summary>Gets the name the type's image resources start with, or null.</summary>
        public string BaseResourceName { get; }

        /// <summary>Gets the color the type is drawn with.</summary>
        public PlatformColor BaseColor { get; }

        /// <summary>Gets the second color of the type's drawings.</summary>
        public PlatformColor SecondaryColor { get; }

        /// <summary>Gets the name the type is shown by.</summary>
        public string Name { get; }

        /// <inheritdoc />
        public PlatformBrush SolidColor { get; }

        /// <inheritdoc />
        public virtual string DescribeType(ValriTor type)
        {
            return Name;
        }

        /// <inheritdoc />
        public virtual string GetShortName(ValriTor type)
        {
            return Name;
        }
    }
}
