using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines a system-defined element type that can be used by hardware designs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithPaletteDisplayInfoMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Adds metadata that defines a system-defined element type that can be used by hardware designs; using display strings from the specified assembly.
        /// </summary>
        public WithPaletteDisplayInfoMetadataAttribute(Type assemblyType, string resourceName)
        {
            // The display name is recorded at construction, so every use of this attribute carries
            // it whatever named properties are set.
            this.AddPaletteDisplayInfoMetadata(assemblyType, resourceName);
        }

        /// <summary>
        /// Gets or sets the path to the palette icon.
        /// </summary>
        public string PaletteIconPath
        {
            // Like the other named properties, assigning records metadata and reading returns a
            // fixed default, so values can't be read back.
            get => null;
            set => this.AddPaletteDisplayInfoMetadataPaletteIconPath(value);
        }

        /// <summary>
        /// Gets or sets the path to the small icon.
        /// </summary>
        public string SmallIconPath
        {
            get => null;
            set => this.AddPaletteDisplayInfoMetadataSmallIconPath(value);
        }

        /// <summary>
        /// Gets or sets the path to the background image.
        /// </summary>
        public string BackgroundImagePath
        {
            get => null;
            set => this.AddPaletteDisplayInfoMetadataBackgroundImagePath(value);
        }

        /// <summary>
        /// Gets or sets the weight of the element. Higher weighted elements are shown first in the palette.
        /// </summary>
        public double Weight
        {
            get => default;
            set => this.AddPaletteDisplayInfoMetadataWeight(value);
        }

        /// <summary>
        /// Gets or sets the key for desired tooltip (or tooltip near key) from the current resource file.
        /// </summary>
        /// <remarks>
        /// The spelling of this property is a lie. It is the resource _key_, not the resource itself.
        /// </remarks>
        public string TooltipResourceKey
        {
            get => null;
            set => this.AddPaletteDisplayInfoMetadataTooltipResourceKey(value);
        }

        /// <summary>
        /// Gets or sets the key for desired short name (or short name near key) from the current resource file.
        /// </summary>
        /// <remarks>
        /// The spelling of this property is a lie. It is the resource _key_, not the resource itself.
        /// </remarks>
        public string ShortNameResourceKey
        {
            get => null;
            set => this.AddPaletteDisplayInfoMetadataShortNameResourceKey(value);
        }

        /// <summary>
        /// Gets or sets the keys for desired synonyms (or synonyms near key) from the current resource file.
        /// </summary>
        /// <remarks>
        /// The spelling of this property is a lie. It is the resource _key_, not the resource itself.
        /// </remarks>
        public string[] SynonymResourceKeys
        {
            get => new string[0];
            set => this.AddPaletteDisplayInfoMetadataSynonymResourceKeys(value);
        }

        /// <summary>
        /// Gets or sets the type of the parent category in which the element should appear.
        /// </summary>
        public Type ParentCategory
        {
            get => null;
            // A category type lacking the required Name field yields null here after an error
            // message is recorded.
            set => this.AddPaletteDisplayInfoMetadataParentCategories(new[] { GetFullyQualifiedCategoryName(value) });
        }

        /// <summary>
        /// Categories are identified by the string form of a public static readonly XName field
        /// named Name declared directly on the type; inherited fields are not considered.
        /// </summary>
        private string GetFullyQualifiedCategoryName(Type categoryType)
        {
            var nameField = categoryType.GetField("Name", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
            // All three checks are needed: the field must exist, be an XName and be readonly,
            // otherwise an error is recorded.
            if (nameField == null || nameField.FieldType != typeof(XName) || !nameField.IsInitOnly)
            {
                AddErrorMessage($"Expected 'public static readonly XName Name' field on palette category declaration {categoryType}");
                return null;
            }
            // A static field is read with a null target.
            return ((XName)nameField.GetValue(null)).ToString();
        }

        /// <summary>
        /// Gets or sets the types of parent categories in which the element should appear.
        /// </summary>
        public Type[] ParentCategories
        {
            get => new Type[0];
            set
            {
                // Invalid types produce null entries in the array, not skipped entries.
                var categoryNames = value.Select(GetFullyQualifiedCategoryName).ToArray();
                this.AddPaletteDisplayInfoMetadataParentCategories(categoryNames);
            }
        }
    }
}
