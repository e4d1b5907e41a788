using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Compiler;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir.Component;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
	/// <summary>
	/// An abstract class that provides support for PE files.
	/// </summary>
	public abstract class PEFileBuilder : NativeFileBuilder
	{
        /// <summary>
        /// These resource names are looked up by name at run time, so changing them breaks the
        /// built program's lookup.
        /// </summary>
        internal const string DescriptionMapIdentifier = "DESCMAP";
        internal const string TerminalDescriptionMapIdentifier = "TRMDESCMAP";
	    internal const string ContextHelpImageMapIdentifier = "CTXIMGMAP";

        /// <summary>
        /// Version and executable data both use id 1 but sit under different resource types
        /// (RT_VERSION and RT_RCDATA), so they do not clash.
        /// </summary>
        static readonly IntPtr _versionDataResourceIdentifier = (System.IntPtr) 1;
		static readonly IntPtr _executableDataResourceIdentifier = (System.IntPtr) 1;
		static readonly string _panelMapIdentifier = "PANELMAP";
		static readonly string _panelDataPrefix = "PANEL";


		/// <summary>
		/// A resource editor used to write resources to the executable.
		/// </summary>
		internal ResourceEditor ResourceEditor { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PEFileBuilder"/> class using the specified build information.
		/// </summary>
		protected PEFileBuilder(
			NationalInstruments.Dfir.DfirRoot targetDfir,
			NationalInstruments.MocCommon.Components.Compiler.ComponentBuildResult componentBuildResult,
			IExecutableDataBuilder leifBuilder,
			LeifConfiguration leifConfiguration)
			: base(targetDfir, componentBuildResult, leifBuilder, leifConfiguration)
		{
		}

		/// <summary>
		/// Adds the executable data to the file.
		/// </summary>
		/// <param name="executableData">The executable data.</param>
		/// <param name="applicationFilePath">The temp application executable file path.</param>
		protected override void AddExecutableData(byte[] executableData, string applicationFilePath)
		{
			// Get Version Data
			var versionInformationBytes = (new FileVersionInformationFlattener(BuildableComponentRoot.FileVersionInformation, FileVersionInformationFlattener.FileType.VFT_APP, LanguageCodes.CurrentUiCultureLanguageIdentifier)).FlattenVsVersionInfo();
			// Checked before any resource is written, so a failed flatten stops the build before
			// the file is half updated.
			Verifier.VerifyValueIsNotNull(versionInformationBytes, "versionData");

			// Add executable data into the built exe
			ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_RCDATA, _executableDataResourceIdentifier, LanguageCodes.NeutralLanguageIdentifier, executableData);
			// The version block uses the current UI culture language, while the executable data is
			// language neutral.
			ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_VERSION, _versionDataResourceIdentifier, LanguageCodes.CurrentUiCultureLanguageIdentifier, versionInformationBytes);
		}

		/// <summary>
		/// Adds the front panel data into the PE file.
		/// </summary>
		/// <param name="applicationFilePath">The temp application file path.</param>
		protected override void AddFrontPanelData(string applicationFilePath)
		{
			// Create the String/Stream Dictionary that holds the name of the VIs mapped to the assicated stream for the
			// front panel XML of that VI.

			var panelNumber = 0;
			// Maps runtime name to resource name; Add throws on a duplicate runtime name, so each
			// VI may contribute only one panel.
			var panelInfosUtilized = new Dictionary<string, string>();
			foreach(var panelInfo in ExtractFrontPanels(ComponentBuildResult))
			{
				// Panels are numbered in enumeration order, for example PANEL0, PANEL1, PANEL2;
				// the map written below is the only link from a runtime name to its number.
				var resourceName = _panelDataPrefix + panelNumber;
				panelInfosUtilized.Add(panelInfo.RuntimeIdentity, resourceName);

				ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_RCDATA, resourceName, LanguageCodes.NeutralLanguageIdentifier,
					Encoding.UTF8.GetBytes(panelInfo.FrontPanelXml));

				panelNumber++;
			}

			// Add Panel Map RC Data resource. Used to map from run-time name to resource name. 
			ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_RCDATA, _panelMapIdentifier, LanguageCodes.NeutralLanguageIdentifier, WriteToByteArray(panelInfosUtilized));
		} 

        /// <summary>
        /// Adds the target specific data into the new PE file.
        /// 
        /// Subclasses of this builder can overload this operation to add target specific data into the executable.
        /// </summary>
        protected override void AddTargetSpecificData()
        {
            // Help resources are added before the base class data; each map is written only when
            // it has entries.
            AddContextHelpImageAndDescriptionsResources();

			base.AddTargetSpecificData();

        }

        /// <summary>
        /// Starts the build operation
        /// </summary>
        /// <param name="applicationFilePath">The application file path.</param>
        protected override void StartBuild(string applicationFilePath)
		{
			// Create the ResourceEditor that we will use to build the PE file.
			ResourceEditor = new ResourceEditor(applicationFilePath, false);
		}

		/// <summary>
		/// Commits the changes and closes any resource handles associated with the modifying of the binary.
		/// </summary>
		protected override void Commit()
		{
			// ResourceEditor is cleared after commit, so every UpdateResource call has to happen
			// between StartBuild and Commit.
			ResourceEditor.Commit();
			ResourceEditor = null;
		}

		/// <summary>
		/// Nested layout: int32 count, then for each entry an int32 key length, the UTF-8 key, an
		/// int32 length and the inner map serialized by the overload below.
		/// </summary>
		private byte[] WriteToByteArray(Dictionary<string, IDictionary<string, string>> dictionary)
		{
			using(var memoryStream = new MemoryStream())
			{
				using(var writer = new BinaryWriter(memoryStream))
				{
					writer.Write(dictionary.Count);
					foreach(var entry in dictionary)
					{
						var dictionaryStringKey = Encoding.UTF8.GetBytes(entry.Key);
						writer.Write(dictionaryStringKey.Length);
						writer.Write(dictionaryStringKey);

						var dictionaryValue = WriteToByteArray(entry.Value);
						writer.Write(dictionaryValue.Length);
						writer.Write(dictionaryValue);

						writer.Flush();
					}

					return memoryStream.ToArray();
				}
			}
		}
        
        /// <summary>
        /// Layout: int32 count, then for each entry an int32 byte length and UTF-8 bytes, key first
        /// and value second. For example {"a":"bc"} becomes 1, 1,'a', 2,'b','c'.
        /// </summary>
        private byte[] WriteToByteArray(IDictionary<string, string> dictionary)
		{
			using (var memoryStream = new MemoryStream())
			{
				using (var writer = new BinaryWriter(memoryStream))
				{
					writer.Write(dictionary.Count);
					foreach (var entry in dictionary)
					{
						var dictionaryStringKey = Encoding.UTF8.GetBytes(entry.Key);
						writer.Write(dictionaryStringKey.Length);
						writer.Write(dictionaryStringKey);

					    // A null value is written as length 0, so a reader cannot tell null apart
					    // from an empty string.
					    var dictionaryStringValue = entry.Value ?? string.Empty;
					    var dictionaryValue = Encoding.UTF8.GetBytes(dictionaryStringValue);
						writer.Write(dictionaryValue.Length);
						writer.Write(dictionaryValue);

						writer.Flush();
					}

					return memoryStream.ToArray();
				}
			}
		}

		private IEnumerable<NativeRuntimePanelInfo> ExtractFrontPanels(ComponentBuildResult componentBuildResult)
		{
			foreach(var compileInformation in componentBuildResult.CompileInformation.Values)
			{
				// Only native VI packages carry a front panel; packages of other kinds are
				// skipped.
				var nvBuiltPackage = compileInformation.BuiltPackage as NativeVIBuiltPackage;
				if(nvBuiltPackage != null)
				{
					var compileSpecification = (CompileSpecification)compileInformation.BuiltPackage.RuntimeEntityIdentity;
					yield return new NativeRuntimePanelInfo(compileSpecification.RuntimeName, nvBuiltPackage.FrontPanel, nvBuiltPackage.DataItemNameToIndexMaps, nvBuiltPackage.DataItemStorageArray);
				}
			}
		}

        private void AddContextHelpImageAndDescriptionsResources()
        {
            Dictionary<string, string> descriptions = ExtractMemberDescriptions(ComponentBuildResult);
            if (descriptions.Any())
            {
                ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_RCDATA, DescriptionMapIdentifier,
                    LanguageCodes.NeutralLanguageIdentifier, WriteToByteArray(descriptions));
            }
            var terminalDescriptions = ExtractTerminalDescriptions(ComponentBuildResult);
            if (terminalDescriptions.Any())
            {
                ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_RCDATA, TerminalDescriptionMapIdentifier,
                    LanguageCodes.NeutralLanguageIdentifier, WriteToByteArray(terminalDescriptions));
            }
          
            Dictionary<string, string> contextHelpImages = ExtractMemberContextHelpImages(ComponentBuildResult);
            if (contextHelpImages.Any())
            {
                ResourceEditor.UpdateResource(ResourceEditor.ResourceType.RT_RCDATA, ContextHelpImageMapIdentifier,
                    LanguageCodes.NeutralLanguageIdentifier, WriteToByteArray(contextHelpImages));
            }
        }

        private Dictionary<string, IDictionary<string, string>> ExtractTerminalDescriptions(ComponentBuildResult componentBuildResult)
        {
            var terminalDescriptions = new Dictionary<string, IDictionary<string, string>>();
            var targetName = BuildableComponentRoot.DfirRoot.BuildSpec.TargetName;
            foreach (var item in componentBuildResult.MemberMetadata)
            {
                var memberMetadata = item.Value;
                var definitionName = item.Key;
                IDictionary<string,string>  terminalDescription;
                if (ContextHelpMetadataUtilities.TryGetTerminalDescriptions(memberMetadata, out terminalDescription))
                {
                    // A successful lookup with a null map still gets an empty entry, so the
                    // member's name stays in the terminal map.
                    terminalDescription = terminalDescription ?? new Dictionary<string, string>();
                    // Keys are encoded runtime names for this target, which makes them the same
                    // kind of key as the panel map.
                    terminalDescriptions[definitionName.ConvertToEncodedRuntimeName(targetName)] = terminalDescription;
                }
            }
            return terminalDescriptions;
        }

	    private Dictionary<string, string> ExtractMemberDescriptions(ComponentBuildResult componentBuildResult)
	    {
            var descriptions = new Dictionary<string, string>();
            var targetName = BuildableComponentRoot.DfirRoot.BuildSpec.TargetName;
            foreach (var item in componentBuildResult.MemberMetadata)
            {
                var memberMetadata = item.Value;
                var definitionName = item.Key;
                string description;
                if (ContextHelpMetadataUtilities.TryGetDescription(memberMetadata, out description))
                {
                    descriptions[definitionName.ConvertToEncodedRuntimeName(targetName)] = description;
                }
            }
            return descriptions;
        }

        private Dictionary<string, string> ExtractMemberContextHelpImages(ComponentBuildResult componentBuildResult)
        {
            var contextHelpImageDict = new Dictionary<string, string>();
            var targetName = BuildableComponentRoot.DfirRoot.BuildSpec.TargetName;
            foreach (var item in componentBuildResult.MemberMetadata)
            {
                var memberMetadata = item.Value;
                var definitionName = item.Key;
                NationalInstruments.Core.PlatformImage contextHelpImage;
                if (ContextHelpMetadataUtilities.TryGetContextHelpImage(memberMetadata, out contextHelpImage))
                {
                    var stringRepresentation = contextHelpImage.WriteToString();
                    contextHelpImageDict[definitionName.ConvertToEncodedRuntimeName(targetName)] = stringRepresentation;
                }
            }
            return contextHelpImageDict;
        }

        /// <summary>
        /// Copies the file dependencies of the ports into the route folder
        /// </summary>
        protected override IEnumerable<string> CopyExternalFilesThatMembersDependOn(string componentOutputDirectory)
        {
            var entitiesWithExternalFiles = ComponentBuildResult.GetMemberBuiltPackagesOfType<IDependsOnExternalFiles>();
            var allExternalFileInformation = new Dictionary<string, ExternalFileDependencyInfo>();
            var relativeFilePathsThatWereCopied = new List<string>();
            var fileBuilderErrors = new List<FileBuilderError>();

            foreach (var builtPackageThatDependsOnSomeFile in entitiesWithExternalFiles)
            {
                // Starts empty so that a failed copy records no file information but the loop can
                // still go on to the next package.
                IEnumerable<ExternalFileDependencyInfo> fileInfos = Enumerable.Empty<ExternalFileDependencyInfo>();

                // Copy all the files.
                try
                {
                    // If this is a Source Library member then we need to copy that file into it's owning components directory
                    // rather than the copying everythin into the Application or Shared Library Component.
                    var outputDirectory = GetSourceLibraryComponentOutputDirectory(builtPackageThatDependsOnSomeFile, componentOutputDirectory);
                    fileInfos = builtPackageThatDependsOnSomeFile.CopyFiles(outputDirectory);
                }
                catch (NationalInstruments.Compiler.CompileException)
                {
                    // Store off the error so that we can report it at the end.  This will give the
                    // most user-friendly experience.
                    var error = TranslateExceptionFromFailedCopyOperation(builtPackageThatDependsOnSomeFile);
                    // Errors are collected rather than thrown at once, so one build reports every
                    // failure together.
                    fileBuilderErrors.Add(error);
                }

                // Record the file information from this package.
                foreach (var fileInfo in fileInfos)
                {
                    var relativePath = fileInfo.RelativePathToCopyTo;
                    // Relative paths share one output tree, so two packages targeting the same
                    // path must point at the same source file.
                    if (allExternalFileInformation.ContainsKey(relativePath))
                    {
                        // Two different built packages contribute external files.  They might be the same
                        // files, which is fine, but it's an error if they are different.
                        if (!fileInfo.SourcePathsMatch(allExternalFileInformation[relativePath]))
                        {
                            var error =
                                new FileBuilderError(ComponentModelOfComputationUserMessage.ComponentContainsMembersWithExternalFileDependencyCollision, relativePath);
                            fileBuilderErrors.Add(error);
                        }
                    }
                    else
                    {
                        allExternalFileInformation.Add(relativePath, fileInfo);
                    }

                    // A path may be added more than once here, so the returned list can hold
                    // duplicates.
                    if (fileInfo.WasFileCopiedOrCreated)
                    {
                        // There may or may not be duplicate information of this type in the returned enumerable.
                        relativeFilePathsThatWereCopied.Add(relativePath);
                    }
                }
            }

            // Throwing only after every package has been tried gives the complete error list in
            // one report.
            if (fileBuilderErrors.Any())
            {
                // Throw an exception with all accumulated errors.
                throw new FileBuilderException("Unable to build component.", fileBuilderErrors);
            }
            return relativeFilePathsThatWereCopied;
        }

        private string GetSourceLibraryComponentOutputDirectory(IDependsOnExternalFiles builtPackageThatDependOnExternalFiles, string owningComponentOutputDirectory)
        {
            // Shared library packages always belong to the component being built and go to its
            // output directory.
            if (builtPackageThatDependOnExternalFiles is SharedLibraryBuiltPackage)
            {
                // If this is a shared library then it is part of the Application or Shared Library component, so the owningComponentOutputDirectory was correct.
                return owningComponentOutputDirectory;
            }

            // This is not a Shared Library so it may be a member of a Source Library, we can check if it's part of the
            // SourceLibraryMemberToComponentMap. If it is part of a Source Library then we need to use the directory from the
            // Source Library's BuildResult for the temporary build folder.
            var runtimeEntityIdentity = builtPackageThatDependOnExternalFiles.RuntimeEntityIdentity;
            // Members not mapped to a source library also fall back to the owning component's
            // directory.
            if (!ComponentBuildResult.SourceLibraryMemberToComponentMap.ContainsKey(runtimeEntityIdentity))
            {
                return owningComponentOutputDirectory;
            }

            // A source library member's files go into that library's temporary build folder.
            return ComponentTargetCompileFileHelpers.GetOutputPathsForComponentBuild(ComponentBuildResult.SourceLibraryMemberToComponentMap[runtimeEntityIdentity], null, true).TemporaryBuildFolderPath;
        }

        /// <summary>
        /// Creates a user-friendly error from the exceptions generated by a failed components file copy operation.
        /// </summary>
        private FileBuilderError TranslateExceptionFromFailedCopyOperation(IDependsOnExternalFiles offendingBuiltPackage)
        {
            // If the builtPackage is a SharedLibraryBuiltPackage and it's ShouldLibraryBeCopiedOnDeploy property
            // is true but the file doesn't exist at the specified path, then we will display a specific error
            // and use the library's name in the error string, that is stored with the LibraryPathOrName variable.
            var builtSharedLibraryPackage = offendingBuiltPackage as SharedLibraryBuiltPackage;
            // The specific missing-file message applies only when the library was meant to be
            // copied on deploy and its path is not there; any other failure gets the generic
            // back-end error.
            if (builtSharedLibraryPackage != null && builtSharedLibraryPackage.ShouldLibraryBeCopiedOnDeploy
                && !LongPathFile.Exists(builtSharedLibraryPackage.LibraryPathOrName))
            {
                return new FileBuilderError(ComponentModelOfComputationUserMessage.ComponentContainsMemberWithMissingExternalFileDependency,
                    builtSharedLibraryPackage.LibraryPathOrName);
            }
            
            return new FileBuilderError(GeneralBackEndCompileUserMessage.BackEndCompileException);
        }
    }
}
