using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Exported as a shared part, so one instance and one resource dictionary serve every consumer;
    /// registrations made here are seen by all of them.
    /// </summary>
    [ExportProvidePresentationResources(
        "NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [Export(typeof(IProvidePresentationResources))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TypePresentationProvider : IProvidePresentationResources
    {
        /// <summary>
        /// get GUID for Type Presentation Provider
        /// </summary>
        public Guid ResourcesId
        {
            get { return _resourceId; }
        }

        /// <summary>
        /// get the resource dictionary
        /// </summary>
        /// <returns>dictionary containing resources</returns>
        public ResourceDictionary GetResources()
        {
            return _resources;
        }

        /// <summary>
        /// Gets the application resources
        /// </summary>
        public ResourceDictionary GetApplicationResources()
        {
            return null;
        }

        /// <summary>
        /// Adds the given type asset provider in the provider's resources dict.
        /// </summary>
        /// <param name="type">Must be a Type Definition.</param>
        /// <param name="typeAssetProvider">The type asset provider.</param>
        /// <param name="oldType">The old type.</param>
        public void RegisterTypeAssetForTypeDefinition(ValriTor type, ITypeAssetProvider typeAssetProvider, ValriTor oldType)
        {
            // Classes are accepted along with typedefs, so the message understates what passes
            // this check.
            if (!type.IsTypedef() && !type.IsClass())
            {
                throw new ArgumentException("Type must be a Type Definition", "type");
            }

            // The check and the write are made under one lock so another thread cannot register or
            // unregister between removing the old key and adding the new one.
            lock (_resourcesModifyLockObject)
            {
                // When a type is renamed or replaced, its old entry is dropped so the dictionary
                // never keeps two providers for one definition; when the type is unchanged the
                // entry is simply overwritten.
                if (type != oldType)
                {
                    UnregisterTypeAsset(oldType);
                }

                _resources[type] = typeAssetProvider;
            }
        }

        /// <summary>
        /// Unregister the type asset
        /// </summary>
        /// <param name="type">The type to remove</param>
        public void UnregisterTypeAsset(ValriTor type)
        {
            lock (_resourcesModifyLockObject)
            {
                // An unset type is never used as a key; removing a type that was never registered
                // does nothing.
                if (!type.IsUnset() && _resources.Contains(type))
                {
                    _resources.Remove(type);
                }
            }
        }

        private readonly object _resourcesModifyLockObject = new object();
        private readonly ResourceDictionary _resources = new ResourceDictionary();
        /// <summary>
        /// Fixed identifier for this provider's resources, so it must stay stable across runs.
        /// </summary>
        private static readonly Guid _resourceId = new Guid("{FA1A1A58-5872-4158-821B-D7C21259BDE9}");
    }
}
