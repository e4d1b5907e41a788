using System.ComponentModel.Composition;
using NationalInstruments.Core;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel.Composition.Primitives;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This class creates the MetadataAttribute.
    /// </summary>
    [MetadataAttribute]
    [StableApi]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class BaseExportMetadataAttribute : Attribute, IMetadataCacheBuilder
    {
        /// <summary>
        /// Gathers the metadata for this attribute. Every property below reads from it.
        /// </summary>
        private readonly MetadataCacheBuilder _builder;

        protected BaseExportMetadataAttribute()
        {
            _builder = new MetadataCacheBuilder();           
        }

        /// <summary>
        /// Gets the Keys of dictionary.
        /// </summary>
        public IEnumerable<string> Keys
        {
            // Keys, Types and SerializedValues are parallel sequences in the order the values were
            // added.
            get { return _builder.Keys; }
        }

        /// <summary>
        /// Gets the Types of dictionary, which is used to deserialize values from the cache when they cannot be deserialized via a default constructor. 
        /// This is a better choice for plug-in extensibility.
        /// </summary>
        public IEnumerable<Type> Types
        {
            get { return _builder.Types; }
        }

        /// <summary>
        /// Gets the SerializedValues of dictionary.
        /// </summary>
        public IEnumerable<string> SerializedValues
        {
            get { return _builder.SerializedValues; }
        }

        /// <summary>
        /// Gets the error messages (if any).
        /// </summary>
        public string MetadataErrorMessages
        {
            get { return _builder.MetadataErrorMessages; }
        }

        /// <summary>
        /// Copies a value into the metadata cache. Eligible types are those that are <see cref="System.IConvertible"/>.
        /// </summary>
        /// <param name="key">Key of the value in the metadata dictionary.</param>
        /// <param name="value">Value you want to stick in the metadata dictionary. The stuff inside of this has to be convertible.</param>
        public void AddMetadataValue<T>(XName key, T value) where T : IConvertible
        {
            // The value is copied into the cache right away; later changes to the source object
            // are not seen.
            _builder.AddMetadataValue(key, value);
        }

        /// <summary>
        /// Copies an array of values into the metadata cache. Eligible types are those that are <see cref="System.IConvertible"/>.
        /// </summary>
        /// <param name="key">Key of the value in the metadata dictionary.</param>
        /// <param name="value">Array value you want to stick in the metadata dictionary. The stuff inside of this has to be convertible.</param>
        public void AddMetadataValue<T>(XName key, T[] value) where T : IConvertible
        {
            _builder.AddMetadataValue(key, value);
        }

        /// <summary>
        /// Adds an error message to the metadata cache.
        /// </summary>
        /// <param name="errorMessage">Error message to add.</param>
        public void AddErrorMessage(string errorMessage)
        {
            _builder.AddErrorMessage(errorMessage);
        }
    }

    /// <summary>
    /// Implementation of <see cref="IBaseExportMetadataAttributeMetadataView"/> for tests.
    /// </summary>
    internal sealed class BaseExportMetadataAttributeMetadataViewImplementation : MetadataViewBase, IBaseExportMetadataAttributeMetadataView
    {
        /// <summary>
        /// Each property is a sequence of sequences, one inner sequence for each attribute
        /// instance, since AllowMultiple is true.
        /// </summary>
        public BaseExportMetadataAttributeMetadataViewImplementation(IDictionary<string, object> metadataValues) : base(metadataValues)
        {
        }

        public IEnumerable<IEnumerable<string>> Keys { get; private set; }

        public IEnumerable<IEnumerable<Type>> Types { get; private set; }

        public IEnumerable<IEnumerable<string>> SerializedValues { get; private set; }

        public IEnumerable<string> MetadataErrorMessages { get; private set; }
    }
}
