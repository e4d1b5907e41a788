using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// An attribute used to decorate definition classes to indicate them to the ModelManager.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [SuppressMessage("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    public class ExportDefinitionAttribute : ExportAttribute
    {
        /// <summary>
        /// Held as a string, not a Type, because attribute arguments must be compile-time
        /// constants.
        /// </summary>
        private readonly string _modelDefinitionType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDefinitionAttribute"/> class.
        /// </summary>
        /// <param name="modelDefinitionType">Type of the model definition.</param>
        public ExportDefinitionAttribute(string modelDefinitionType) : base(typeof(Definition))
        {
            _modelDefinitionType = modelDefinitionType;
        }

        /// <summary>
        /// Return the definition type that is being exported.
        /// </summary>
        public string ModelDefinitionType
        {
            get
            {
                return _modelDefinitionType;
            }
        }
    }
}
