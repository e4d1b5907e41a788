using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Shell.Infrastructure;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.VI.Design;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Factories;
using NationalInstruments.FrontPanel.Adapters;
using NationalInstruments.Shared.Build;
using NationalInstruments.Build;
using System.Collections.Immutable;
using NationalInstruments.ProjectExplorer.Items;
using VIControl = NationalInstruments.Conversion.Classic.Types.VIControl;
using NationalInstruments.ProjectExplorer.ViewModel;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.LLB;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.FileTypes.LibraryTemplates;
using NationalInstruments.Conversion.Classic.FileTypes.WizardTemplates;
using NationalInstruments.Conversion.Classic.FileTypes.MenuPaths;
using NationalInstruments.Conversion.Classic.FileTypes.MiscHeader;
using NationalInstruments.Conversion.Classic.FileTypes.Module;
using NationalInstruments.Conversion.Classic.FileTypes.Control;
using NationalInstruments.Conversion.Classic.FileTypes.Project;
using NationalInstruments.Conversion.Classic.FileTypes.Skin;
using NationalInstruments.Conversion.Classic.RunTimeValues;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer.Persistence;
using NationalInstruments.ProjectExplorer.Items.SourceModel;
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
