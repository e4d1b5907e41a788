using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.DataTypes;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// This class maintains state about the typedefs that have been created. We don't want to accidentally create a duplicate
    /// typedef.
    /// </summary>
    [Export(typeof(TypeDefinitionCreationCache))]
    [Export(typeof(IResetState))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TypeDefinitionCreationCache : IResetState
    {
        /// <summary>
        /// Each type maps to exactly one name and path pair; adding it again replaces the earlier
        /// entry.
        /// </summary>
        private readonly Dictionary<ValriTor, KeyValuePair<QualifiedName, LVPath>> _createdTypeDefinitions;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public TypeDefinitionCreationCache()
        {
            // The cache is a shared export and is emptied through IResetState, so its entries last
            // until the next state reset.
            _createdTypeDefinitions = new Dictionary<ValriTor, KeyValuePair<QualifiedName, LVPath>>();
        }

        /// <summary>
        /// Checks to see if a typedef has been created with a specific ValriTor.
        /// </summary>
        public bool ContainsTypedef(ValriTor typedefType)
        {
            // Callers check this before GetName or GetPath, which throw KeyNotFoundException for
            // an unknown type.
            return _createdTypeDefinitions.ContainsKey(typedefType);
        }

        /// <summary>
        /// Adds a typedef to the dependencies.
        /// </summary>
        /// <param name="typedefType">The Type.</param>
        /// <param name="name">The name.</param>
        /// <param name="path">The path.</param>
        public void AddTypedefDependency(ValriTor typedefType, QualifiedName name, LVPath path)
        {
            var typedef = new KeyValuePair<QualifiedName, LVPath>(name, path);
            // The indexer is used, not Add, so registering the same type again overwrites it
            // instead of throwing.
            _createdTypeDefinitions[typedefType] = typedef;
        }

        /// <summary>
        /// Gets the name for a typedefType.
        /// </summary>
        /// <param name="typedefType">The type.</param>
        /// <returns>The name.</returns>
        public QualifiedName GetName(ValriTor typedefType)
        {
            return _createdTypeDefinitions[typedefType].Key;
        }

        /// <summary>
        /// Gets the path for a typedefType.
        /// </summary>
        /// <param name="typedefType">The type.</param>
        /// <returns>The path.</returns>
        public LVPath GetPath(ValriTor typedefType)
        {
            return _createdTypeDefinitions[typedefType].Value;
        }

        /// <summary>
        /// It is implemented explicitly, so it is reached only through the IResetState interface.
        /// </summary>
        void IResetState.ResetState()
        {
            _createdTypeDefinitions.Clear();
        }
    }
}
