using System;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The root element of a model: the definition of a source file or of an embedded definition.
    /// </summary>
    public abstract class Definition : Content
    {
        /// <summary>
        /// Gets the model definition type the definition is registered under (its factory's keyword).
        /// </summary>
        public virtual BindingKeyword ModelDefinitionType => BindingKeyword.Empty;

        /// <summary>
        /// Called before the storage of the definition changes (its file is moved or saved elsewhere); the definition
        /// takes what it still needs from the old storage and then reports completion.
        /// </summary>
        /// <param name="operationComplete">Called when done, with the error or null.</param>
        /// <summary>
        /// Gets the envoy that stands for this definition, or null.
        /// </summary>
        public Envoy ReferencingEnvoy => ElementServices?.ReferencingEnvoy;

        /// <summary>
        /// Gets the scope in which the definition's dependencies are looked up.
        /// </summary>
        public IQualifiedScope ParentScope => ElementServices?.Scope;

        internal virtual void StorageChanging(Action<Exception> operationComplete)
        {
            operationComplete?.Invoke(null);
        }
    }
}
