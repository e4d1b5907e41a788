using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB
{
    /// <summary>
    /// Implementation of <see cref="ClassicFileType"/> that describes
    /// LLB files.
    /// </summary>
    [Export(typeof(ClassicFileType))]
    [Export(typeof(ClassicLLBType))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ClassicLLBType : LoadableSupportingType
    {
        /// <summary>
        /// The extension for LLB files.
        /// </summary>
        public static readonly string LLBExtension = ".llb";

        /// <summary>
        /// Gets the supported file extensions.
        /// </summary>
        public override IEnumerable<string> SupportedFileExtensions
        {
            get
            {
                return LLBExtension.ToEnumerable();
            }
        }
        /// <summary>
        /// Gets a value indicating whether this class can contain other files.
        /// </summary>
        public override bool IsContainer
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Creates the file.
        /// </summary>
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            return new Archive(host, path);
        }
    }
}
