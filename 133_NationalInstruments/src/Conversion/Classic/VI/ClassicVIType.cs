using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// Class to represent classic virtual instruments and lv classes.
    /// </summary>
    [Export(typeof(ClassicFileType))]
    [Export(typeof(ClassicVIType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ClassicVIType : ConvertibleFileType
    {
        /// <summary>
        /// Templates (.vit) are handled by the same type as ordinary VIs.
        /// </summary>
        private readonly string[] _extensions = new [] { ".vi", ".vit" };
        
        /// <summary>
        /// Gets the list of supported file extensions.
        /// </summary>
        public override IEnumerable<string> SupportedFileExtensions => _extensions;

        /// <summary>
        /// Indicates VI's should not be copied.
        /// They must be compiled as part of a library build or separate build task.
        /// </summary>
        public override bool DoNotCopyFile => true;

        /// <inheritdoc/>
        public override BindingKeyword NextGenModelDefinitionType => NationalInstruments.VI.SourceModel.VirtualInstrument.ModelDefinitionTypeKeyword;

        /// <summary>
        /// Creates a virtual instrument file object.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="path">The path of the file to create.</param>
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            // Every supported extension produces a VirtualInstrument, which decides at
            // conversion-entry time whether its VIType can be converted.
            return new VirtualInstrument(host, path);
        }
    }
}
