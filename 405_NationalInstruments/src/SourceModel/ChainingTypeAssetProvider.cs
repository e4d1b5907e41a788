using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (309's type definition assets and 381's resource-backed assets derive from it): the assets of a type that
    // stands on another type's assets (a type definition on its underlying type, say) and changes only some of them.

    /// <summary>
    /// The assets of a data type that answer from another type's assets (the fallback) whatever they don't give
    /// themselves: its names, descriptions, field documentation and merge scripts, and its images when it names no image
    /// resource of its own. A derived provider overrides what it changes.
    /// </summary>
    public class ChainingTypeAssetProvider : TypeAssetProvider, ITypeAssetProvider
    {
        /// <summary>
        /// Creates the assets of a type on the assets of another.
        /// </summary>
        /// <param name="fallbackProvider">The assets answered from.</param>
        /// <param name="resourceType">A type of the assembly whose resources hold this type's images.</param>
        /// <param name="baseResourceName">The name this type's image resources start with, or null to use the fallback's images.</param>
        /// <param name="color">The color this type is drawn with.</param>
        /// <param name="name">The name this type is shown by.</param>
        public ChainingTypeAssetProvider(ITypeAssetProvider fallbackProvider, System.Type resourceType, string baseResourceName, PlatformColor color, string name)
            : base(resourceType, baseResourceName, color, name)
        {
            FallbackProvider = fallbackProvider;
        }

        /// <summary>Gets the assets answered from.</summary>
        protected ITypeAssetProvider FallbackProvider { get; }

        /// <summary>Gets the brush of the type's second color (a derived provider may answer another, a class's own say).</summary>
        public new virtual PlatformBrush SecondaryColor => PlatformBrush.CreateSolidColorBrush(base.SecondaryColor);

        /// <inheritdoc />
        public override string DescribeType(ValriTor type)
        {
            return FallbackProvider?.DescribeType(type) ?? base.DescribeType(type);
        }

        /// <inheritdoc />
        public override string GetShortName(ValriTor type)
        {
            return FallbackProvider?.GetShortName(type) ?? base.GetShortName(type);
        }

        /// <inheritdoc />
        public override string GetLongName(ValriTor type)
        {
            return FallbackProvider?.GetLongName(type) ?? base.GetLongName(type);
        }

        /// <inheritdoc />
        public override string GetPropertyNodeName(ValriTor type)
        {
            return base.GetPropertyNodeName(type) ?? FallbackProvider?.GetPropertyNodeName(type);
        }

        /// <inheritdoc />
        public override string GetPropertyNodeTerminalInName(ValriTor type)
        {
            return base.GetPropertyNodeTerminalInName(type) ?? FallbackProvider?.GetPropertyNodeTerminalInName(type);
        }

        /// <inheritdoc />
        public override string GetPropertyNodeTerminalOutName(ValriTor type)
        {
            return base.GetPropertyNodeTerminalOutName(type) ?? FallbackProvider?.GetPropertyNodeTerminalOutName(type);
        }

        /// <inheritdoc />
        public override FieldDocumentation GetFieldDocumentation(IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
        {
            return FallbackProvider?.GetFieldDocumentation(fieldPath, fieldNameFormat) ?? base.GetFieldDocumentation(fieldPath, fieldNameFormat);
        }

        /// <inheritdoc />
        public override string GetMergeScriptForField(IEnumerable<string> fieldPath, string paletteIdentifier)
        {
            return FallbackProvider?.GetMergeScriptForField(fieldPath, paletteIdentifier);
        }

        /// <inheritdoc />
        public override string GetMergeScriptForFilterSubItem(string filterIdentifier, string subItemIdentifier, string paletteIdentifier)
        {
            return FallbackProvider?.GetMergeScriptForFilterSubItem(filterIdentifier, subItemIdentifier, paletteIdentifier);
        }

        /// <inheritdoc />
        public override string GetMergeScriptForEventParameter(string eventIdentifier, string eventParameterIdentifier, string paletteIdentifier)
        {
            return (FallbackProvider as TypeAssetProvider)?.GetMergeScriptForEventParameter(eventIdentifier, eventParameterIdentifier, paletteIdentifier);
        }

        /// <inheritdoc />
        public override PlatformImage GetImage(int dimensionality, TypeImageSize imageSize)
        {
            return string.IsNullOrEmpty(BaseResourceName) && FallbackProvider is TypeAssetProvider fallback
                ? fallback.GetImage(dimensionality, imageSize)
                : base.GetImage(dimensionality, imageSize);
        }

        /// <inheritdoc />
        public override NineGridData GetDiagramGlyph(int dimensionality, double zoomLevel)
        {
            return string.IsNullOrEmpty(BaseResourceName) && FallbackProvider is TypeAssetProvider fallback
                ? fallback.GetDiagramGlyph(dimensionality, zoomLevel)
                : base.GetDiagramGlyph(dimensionality, zoomLevel);
        }
    }
}
