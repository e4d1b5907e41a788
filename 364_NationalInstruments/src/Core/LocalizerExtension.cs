using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <include file="Help.cs.xml" path="doc/member[@name='LocalizerExtension.T:LocalizerExtension']/*"/>
    [MarkupExtensionReturnType(typeof(string))]
    public class LocalizerExtension : MarkupExtension
    {
        /// <summary>
        /// Created on first read of ResourceChain, so a chain that was never used costs no
        /// allocation.
        /// </summary>
        private List<StringResourceId> _resourceChain;
        /// <include file="Help.cs.xml" path="doc/member[@name='LocalizerExtension.Key']/*"/>
        public string Key { get; set; }
        /// <include file="Help.cs.xml" path="doc/member[@name='LocalizerExtension.ResourcesClassName']/*"/>
        public string ResourcesClassName { get; set; }
        /// <include file="Help.cs.xml" path="doc/member[@name='LocalizerExtension.AssemblyName']/*"/>
        public string AssemblyName { get; set; }
        /// <include file="Help.cs.xml" path="doc/member[@name='LocalizerExtension.ResourceChain']/*"/>
        public IList ResourceChain
        {
            get
            {
                if (_resourceChain == null)
                {
                    // Markup fills the chain by adding items to this list; anything other than a
                    // StringResourceId in it makes the foreach in GetStringResourceIDs throw an
                    // InvalidCastException.
                    _resourceChain = new List<StringResourceId>();
                }
                return _resourceChain;
            }
        }

        /// <include file="Help.cs.xml" path="doc/member[@name='LocalizerExtension.ResourceChainProperty']/*"/>
        public static readonly DependencyProperty ResourceChainProperty =
            DependencyProperty.RegisterAttached("ResourceChain", typeof(IList), typeof(LocalizerExtension),
            new PropertyMetadata(null));

        /// <summary>
        /// Field for "Resources"
        /// </summary>
        public static readonly string DefaultResourcesClassName = LocalizationHelpers.NotLocalized("Resources");

        /// <summary>
        /// Sentinel key that no resource table is meant to contain; it marks the last chain entry,
        /// which looks a string up by the root type name plus the element name.
        /// </summary>
        private static readonly string _typenameBasedPseudoKey = LocalizationHelpers.NotLocalized("**TypeNameBasedPseudoKey*");

        /// <summary>
        /// Provides the value for the localizer extension.
        /// </summary>
        /// <remarks>
        /// This override is required by <see cref="MarkupExtension"/>.
        /// </remarks>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
        /// <returns>The localized string if it is found or an error message if not.</returns>
        ///
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The order of precedence is: the first chain entry that yields a string, then the
            // element-name string, then the missing-string marker.
            string resultString = null;
            string defaultKey = null;
            string alternateString = null;

            // This is a fresh copy of the chain, so replacing the pseudo key inside
            // GetResourceManager never changes ResourceChain.
            List<StringResourceId> stringResourceIds = GetStringResourceIDs();

            //loop through chain
            for (int i = 0; i < stringResourceIds.Count && resultString == null; i++)
            {
                string rootObjectClassName = null;
                // GetResourceManager never returns null, because it falls back to this assembly's
                // own resources, so the null check below only guards against change.
                ResourceManager manager = GetResourceManager(serviceProvider, stringResourceIds[i], out rootObjectClassName);
                if (manager != null)
                {
                    try
                    {
                        // A blank key skips the direct lookup and goes straight to the
                        // element-name fallback for this manager.
                        if (!String.IsNullOrWhiteSpace(stringResourceIds[i].Key))
                        {
                            resultString = manager.GetString(stringResourceIds[i].Key, System.Globalization.CultureInfo.CurrentUICulture);
                        }
                        if (resultString == null)
                        {
                            // The element name is read only once; an empty string means it was
                            // already looked up and the element has no usable name.
                            if (defaultKey == null)
                            {
                                defaultKey = String.Empty;

                                object declaringObject = GetTargetObject(serviceProvider);
                                FrameworkElement targetObject = declaringObject as FrameworkElement;
                                if (targetObject != null && !String.IsNullOrWhiteSpace(targetObject.Name))
                                {
                                    defaultKey = targetObject.Name;
                                }
                            }
                            // The element-name fallback keeps the first non-blank hit, but the
                            // search still moves through later managers for a direct key match.
                            if (!String.IsNullOrEmpty(defaultKey) && String.IsNullOrWhiteSpace(alternateString))
                            {
                                alternateString = manager.GetString(defaultKey, System.Globalization.CultureInfo.CurrentUICulture);
                                //if nothing was found for the element name,
                                //look for a key based on the name of the root object's type
                                if (alternateString == null && rootObjectClassName != null &&
                                    //type-based keys (our pseudo-key token) should only apply in these cases
                                    //where the extension is only given a key and is not given a specific
                                    //element (like <StaticResource ResourceKey="{loc:Localize Key=LocalizerStaticFile.TypeBasedText}" />),
                                    //so if the ResourceChain has been modified it doesn't make sense to apply a type-based key,
                                    //nor if another key was provided.
                                    stringResourceIds[i].Key == _typenameBasedPseudoKey)
                                {
                                    // For example, root type MainPage and element name OkButton
                                    // give the key "MainPage_OkButton".
                                    alternateString = manager.GetString(rootObjectClassName + "_" + defaultKey, System.Globalization.CultureInfo.CurrentUICulture);
                                }
                            }
                        }
                    }
                    catch (MissingManifestResourceException)
                    {
                        // A missing resource table only skips this chain entry; the search goes on
                        // with the next one.
                        resultString = null;
                    }
                }
            }

            //if we don't find anything in the resource chain, use the alternate string (the element name).
            if (resultString == null)
            {
                resultString = alternateString;
            }

            //If nothing was found, mark the string as missing so we can catch it later
            if (resultString == null)
            {
                // Never returns null, because an unresolved lookup yields a visible marker string
                // instead.
                resultString = LocalizedStrings.LocalizerExtension_MissingString;
            }

            return resultString;
        }

        private static object GetTargetObject(IServiceProvider serviceProvider)
        {
            // This can be null while the markup is not being resolved for a target, for example
            // during a parse with no provide-value target.
            IProvideValueTarget provideValueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            return provideValueTarget == null ? null : provideValueTarget.TargetObject;
        }

        private ResourceManager GetResourceManager(IServiceProvider serviceProvider, StringResourceId stringResourceId, out string rootObjectTypeName)
        {
            ResourceManager retVal = null;
            rootObjectTypeName = null;

            //this is where we do localization-by-convention
            string localAssemblyName = stringResourceId.AssemblyName;
            string localResourceClassName = stringResourceId.ResourcesClassName;

            // Use assembly name and resource class name if they are provided
            if (!String.IsNullOrEmpty(localAssemblyName) || !String.IsNullOrEmpty(localResourceClassName))
            {
                Assembly resourcesAssembly = GetResourcesAssembly(serviceProvider, localAssemblyName, localResourceClassName);
                string resourcesTypeName = localResourceClassName;
                if (String.IsNullOrEmpty(resourcesTypeName) && !String.IsNullOrEmpty(localAssemblyName))
                {
                    // When only an assembly is given, the first guess is "<assembly>.Resources".
                    resourcesTypeName = localAssemblyName + LocalizationHelpers.NotLocalized(".") + DefaultResourcesClassName;

                    // Not found. Look for the convention <assemblyname>.Resources.<resourcename> next.
                    if (!LocalizationHelpers.IsRequestedResourceClassInList(resourcesAssembly.GetManifestResourceNames(), resourcesTypeName)
                        && localAssemblyName.Equals(resourcesAssembly.GetName().Name))
                    {
                        resourcesTypeName = localAssemblyName + LocalizationHelpers.ResourcesNamespaceFragment + LocalizationHelpers.DefaultLocalizedStringsResource;
                    }

                    // Finally, look through the namespaces of the resource assembly.
                    if (!LocalizationHelpers.IsRequestedResourceClassInList(resourcesAssembly.GetManifestResourceNames(), resourcesTypeName)
                        && localAssemblyName.Equals(resourcesAssembly.GetName().Name))
                    {
                        // Takes the first namespace whose manifest resources hold a default
                        // Resources table; the order of GetTypes decides which one wins.
                        foreach (string namespaceName in resourcesAssembly.GetTypes().Select(t => t.Namespace).Distinct().ToArray())
                        {
                            if (namespaceName != null)
                            {
                                resourcesTypeName = LocalizationHelpers.LocateResourcesClassNameInAssemblyManifestResources(resourcesAssembly, namespaceName, DefaultResourcesClassName, false);
                                if (!string.IsNullOrEmpty(resourcesTypeName))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // In case a partial type or name is given in the assembly
                if (!string.IsNullOrEmpty(resourcesTypeName) && resourcesAssembly != null)
                {
                    // In case a real type or name is given, check it against the resource assembly
                    if (!LocalizationHelpers.IsRequestedResourceClassInList(resourcesAssembly.GetManifestResourceNames(), resourcesTypeName))
                    {
                        // Split the resource name to get the simple name
                        string[] namespaces = resourcesTypeName.Split('.');
                        // For example, "Foo.Bar.Strings" is searched as namespace "Foo.Bar" with
                        // the simple name "Strings".
                        resourcesTypeName = LocalizationHelpers.LocateResourcesClassNameInAssemblyManifestResources(resourcesAssembly, string.Join(".", namespaces.Take(namespaces.Length - 1).ToArray()), namespaces.Last(), true);
                    }

                    //if we were able to find a valid type for the localized strings,
                    //load a resource manager for that type
                    if (!string.IsNullOrEmpty(resourcesTypeName))
                    {
                        retVal = new ResourceManager(resourcesTypeName, resourcesAssembly);
                    }
                }
            }

            if (retVal == null)
            {
                //If we don't find a resource class based on the application information, use the class name of a top-level
                //element to look for a class in our own namespace.
                Type rootType = null;
                // The root object can be null while the tree is still being built, so the parent
                // walk below serves as a backup.
                IRootObjectProvider provider = serviceProvider.GetService(typeof(System.Xaml.IRootObjectProvider)) as System.Xaml.IRootObjectProvider;
                if (provider != null && provider.RootObject != null)
                {
                    rootType = provider.RootObject.GetType();
                }

                if (rootType == null)
                {
                    //if the root object doesn't exist or is not the correct type, walk the parents and use the top most one
                    object targetObject = GetTargetObject(serviceProvider);
                    FrameworkElement element = targetObject as FrameworkElement;
                    while (element != null)
                    {
                        rootType = element.GetType();
                        // Keeps the type of the topmost FrameworkElement reached through Parent,
                        // which stands in for the root type.
                        element = element.Parent as FrameworkElement;
                    }
                    //Note: This could cause problems when localizing within Styles, because parents
                    //aren't set on elements contained in a Style. If this turns out to be a problem
                    //we can add another check to see if the declaring object is a style and pull the class
                    //type from the TargetType of the style.
                }

                if (rootType != null)
                {
                    rootObjectTypeName = rootType.Name;

                    // This rewrites the copied entry in place, so ProvideValue then looks up
                    // "<RootType>_<Key>" with it.
                    if (!String.IsNullOrEmpty(Key) && stringResourceId.Key == _typenameBasedPseudoKey)
                    {
                        stringResourceId.Key = rootType.Name + LocalizationHelpers.NotLocalized("_") + Key;
                    }

                    string typeName = LocalizationHelpers.GetResourcesTypeNameFromType(rootType);

                    if (String.IsNullOrEmpty(typeName))
                    {
                        typeName = LocalizationHelpers.LocateResourcesClassNameInAssemblyManifestResources(rootType.Assembly, rootType.Namespace, null, true);
                    }

                    //if we were able to find a valid type for the localized strings,
                    //load a resource manager for that type
                    if (!string.IsNullOrEmpty(typeName))
                    {
                        retVal = new ResourceManager(typeName, rootType.Assembly);
                    }
                }
            }

            // If we still haven't found a resource class, use the default from the extension
            if (retVal == null)
            {
                // Last resort, so the caller always gets a manager, even if its table holds
                // nothing useful.
                retVal = new ResourceManager(typeof(LocalizerExtension));
            }

            return retVal;
        }

        /// <summary>
        /// Gets the resource assembly by performing the following logic:
        /// 1. If an assembly name is specified, use that name to find the assembly.
        /// 2. If a resource class name is specified, walk the element tree checking if
        ///    the namespace of the element is the same. If so, use the assembly the
        ///    element is specified in as the assembly to search.
        /// 3. If the root element is specified, use the assembly that element is specified
        ///    in as the assembly to search.
        /// 4. Use the LocalizerExtension assembly as the assembly to search
        /// </summary>
        /// <param name="serviceProvider">The service provider for this markup extension</param>
        /// <param name="assemblyName">The name of the assembly to search</param>
        /// <param name="resourcesClassName">The type name of the resource class</param>
        /// <returns>The resource assembly to use to search</returns>
        private static Assembly GetResourcesAssembly(IServiceProvider serviceProvider, string assemblyName, string resourcesClassName)
        {
            Assembly resourcesAssembly = null;
            // Use the assembly name if it is provided
            if (!String.IsNullOrEmpty(assemblyName))
            {
                resourcesAssembly = LocalizationHelpers.LoadAssemblyByName(assemblyName);
            }

            // If the resource class is specified, find the most nested element whose namespace
            // is the same as the resource class
            if (resourcesAssembly == null && !String.IsNullOrEmpty(resourcesClassName))
            {
                object targetObject = GetTargetObject(serviceProvider);
                string[] namespaces = resourcesClassName.Split('.');
                // Tries the longest namespace prefix first, then shorter ones. For "A.B.C.Res" the
                // prefixes tried are "A.B.C", then "A.B", then "A".
                for (int i = 0; resourcesAssembly == null && i < namespaces.Length - 1; i++)
                {
                    object element = targetObject;
                    string elementNamespace = String.Join(".", namespaces, 0, namespaces.Length - i - 1);
                    while (resourcesAssembly == null && element != null)
                    {
                        // Walks from the target element up through its parents and picks the
                        // nearest element whose namespace matches exactly.
                        if (elementNamespace.Equals(element.GetType().Namespace))
                        {
                            resourcesAssembly = element.GetType().Assembly;
                        }
                        if (resourcesAssembly == null)
                        {
                            FrameworkElement targetElement = element as FrameworkElement;
                            element = (targetElement != null) ? targetElement.Parent as FrameworkElement : null;
                        }
                    }
                }
            }

            // Otherwise, use the root element
            if (resourcesAssembly == null)
            {
                IRootObjectProvider provider = serviceProvider.GetService(typeof(System.Xaml.IRootObjectProvider)) as System.Xaml.IRootObjectProvider;
                if (provider != null && provider.RootObject != null)
                {
                    resourcesAssembly = provider.RootObject.GetType().Assembly;
                }
            }

            // Otherwise, use our own assembly
            if (resourcesAssembly == null)
            {
                resourcesAssembly = typeof(LocalizerExtension).Assembly;
            }

            return resourcesAssembly;
        }

        private List<StringResourceId> GetStringResourceIDs()
        {
            List<StringResourceId> stringResourceIDs = new List<StringResourceId>();
            // A chain entry inherits any blank field from the extension's own AssemblyName,
            // ResourcesClassName or Key.
            foreach (StringResourceId existingResourceID in ResourceChain)
            {
                StringResourceId resourceID = new StringResourceId(existingResourceID.AssemblyName, existingResourceID.ResourcesClassName, existingResourceID.Key);
                if (String.IsNullOrWhiteSpace(resourceID.AssemblyName))
                {
                    resourceID.AssemblyName = AssemblyName;
                }
                if (String.IsNullOrWhiteSpace(resourceID.ResourcesClassName))
                {
                    resourceID.ResourcesClassName = ResourcesClassName;
                }
                if (String.IsNullOrWhiteSpace(resourceID.Key))
                {
                    resourceID.Key = Key;
                }
                stringResourceIDs.Add(resourceID);
            }

            StringResourceId extensionResourceID = new StringResourceId(AssemblyName, ResourcesClassName, Key);
            // StringResourceId does not override Equals, so Contains compares references and never
            // matches these new objects. Both entries are therefore always added.
            if (!stringResourceIDs.Contains(extensionResourceID))
            {
                stringResourceIDs.Add(extensionResourceID);
            }

            // The type-name entry always comes last, so a type-based key is tried only after every
            // explicit entry.
            StringResourceId typenameBasedResourceID = new StringResourceId(AssemblyName, ResourcesClassName, _typenameBasedPseudoKey);
            if (!stringResourceIDs.Contains(typenameBasedResourceID))
            {
                stringResourceIDs.Add(typenameBasedResourceID);
            }

            return stringResourceIDs;
        }
    }

    /// <include file="Help.cs.xml" path="doc/member[@name='StringResourceId.T:StringResourceId']/*"/>
    public class StringResourceId
    {
        /// <include file="Help.cs.xml" path="doc/member[@name='StringResourceId.AssemblyName']/*"/>
        public string AssemblyName { get; set; }
        /// <include file="Help.cs.xml" path="doc/member[@name='StringResourceId.ResourcesClassName']/*"/>
        public string ResourcesClassName { get; set; }
        /// <include file="Help.cs.xml" path="doc/member[@name='StringResourceId.Key']/*"/>
        public string Key { get; set; }

        /// <include file="Help.cs.xml" path="doc/member[@name='StringResourceId.#ctor']/*"/>
        public StringResourceId()
        {
        }

        /// <include file="Help.cs.xml" path="doc/member[@name='StringResourceId.#ctor(assemblyName, resourceClassName, resourceKey)']/*"/>
        public StringResourceId(string assemblyName, string resourceClassName, string resourceKey)
        {
            // All three fields may be null; GetStringResourceIDs fills blank ones from the
            // extension.
            AssemblyName = assemblyName;
            ResourcesClassName = resourceClassName;
            Key = resourceKey;
        }
    }
}
