using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.VI.Design;
using NationalInstruments.Conversion.Classic.FileTypes;
using System.Collections.Immutable;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// next gen project for loose files with the unified package builder/conversion algorithm
    /// </summary>
    public static class LooseFilesNextGenProject
    {
        /// <summary>
        /// component name for the target that represents the files loaded into the "Main" component
        /// </summary>
        public const string LooseFilesTargetComponentName = "Main";
    }
}
