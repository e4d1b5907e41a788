using System;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.Core;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Attribute for localized string resource types and members to identify
    /// them in the resource file and/or as external localization assets.
    /// </summary>
    /// <remarks>Localization assets created by external localization tools can use this attribute
    /// to find those localized strings and map them to English strings.</remarks>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum,
        AllowMultiple = true)]
    public class LocalizedStringResourceAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the LocalizedStringResourceAttribute class whose resource blob is the assemblies default resources blob.
        /// </summary>
        /// <param name="resourceKey">The key for the localized string.</param>
        public LocalizedStringResourceAttribute(string resourceKey)
            : this(resourceKey, (string)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the LocalizedStringResourceAttribute class whose resource blob is the resourcesName.
        /// </summary>
        /// <param name="resourceKey">The key for the localized string.</param>
        /// <param name="resourceName">The name of the assembly -strings resource.</param>
        public LocalizedStringResourceAttribute(string resourceKey, string resourceName)
            : this(resourceKey, resourceName, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the LocalizedStringResourceAttribute class whose resource blob is the resourcesName.
        /// </summary>
        /// <param name="resourceKey">The key for the localized string.</param>
        /// <param name="resourceName">The name of the assembly -strings resource.</param>
        /// <param name="resourceAssemblyName">The name of the assembly that contains the resources.</param>
        /// <remarks>For a blob name of ni.foo.mm.bar.strings, pass ni.foo.mm.bar as the assemblyName and strings as the resourcesName.</remarks>
        public LocalizedStringResourceAttribute(string resourceKey, string resourceName, string resourceAssemblyName)
            : this(GetAssemblyForResources(resourceAssemblyName), resourceKey, resourceName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the LocalizedStringResourceAttribute class whose blob is assembly
        /// of the type being attributed and whose key is the type name plus the key.
        /// </summary>
        /// <param name="typeToLocateResource">Type to locate the resource with.</param>
        /// <param name="resourceKey">The proposed key. This will be automatically sanitized.</param>
        public LocalizedStringResourceAttribute(Type typeToLocateResource, string resourceKey)
            : this(typeToLocateResource, resourceKey, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the LocalizedStringResourceAttribute class whose blob is the supplied type's assembly,
        /// whose resource name is resourceName, and whose resource key is the type name plus resourceKey.
        /// </summary>
        /// <param name="typeToLocateResource">Type to locate the resource assembly and type with.</param>
        /// <param name="resourceKey">The proposed key of the localized string within the resource file (blob name) named resourcesName. This will be automatically sanitized.</param>
        /// <param name="resourceName">The name of the blob that contains the resource.</param>
        public LocalizedStringResourceAttribute(Type typeToLocateResource, string resourceKey, string resourceName)
            : this(typeToLocateResource.Assembly, LocalizationHelpers.MakeLocalizedStringResourceKey(typeToLocateResource, resourceKey), resourceName)
        {
        }

        /// <summary>
        /// Protected default constructor for subclasses to call.
        /// </summary>
        protected LocalizedStringResourceAttribute()
        {
        }

        /// <summary>Protected constructor that does the actual resource loading</summary>
        /// <param name="resourceKey">The key for the resource within the blob.</param>
        /// <param name="resourceType">The type associated with the blob and key.</param>
        protected LocalizedStringResourceAttribute(string resourceKey, Type resourceType)
        {
            // A missing key yields a string beginning with the missing-resource marker instead of
            // throwing.
            LocalizedString = LocalizationHelpers.GetLocalizedString(resourceType, resourceKey, PublicResources.MissingStringResource, true, false);
        }

        /// <summary>
        /// All constructors but the protected ones funnel here; the resource name is validated
        /// against the assembly before the lookup.
        /// </summary>
        private LocalizedStringResourceAttribute(Assembly assembly, string resourceKey, string resourceName)
        {
            string validatedResourcesName = LocalizationHelpers.GetValidatedLocalizedStringsResourcesName(assembly, resourceName);
            LocalizedString = LocalizationHelpers.GetLocalizedString(assembly, resourceKey, validatedResourcesName);
        }

        /// <summary>
        /// Gets or sets the localized string value for the attribute.
        /// </summary>
        protected string LocalizedString { get; set; }

        /// <summary>
        /// With no assembly name given, the lookup falls back to the assembly that made the call.
        /// </summary>
        private static Assembly GetAssemblyForResources(string resourceAssemblyName)
        {
            if (string.IsNullOrWhiteSpace(resourceAssemblyName))
            {
                // GetCallingAssembly depends on the call stack, so inlining this helper or moving
                // the call can change which assembly is returned.
                return Assembly.GetCallingAssembly();
            }
            return LocalizationHelpers.LoadAssemblyByName(resourceAssemblyName);
        }
    }

    /// <summary>
    /// Base class for Name attributes.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    [Foundation.Preserve(AllMembers = true)]
    public class NameAttribute : Attribute
    {
        private readonly string _localizedName;
        private readonly string _localizedMenuName;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get { return _localizedName; }
        }

        /// <summary>
        /// Gets the menu name.
        /// </summary>
        public string MenuName
        {
            get { return _localizedMenuName; }
        }
        
        /// <summary>
        /// Initializes a new instance of the NameAttribute class with a simple name.
        /// </summary>
        /// <param name="name">The name.</param>
        public NameAttribute(string name)
        {
            // The plain-text constructor uses the same string for both the name and the menu name.
            _localizedName = name;
            _localizedMenuName = name;
        }

        /// <summary>
        /// Initializes a new instance of the NameAttribute class using default key names
        /// that are resolved in the specified resource type's resource file.
        /// </summary>
        /// <param name="resourceType">Type containing the resources that hold the localized
        /// attribute values.</param>
        ///  <remarks>Default resource keys are 'Name' and 'MenuName' within the resource type.</remarks>
        public NameAttribute(Type resourceType)
        {
            _localizedName = LocalizationHelpers.GetLocalizedString(resourceType, LocalizationHelpers.DefaultLocalizedNameResourceKey, PublicResources.MissingStringResource, true, false);
            _localizedMenuName = LocalizationHelpers.GetLocalizedString(resourceType, LocalizationHelpers.DefaultLocalizedMenuNameResourceKey, PublicResources.MissingStringResource, true, false);
            // If the menu-name key is missing, the result starts with the missing-resource marker
            // and the menu name falls back to the resolved name.
            if (_localizedMenuName.StartsWith(PublicResources.MissingStringResource, StringComparison.CurrentCultureIgnoreCase))
            {
                _localizedMenuName = _localizedName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the NameAttribute class with a single key name
        /// that is resolved in the specified resource type's resource file.
        /// </summary>
        /// <param name="resourceType">Type containing the resources that hold the localized
        /// attribute values.</param>
        /// <param name="resourceKey">The key for the resource that defines the name and
        /// menu name attribute values.</param>
        ///  <remarks>Default resource keys are 'Name' and 'MenuName' within the resource type.</remarks>
        public NameAttribute(Type resourceType, string resourceKey)
        {
            _localizedName = LocalizationHelpers.GetLocalizedString(resourceType, resourceKey, PublicResources.MissingStringResource, true, false);
            // A single key drives both values, so the menu name always equals the name here.
            _localizedMenuName = _localizedName;
        }

        /// <summary>
        /// Initializes a new instance of the NameAttribute class with a single key name
        /// that is resolved in the specified resource type's resource file.
        /// </summary>
        /// <param name="resourceType">Type containing the resources that hold the localized
        /// attribute values.</param>
        /// <param name="nameResourceKey">The key for the resource that defines the name
        /// attribute value.</param>
        /// <param name="menuResourceKey">The key for the resource that defines the menu
        /// name attribute value.</param>
        ///  <remarks>Default resource keys are 'Name' and 'MenuName' within the resource type.</remarks>
        public NameAttribute(Type resourceType, string nameResourceKey, string menuResourceKey)
        {
            _localizedName = LocalizationHelpers.GetLocalizedString(resourceType, nameResourceKey, PublicResources.MissingStringResource, true, false);
            _localizedMenuName = LocalizationHelpers.GetLocalizedString(resourceType, menuResourceKey, PublicResources.MissingStringResource, true, false);
            // Same fallback as the default-key constructor: a missing menu key reuses the resolved
            // name.
            if (_localizedMenuName.StartsWith(PublicResources.MissingStringResource, StringComparison.CurrentCultureIgnoreCase))
            {
                _localizedMenuName = _localizedName;
            }
        }
    }
    
}
