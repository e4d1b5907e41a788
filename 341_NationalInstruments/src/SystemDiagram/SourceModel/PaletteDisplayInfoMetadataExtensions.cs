using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Extension methods for adding palette display information to a metadata cache.
    /// </summary>
    public static class PaletteDisplayInfoMetadataExtensions
    {
        /// <summary>
        /// Adds the assembly type and display name resource key.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadata(this IMetadataCacheBuilder builder, Type assemblyType, string displayNameResourceKey)
        {
            // A null type is reported as a builder error rather than thrown, and nothing is
            // recorded for it, so the display name key is dropped too.
            if (assemblyType == null)
            {
                builder.AddErrorMessage("Cannot use a null assemblyType in PaletteDisplayInfoMetadata.");
                return;
            }
            // The type is stored by assembly-qualified name, so the metadata cache holds only
            // strings and the type can be resolved again later.
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.AssemblyType, assemblyType.AssemblyQualifiedName);
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.DisplayNameResourceKey, displayNameResourceKey);
        }

        /// <summary>
        /// Adds the palette icon path.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadataPaletteIconPath(this IMetadataCacheBuilder builder, string paletteIconPath)
        {
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.PaletteIconPath, paletteIconPath);
        }

        /// <summary>
        /// Adds the small icon path.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadataSmallIconPath(this IMetadataCacheBuilder builder, string smallIconPath)
        {
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.SmallIconPath, smallIconPath);
        }

        /// <summary>
        /// Adds the background image path.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadataBackgroundImagePath(this IMetadataCacheBuilder builder, string backgroundImagePath)
        {
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.BackgroundImagePath, backgroundImagePath);
        }

        /// <summary>
        /// Adds the weight.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadataWeight(this IMetadataCacheBuilder builder, double weight)
        {
            // Weight is the one numeric value here and is stored as a double, not as a string.
            builder.AddMetadataValue<double>(PaletteDisplayInfoMetadataKeys.Weight, weight);
        }

        /// <summary>
        /// Adds the tooltip resource key.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadataTooltipResourceKey(this IMetadataCacheBuilder builder, string tooltipResourceKey)
        {
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.TooltipResourceKey, tooltipResourceKey);
        }

        /// <summary>
        /// Adds the short name resource key.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadataShortNameResourceKey(this IMetadataCacheBuilder builder, string shortNameResourceKey)
        {
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.ShortNameResourceKey, shortNameResourceKey);
        }

        /// <summary>
        /// Adds the synonym resource keys.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadataSynonymResourceKeys(this IMetadataCacheBuilder builder, params string[] synonymResourceKeys)
        {
            // The whole params array goes in under one key, so calling with no arguments records
            // an empty array rather than nothing.
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.SynonymResourceKeys, synonymResourceKeys);
        }

        /// <summary>
        /// Adds the parent category names.
        /// </summary>
        public static void AddPaletteDisplayInfoMetadataParentCategories(this IMetadataCacheBuilder builder, params string[] parentCategoryNames)
        {
            // Parent category names are recorded as given, as one array under a single key.
            builder.AddMetadataValue<string>(PaletteDisplayInfoMetadataKeys.ParentCategories, parentCategoryNames);
        }
    }
}
