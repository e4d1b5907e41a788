/*
 * Imports exactly one loose VI into an existing project. The constructor takes the single loose VI
 * path from the top-level item. AddDependencies loads that file and checks it against the
 * standalone rules. Only on success does it populate the file's dependencies and register its
 * linked qualified names in a fresh map. It then defines a package, a "Main" target and one
 * conversion entry in the session builder. The method returns null on success, or the message that
 * explains why the file was rejected.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Runner
{
    internal class StandaloneFileDependenciesGatherer
    {
        private readonly Project _existingProject;
        private readonly LVPath _pathToImport;
        private readonly LooseVITopLevelConversionItem _topLevelItem;
        private readonly ConversionSessionBuilder _conversionSessionBuilder;

        public StandaloneFileDependenciesGatherer(Project existingProject, LooseVITopLevelConversionItem topLevelConversionItem, ConversionSessionBuilder conversionSessionBuilder)
        {
            _existingProject = existingProject;
            _topLevelItem = topLevelConversionItem;
            // Single throws if the top-level item holds zero loose VIs or more than one.
            _pathToImport = topLevelConversionItem.LooseVIs.Single();
            _conversionSessionBuilder = conversionSessionBuilder;
        }

        public ConversionMessage AddDependencies()
        {
            ClassicFile topLevel;
            ConversionMessage message = LoadSingleFile(out topLevel);
            // A null message means the file loaded and passed every rule. On any other result,
            // nothing is defined in the session builder and the message is handed back.
            if (message == null)
            {
                topLevel.PopulateDependencies();
                // A new map is created on each call, so ambiguities can come only from names
                // registered by this file and its dependencies.
                QualifiedNameMap map = new QualifiedNameMap();
                topLevel.RegisterLinkedQualifiedNames(map);
                CreateConversionEntry(topLevel, map);
            }
            return message;
        }

        private ConversionMessage LoadSingleFile(out ClassicFile loadedFile)
        {
            loadedFile = FileLoader.GetFile(_pathToImport, _conversionSessionBuilder.Host);

            ConversionMessage errorMessage = VerifyFileIsSupported(loadedFile);

            if (errorMessage != null)
            {
                // On rejection the out value is cleared, so a caller never receives a file that
                // failed the checks.
                loadedFile = null;
            }

            return errorMessage;
        }

        /// <summary>
        /// This method is responsible for checking to make sure that the given file is suppported according
        /// to the rules of the standalone VI conversion.
        /// </summary>
        private ConversionMessage VerifyFileIsSupported(ClassicFile classicFile)
        {
            ConversionMessage message = null;
            string name = LVPathHelper.GetFileName(classicFile.Path);
            
            VirtualInstrument vi = classicFile as VirtualInstrument;
            // Files that are not plain VIs are rejected by kind: polymorphic VIs, global VIs, then
            // any other file type.
            if (vi == null)
            {
                if (classicFile is PolyVirtualInstrument)
                {
                    message = ConversionMessageFactory.PolymorphicVINotSupportedAsStandaloneVI(name);
                }
                else if (classicFile is GlobalVirtualInstrument)
                {
                    message = ConversionMessageFactory.GlobalVINotSupportedAsStandaloneVI(name);
                }
                else
                {
                    message = ConversionMessageFactory.NonVIFileTypeNotSupportedAStandaloneVI(name);
                }
            }
            else
            {
                // For VIs, a failed load is checked first, then class, XControl and library
                // membership; the first rule that matches wins. For example, a class-member VI
                // that failed to load reports the load failure.
                if (classicFile.LoadResult != LoadResult.Success)
                {
                    message = classicFile.LoadResult.ToConversionMessage(classicFile);
                }
                else if (vi.IsClassMember())
                {
                    message = ConversionMessageFactory.ClassMemberVINotSupportedAsStandaloneVI(name);
                }
                else if (vi.IsXControlMember())
                {
                    message = ConversionMessageFactory.XControlAbilityVINotSupportedAsStandaloneVI(name);
                }
                else if (vi.IsLibraryMember())
                {
                    message = ConversionMessageFactory.LibraryMemberVINotSupportedAsStandaloneVI(name);
                }
            }
            
            return message;
        }

        private void CreateConversionEntry(ClassicFile classicFile, QualifiedNameMap qualifiedNameMap)
        {
            var packageBuilder = _conversionSessionBuilder.DefineExistingProjectConversionPackage(_existingProject);

            packageBuilder.TopLevelConversionItem = _topLevelItem;
            // The package directory is the existing project's root directory.
            packageBuilder.ProjectDirectory = LVPathHelper.CreateLVPath(_existingProject.RootDirectoryPath);

            var targetBuilder = packageBuilder.DefineProjectTarget(qualifiedNameMap);

            targetBuilder.Name = "Main";

            // The only requested file path is the path being imported.
            targetBuilder.AddRequestedFilePath(_pathToImport);


            var topLevelvi = CreateConversionEntryBuilder(classicFile);

            targetBuilder.AddConversionEntry(topLevelvi);

            // Post-processing runs after the entry has been added to the target, so the entry is
            // included in it.
            TargetDependenciesSet.PostProcessTargetConversionEntryBuilders(targetBuilder);
        }

        private ConversionEntryBuilder CreateConversionEntryBuilder(ClassicFile file)
        {
            ConversionEntryBuilder conversionEntry = _conversionSessionBuilder.DefineConversionEntry(new ConversionEntryIdentifier(file, new VIConversionBehavior()));

            // The output goes next to the project's storage file. If the project is stored at
            // C:\Work\App\App.proj and ConvertedFileName is Main.vix, the path becomes
            // C:\Work\App\Main.vix.
            conversionEntry.ConvertedFilePath = LVPathHelper.Combine(LVPathHelper.GetDirectoryName(LVPathHelper.CreateLVPath(_existingProject.StoragePath)), conversionEntry.ConvertedFileName);
            return conversionEntry;
        }
    }
}
