using System;
using System.ComponentModel;
using System.Resources;

namespace NationalInstruments
{
    /// <summary>
    /// Looks a localized text up by its key in a resource type's string table (the type's static ResourceManager); the
    /// key itself stands for the text when no table is named or the table lacks it.
    /// </summary>
    internal static class LocalizedText
    {
        public static string Get(string key, Type resourceType)
        {
            var manager = resourceType?.GetProperty("ResourceManager", typeof(ResourceManager))?.GetValue(null) as ResourceManager;
            string text = null;
            try
            {
                text = manager?.GetString(key);
            }
            catch (MissingManifestResourceException)
            {
            }
            return text ?? key;
        }
    }

    /// <summary>
    /// A property's category in a property grid, by the key of its localized text.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizedCategoryAttribute : CategoryAttribute
    {
        private readonly Type _resourceType;

        /// <summary>Initializes the attribute with the key of the category's text.</summary>
        /// <param name="key">The key.</param>
        public LocalizedCategoryAttribute(string key)
            : base(key)
        {
        }

        /// <summary>Initializes the attribute with the key of the category's text in <paramref name="resourceType"/>'s table.</summary>
        /// <param name="key">The key.</param>
        /// <param name="resourceType">The resource type.</param>
        public LocalizedCategoryAttribute(string key, Type resourceType)
            : base(key)
        {
            _resourceType = resourceType;
        }

        /// <inheritdoc />
        protected override string GetLocalizedString(string value) => LocalizedText.Get(value, _resourceType);
    }

    /// <summary>
    /// A property's or value's display name, by the key of its localized text.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private readonly Type _resourceType;

        /// <summary>Initializes the attribute with the key of the name.</summary>
        /// <param name="key">The key.</param>
        public LocalizedDisplayNameAttribute(string key)
            : base(key)
        {
        }

        /// <summary>Initializes the attribute with the key of the name in <paramref name="resourceType"/>'s table.</summary>
        /// <param name="key">The key.</param>
        /// <param name="resourceType">The resource type.</param>
        public LocalizedDisplayNameAttribute(string key, Type resourceType)
            : base(key)
        {
            _resourceType = resourceType;
        }

        /// <inheritdoc />
        public override string DisplayName => LocalizedText.Get(DisplayNameValue, _resourceType);
    }

    /// <summary>
    /// A property's description, by the key of its localized text.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type _resourceType;

        /// <summary>Initializes the attribute with the key of the description.</summary>
        /// <param name="key">The key.</param>
        public LocalizedDescriptionAttribute(string key)
            : base(key)
        {
        }

        /// <summary>Initializes the attribute with the key of the description in <paramref name="resourceType"/>'s table.</summary>
        /// <param name="key">The key.</param>
        /// <param name="resourceType">The resource type.</param>
        public LocalizedDescriptionAttribute(string key, Type resourceType)
            : base(key)
        {
            _resourceType = resourceType;
        }

        /// <inheritdoc />
        public override string Description => LocalizedText.Get(DescriptionValue, _resourceType);
    }
}
