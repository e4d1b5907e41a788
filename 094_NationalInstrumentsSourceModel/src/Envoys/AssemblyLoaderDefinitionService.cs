/*
 * Resolves qualified names against the assembly held by an AssemblyLoaderDefinition, using
 * reflection, and registers what it finds in that definition; it also loads a designer resource
 * dictionary from the same assembly on demand. AssociatedItem, set by Attach in the base class, is
 * shared by every member, so Attach must run before any call. TryLoadComponent adds a type with
 * its public instance constructors, or a single method, and reports success by returning the
 * envoy. GetResourceDictionary stores the requested name and then, while nothing is cached, calls
 * InitializeDesignerSupport, which loads the dictionary and adds the assembly to the host's
 * composition.
 */
using System.Windows;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Represents a <see cref="NationalInstruments.SourceModel.Envoys.ProjectService"/> that searches an assembly for
    /// .NET types and inserts them into an <see cref="NationalInstruments.SourceModel.Envoys.AssemblyLoaderDefinition"/>
    /// </summary>
    public class AssemblyLoaderDefinitionService : ProjectService, ILoaderDefinitionService
    {
        /// <summary>
        /// True for a definition of any type, so TryLoadComponent still checks that it is an
        /// AssemblyLoaderDefinition.
        /// </summary>
        private bool IsDefinitionLoaded()
        {
            return AssociatedItem.Definition != null;
        }

        /// <summary>
        /// Stays null until a load succeeds, so each GetResourceDictionary call retries the load
        /// while it is null.
        /// </summary>
        private ResourceDictionary DesignerResources
        {
            get;
            set;
        }

        /// <summary>
        /// Does nothing unless the definition is an AssemblyLoaderDefinition with a loaded assembly
        /// and a non-empty resource name. A malformed resource URI leaves DesignerResources null,
        /// and a rejected composition change is ignored. AddToComposition sits inside the name
        /// check, so an assembly without a resource name is never composed.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadFile", Justification = "Stupid rule")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch any assembly load failure")]
        private void InitializeDesignerSupport()
        {
            var a = AssociatedItem.Definition as AssemblyLoaderDefinition;
            Assembly assembly = null;
            if (a != null)
            {
                assembly = a.Assembly;
            }
            if (assembly != null)
            {
                if (!string.IsNullOrEmpty(a.DesignerResourcesName))
                {
                    try
                    {
                        DesignerResources = ResourceHelpers.LoadDictionary(assembly, a.DesignerResourcesName);
                    }
                    catch (System.UriFormatException)
                    {
                    }
                    try
                    {
                        AssociatedItem.Host.AddToComposition(assembly);
                    }
                    catch (ChangeRejectedException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Gets the name of the resource dictionary used for designing.
        /// </summary>
        /// <param name="name">the resource dictionary name</param>
        /// <returns>a source to the resource dictionary</returns>
        public ResourceDictionary GetResourceDictionary(string name)
        {
            var a = AssociatedItem.Definition as AssemblyLoaderDefinition;
            if (a != null)
            {
                // The name is written before loading, so InitializeDesignerSupport reads the
                // requested name; once a dictionary is cached, a different name is still stored
                // but the cached dictionary is returned.
                if (a.DesignerResourcesName != name)
                {
                    a.DesignerResourcesName = name;
                }
            }

            if (DesignerResources == null)
            {
                InitializeDesignerSupport();
            }
            return DesignerResources;
        }

        /// <summary>
        /// Loads the component in this service's container
        /// </summary>
        /// <param name="target">The target component</param>
        /// <returns>
        /// If the component can be loaded, returns the AssemblyLoaderDefinition
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "null DefinitionReference is returned to the caller")]
        public DefinitionReference TryLoadComponent(QualifiedName target)
        {
            // Null results when there is no definition, it is not an AssemblyLoaderDefinition,
            // there is no project or assembly, or no matching type or method is found.
            if (IsDefinitionLoaded())
            {
                var a = AssociatedItem.Definition as AssemblyLoaderDefinition;
                var isComponentLoaded = false;
                if (a != null && AssociatedItem.Project != null)
                {
                    var assembly = a.Assembly;
                    if (assembly != null)
                    {
                        var type = default(Type);
                        // The whole name is tried first as a type name; a match adds the type and
                        // one entry for each public instance constructor.
                        var typeLookdown = QualifiedName.MakeTypeName(target);
                        if (typeLookdown != null)
                        {
                            type = assembly.GetType(typeLookdown, false);
                        }
                        if (type != null)
                        {
                            var t = BuiltinDataType.FromType(type);
                            a.AddQualifiedObject(t);
                            foreach (var constructorInfo in type.GetConstructors(BindingFlags.Public | BindingFlags.Instance))
                            {
                                var c = BuiltinConstructorInfo.FromConstructorInfo(constructorInfo);
                                a.AddQualifiedObject(c);
                            }
                            isComponentLoaded = true;
                        }
                        else
                        {
                            // Otherwise Branch names the owning type and Leaf names a public
                            // static or instance method on it; reflection throws when several
                            // overloads share that name, and the catch turns that into a null
                            // result.
                            var ownerTypeName = QualifiedName.MakeTypeName(target.Branch);
                            if (!string.IsNullOrEmpty(ownerTypeName))
                            {
                                type = assembly.GetType(ownerTypeName, false);
                            }
                            if (type != null)
                            {
                                try
                                {
                                    var methodInfo = type.GetMethod(target.Leaf, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
                                    if (methodInfo != null)
                                    {
                                        var m = BuiltinMethodInfo.FromMethodInfo(methodInfo);
                                        a.AddQualifiedObject(m);
                                        isComponentLoaded = true;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                if (!isComponentLoaded)
                {
                    return null;
                }
                else
                {
                    // Success returns the envoy itself, which the cast turns into null if it is
                    // not a DefinitionReference.
                    return AssociatedItem as DefinitionReference;
                }
            }

            return null;
        }
    }
}
