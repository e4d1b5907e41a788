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
        /// <summary>Initializes the assets of a type with a long name of its own (351's async channel: "channel of" its
        /// element type's long name).</summary>
        /// <param name="resourceType">A type of the assembly whose resources hold the type's images.</param>
        /// <param name="baseResourceName">The name the type's image resources start with.</param>
        /// <param name="baseColor">The color the type is drawn with.</param>
        /// <param name="secondaryColor">The second color of its drawings.</param>
        /// <param name="name">The name the type is shown by.</param>
        /// <param name="longName">The long name (<see cref="GetLongName"/>).</param>
        public TypeAssetProvider(Type resourceType, string baseResourceName, PlatformColor baseColor, PlatformColor secondaryColor, string name, string longName)
            : this(resourceType, baseResourceName, baseColor, secondaryColor, name)
        {
            _longName = longName;
        }

        private readonly string _longName;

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
        /// Creates the assets of a data type from its settings (help id and property node names included).
        /// </summary>
        /// <param name="createInfo">The settings.</param>
        public TypeAssetProvider(TypeAssetProviderCreateInfo createInfo)
            : this(createInfo.ResourceType, createInfo.BaseResourceName, createInfo.BaseColor, createInfo.SecondaryColor, createInfo.Name)
        {
            _helpId = createInfo.HelpId;
            _propertyName = createInfo.PropertyName;
            _propertyNodeTerminalInName = createInfo.PropertyNodeTerminalInName;
            _propertyNodeTerminalOutName = createInfo.PropertyNodeTerminalOutName;
        }

        private readonly string _helpId;
        private readonly string _propertyName;
        private readonly string _propertyNodeTerminalInName;
        private readonly string _propertyNodeTerminalOutName;

        /// <summary>Gets the id of the type's help topic (the one it was created with), or null.</summary>
        public virtual string HelpId => _helpId;

        /// <summary>Gets the name a property node of the type is shown by (the one it was created with), or null.</summary>
        /// <param name="type">The data type.</param>
        /// <returns>The name, or null.</returns>
        public virtual string GetPropertyNodeName(ValriTor type)
        {
            return _propertyName;
        }

        /// <summary>Gets the name of a property node's reference-in terminal for the type, or null.</summary>
        /// <param name="type">The data type.</param>
        /// <returns>The name, or null.</returns>
        public virtual string GetPropertyNodeTerminalInName(ValriTor type)
        {
            return _propertyNodeTerminalInName;
        }

        /// <summary>Gets the name of a property node's reference-out terminal for the type, or null.</summary>
        /// <param name="type">The data type.</param>
        /// <returns>The name, or null.</returns>
        public virtual string GetPropertyNodeTerminalOutName(ValriTor type)
        {
            return _propertyNodeTerminalOutName;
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
        /// Creates the assets of a data type drawn in one color, with the id of its help topic.
        /// </summary>
        /// <param name="resourceType">A type of the assembly whose resources hold the type's images.</param>
        /// <param name="helpId">The id of the type's help topic.</param>
        /// <param name="baseResourceName">The name the type's image resources start with, or null when it has none.</param>
        /// <param name="color">The color the type is drawn with (also its second color).</param>
        /// <param name="name">The name the type is shown by.</param>
        public TypeAssetProvider(Type resourceType, string helpId, string baseResourceName, PlatformColor color, string name)
            : this(new TypeAssetProviderCreateInfo(resourceType, helpId, baseResourceName, color, name))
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
        public virtual string BaseResourceName { get; }

        /// <summary>Gets the color the type is drawn with.</summary>
        public PlatformColor BaseColor { get; }

        /// <summary>Gets the second color of the type's drawings.</summary>
        public PlatformColor SecondaryColor { get; }

        /// <summary>Gets the name the type is shown by.</summary>
        public string Name { get; }

        /// <inheritdoc />
        public virtual PlatformBrush SolidColor { get; }

        /// <summary>Gets the brush of the type's second color (the interface's form of <see cref="SecondaryColor"/>).</summary>
        PlatformBrush ITypeAssetProvider.SecondaryColor => PlatformBrush.CreateSolidColorBrush(SecondaryColor);

        /// <summary>Gets the color of <see cref="SolidColor"/> (the base color when the brush is no solid color).</summary>
        public PlatformColor SolidColorAsColor => (SolidColor.Brush as System.Windows.Media.SolidColorBrush)?.Color ?? BaseColor.Color;

        /// <summary>Gets the second color of the type's drawings (<see cref="SecondaryColor"/>).</summary>
        public PlatformColor SecondaryColorAsColor => SecondaryColor;

        /// <summary>The most array dimensions the wire pens are kept for (more dimensions are drawn as this many).</summary>
        private const int MaxRenderDimensionality = 32;

        /// <summary>
        /// Gets the wire pens of the type kept for each dimensionality (index): a default entry (null items) is built on
        /// the next <see cref="GetWireRenderInfo"/>, so a provider whose colors change clears an entry to have it rebuilt.
        /// </summary>
        protected WireRenderInfoEnumerable[] RenderPatterns { get; } = new WireRenderInfoEnumerable[MaxRenderDimensionality + 1];

        /// <summary>
        /// Gets the pens a wire of the type is drawn with: one pen of the type's solid color, thicker by two for each
        /// array dimension (1 for a scalar, 3 for an array, 5 for a two-dimensional array ...), built once per
        /// dimensionality and kept in <see cref="RenderPatterns"/>.
        /// </summary>
        /// <param name="dimensionality">The number of array dimensions around the type.</param>
        /// <returns>The pens.</returns>
        public virtual WireRenderInfoEnumerable GetWireRenderInfo(int dimensionality = 0)
        {
            var index = System.Math.Max(0, System.Math.Min(dimensionality, MaxRenderDimensionality));
            if (RenderPatterns[index].Items == null)
            {
                RenderPatterns[index] = WireRenderInfoEnumerable.FromBrush(SolidColor, 1 + (2 * index));
            }
            return RenderPatterns[index];
        }

        /// <summary>Gets the default value of a type (by default a new default value of the type).</summary>
        /// <param name="type">The type.</param>
        /// <returns>The value.</returns>
        public virtual object GetDefaultValue(ValriTor type)
        {
            return type.CreateDefaultValue();
        }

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

        /// <summary>Gets the long name of a type (by default its short name).</summary>
        /// <param name="type">The type.</param>
        /// <returns>The name.</returns>
        public virtual string GetLongName(ValriTor type)
        {
            return _longName ?? GetShortName(type);
        }

        /// <summary>Gets the glyph a dialog shows a type with (by default the diagram glyph of its dimensionality, unzoomed).</summary>
        /// <param name="type">The type.</param>
        /// <returns>The glyph, or null.</returns>
        public virtual NineGridData GetDialogGlyph(ValriTor type)
        {
            return GetDiagramGlyph(!type.IsUnset() && type.IsArray() ? 1 : 0, 1.0);
        }

        /// <summary>Gets the image a properties view shows the type with (by default its scalar diagram glyph at the zoom).</summary>
        /// <param name="zoomLevel">The zoom.</param>
        /// <returns>The image, or null.</returns>
        public virtual NineGridData GetPropertiesImage(double zoomLevel)
        {
            return GetDiagramGlyph(0, zoomLevel);
        }

        /// <summary>Gets the glyph drawn where a wire of the type meets a terminal (by default none).</summary>
        /// <param name="terminal">The wire's terminal.</param>
        /// <returns>The glyph, or null.</returns>
        public virtual NineGridData GetTerminalGlyph(WireTerminal terminal)
        {
            return null;
        }

        /// <summary>Gets the help domain the type's help ids are made in (by default the namespace of its resource type).</summary>
        public virtual string DomainName => ResourceType?.Namespace;

        /// <summary>
        /// Gets the documentation of a field of the type (a property path): by default named by the path's last member
        /// and shown under the path's members.
        /// </summary>
        /// <param name="fieldPath">The names of the path's members, from the outermost.</param>
        /// <param name="fieldNameFormat">Which name of the field is shown.</param>
        /// <returns>The field's documentation.</returns>
        public virtual FieldDocumentation GetFieldDocumentation(System.Collections.Generic.IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
        {
            var path = System.Linq.Enumerable.ToList(fieldPath ?? System.Linq.Enumerable.Empty<string>());
            return new FieldDocumentation(new Documentation { Name = System.Linq.Enumerable.LastOrDefault(path) }, path);
        }

        /// <summary>Gets the merge script that places a node for a field of the type (none by default).</summary>
        /// <param name="fieldPath">The names of the path's members.</param>
        /// <param name="paletteIdentifier">The palette the script is for.</param>
        /// <returns>The merge script, or null.</returns>
        public virtual string GetMergeScriptForField(System.Collections.Generic.IEnumerable<string> fieldPath, string paletteIdentifier)
        {
            return null;
        }

        /// <summary>Gets the merge script that places a node for a sub-item of a filter of the type (none by default).</summary>
        /// <param name="filterIdentifier">The filter.</param>
        /// <param name="subItemIdentifier">The sub-item.</param>
        /// <param name="paletteIdentifier">The palette the script is for.</param>
        /// <returns>The merge script, or null.</returns>
        public virtual string GetMergeScriptForFilterSubItem(string filterIdentifier, string subItemIdentifier, string paletteIdentifier)
        {
            return null;
        }

        /// <summary>Gets the merge script that places a node for a parameter of an event of the type (none by default).</summary>
        /// <param name="eventIdentifier">The event.</param>
        /// <param name="eventParameterIdentifier">The parameter.</param>
        /// <param name="paletteIdentifier">The palette the script is for.</param>
        /// <returns>The merge script, or null.</returns>
        public virtual string GetMergeScriptForEventParameter(string eventIdentifier, string eventParameterIdentifier, string paletteIdentifier)
        {
            return null;
        }

        /// <summary>Gets the text a default value of the type is shown with (by default the value's own text).</summary>
        /// <param name="dimensionality">The dimensionality of the type.</param>
        /// <param name="defaultValue">The value.</param>
        /// <param name="defaultValueText">The text, or null.</param>
        /// <returns>Whether there is a text.</returns>
        public virtual bool TryGetDefaultValueText(int dimensionality, object defaultValue, out string defaultValueText)
        {
            defaultValueText = defaultValue?.ToString();
            return defaultValueText != null;
        }
    }
}
