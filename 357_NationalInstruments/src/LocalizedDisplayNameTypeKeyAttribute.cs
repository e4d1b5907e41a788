using System;
using System.ComponentModel;

namespace NationalInstruments
{
    // Written new: the display name of a type taken from a string table (the VI model's loop built-in nodes carry it as
    // [LocalizedDisplayNameTypeKey(typeof(LocalizedStrings), nameof(...))]), as LocalizedDisplayNameAttribute does with
    // its key first.

    /// <summary>
    /// The display name of a type, looked up by key in a string table.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class LocalizedDisplayNameTypeKeyAttribute : DisplayNameAttribute
    {
        private readonly Type _resourceType;

        /// <summary>Initializes a new instance of the <see cref="LocalizedDisplayNameTypeKeyAttribute"/> class.</summary>
        /// <param name="resourceType">The string table's class (its static ResourceManager is read).</param>
        /// <param name="key">The key of the name.</param>
        public LocalizedDisplayNameTypeKeyAttribute(Type resourceType, string key)
            : base(key)
        {
            _resourceType = resourceType;
        }

        /// <summary>Gets the name from the string table; the key when the table has none.</summary>
        public override string DisplayName => LocalizedText.Get(DisplayNameValue, _resourceType);
    }
}
