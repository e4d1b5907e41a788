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

        /// <summary>
        /// Creates the assets of a data type drawn in one color.
        /// </summary>
        /// <param name="resourceType">A type of the assembly whose resources hold the type's images.</param>
        /// <param name="baseResourceName">The name the type's image resources start with, or null when it has none.</param>
        /// <param name="color">The color the type is drawn with (also its second color).</param>
        /// <param name="name">The name the type is shown by.</param>
        public TypeAssetProvider(Type resourceType, string baseResourceName, PlatformColor color, string name)
            : this(resourceType, baseResourceName, color, color, name)
        {
        }

        /// <summary>
        /// Gets the image of the type: the image resource <see cref="BaseResourceName"/> names in the assembly of
        /// <see cref="ResourceType"/> (one image serves every size and dimensionality), or the null image when the type
        /// has no such resource.
        /// </summary>
        /// <param name="dimensionality">The number of array dimensions around the type.</param>
        /// <param name="imageSize">The size of image wanted.</param>
        /// <returns>The image.</returns>
        public virtual PlatformImage GetImage(int dimensionality, TypeImageSize imageSize)
        {
            if (string.IsNullOrEmpty(BaseResourceName) || ResourceType == null)
            {
                return PlatformImage.NullImage;
            }
            try
            {
                return ResourceHelpers.LoadImage(ResourceType, BaseResourceName);
            }
            catch (System.IO.IOException)
            {
                return PlatformImage.NullImage;
            }
        }

        /// <summary>
        /// Gets the glyph the type is drawn with on a diagram: the nine-grid image <see cref="BaseResourceName"/> names,
        /// or null when the type has none.
        /// </summary>
        /// <param name="dimensionality">The number of array dimensions around the type.</param>
        /// <param name="zoomLevel">The diagram's zoom (a type with levels of detail picks its glyph by it).</param>
        /// <returns>The glyph, or null.</returns>
        public virtual NineGridData GetDiagramGlyph(int dimensionality, double zoomLevel)
        {
            Uri uri = string.IsNullOrEmpty(BaseResourceName) || ResourceType == null
                ? null
                : ResourceHelpers.MakeResourceUri(ResourceType, BaseResourceName);
            if (uri == null)
            {
                return null;
            }
            var glyph = new NineGridData();
            try
            {
                glyph.LoadImage(uri);
            }
            catch (System.IO.IOException)
            {
                return null;
            }
            return glyph;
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
        public virtual PlatformBrush SolidColor { get; }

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
