using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu
{
    /// <summary>
    /// Class for performing dependency discovery and conversion on run-time menu files
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ClassicFileType))]
    [Export(typeof(ClassicRuntimeMenuType))]
    public class ClassicRuntimeMenuType : ConvertibleFileType
    {
        /// <summary>
        /// Gets the file extensions, including the dot prefix, for the Classic file type
        /// </summary>
        public override IEnumerable<string> SupportedFileExtensions
        {
            // Only this lower-case extension, with its dot, is claimed for run-time menu files.
            get { return ".rtm".ToEnumerable(); }
        }

        /// <summary>
        /// Gets a value indicating whether Classic files of this type should not be copied.
        /// </summary>
        public override bool DoNotCopyFile
        {
            // Run-time menu files are converted into a menu definition, not copied over unchanged.
            get { return true; }
        }

        /// <summary>
        /// Gets the binding keyword indicating the Classic File type is a type of runtime menu
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType
        {
            // Must stay the same keyword as RuntimeMenuFileConverter.NextGenModelDefinitionType,
            // so the generated definition matches this file type.
            get { return MenuDefinition.ModelDefinitionTypeEnvoyKeyword; }
        }

        /// <summary>
        /// Creates a ClassicRuntimeMenu instance from a given file path and host.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="path">The file path.</param>
        /// <returns>Returns a new ClassicRuntimeMenu instance.</returns>
        public override ClassicFile CreateFile(ICompositionHost host, LVPath path)
        {
            // Only creates the object; nothing is read until the file is loaded.
            return new ClassicRuntimeMenu(host, path);
        }
    }
}
