using System;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base class for converters whose converted file defines a model (a VI, a type, a palette...).
    /// </summary>
    public abstract class DefinitionGeneratingConverter : ClassicFileConverter
    {
        protected DefinitionGeneratingConverter(ICompositionHost host, ConversionEntry conversionEntry)
            : base(host, conversionEntry)
        {
        }

        /// <summary>
        /// The envoy keyword of the model definition type that the converted file holds.
        /// </summary>
        public abstract BindingKeyword NextGenModelDefinitionType { get; }

        /// <summary>
        /// The component the converted file belongs to, or null for none.
        /// </summary>
        [Obsolete("Specify a file's ComponentElementDescriptor with an override of ConversionEntryConfiguration.ComponentDescriptor.", false)]
        public virtual ComponentElementDescriptor ComponentDescriptor => null;

        /// <summary>
        /// Called once the converted file has been added to the project.
        /// </summary>
        public virtual void OnAddedToProject()
        {
        }

        /// <summary>
        /// Lets the converter adjust the create info of the converted file's envoy; by default it is used as given.
        /// </summary>
        internal virtual EnvoyCreateInfo InitializeEnvoyCreateInfo(EnvoyCreateInfo createInfo) => createInfo;
    }
}
