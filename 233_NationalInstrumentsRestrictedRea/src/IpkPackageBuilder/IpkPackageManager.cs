using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// File data associated with the IPK build definition.
    /// </summary>
    public class ArchiveDataMember
    {
        private string _filePath;
        private string _targetDestinationDirectory;

        /// <summary>
        /// File source path on build machine, must be specified, either absolute or relative to outputDirectory.
        /// </summary>
        public string FilePath
        {
            get
            {
                return _filePath;
            }

            set
            {
                // A null or empty path is rejected. The constructor skips this check.
                Verifier.VerifyArgumentIsNotNullOrEmpty(value, "value");
                _filePath = value;
            }
        }

        /// <summary>
        /// Target folder relative path to copy the specified file to. Use the posix style path separator '/'.
        /// </summary>
        public string TargetDestinationDirectory
        {
            get
            {
                return _targetDestinationDirectory;
            }

            // Null is rejected, and any other value is normalized. "/a//b/" becomes "a\b\" on
            // Windows, and "" or "/" become "".
            set
            {
                Verifier.VerifyArgumentIsNotNull(value, "value");
                _targetDestinationDirectory = ConvertPosixPathToRelativeLocalPath(value);
            }
        }

        /// <summary>
        /// File target owner, if not specified, the owner is determined by file archive process.
        /// </summary>
        public string FileOwner { get; set; }

        /// <summary>
        /// File target group, if not specified, the group is determined by file archive process.
        /// </summary>
        public string FileGroup { get; set; }

        /// <summary>
        /// File target permissions, if not specified, the permissions is determined by file archive process.
        /// </summary>
        public string FilePermissions { get; set; }

        /// <summary>
        /// Initializes a new instance of the ArchiveDataMember class with the specified file path, target folder path and
        /// permissions.
        /// </summary>
        public ArchiveDataMember(string filePath, string targetDestinationDirectory, string fileOwner, string fileGroup, string filePermissions)
        {
            // Do not verify the existence of the file because the file path will not be verified
            // until the IpkPackageBuilder class.
            this._filePath = filePath;
            // The destination is stored as given, without the setter's null check or
            // normalization. A rooted path such as "/etc/init.d" therefore stays rooted, and ""
            // stays empty.
            this._targetDestinationDirectory = targetDestinationDirectory;
            this.FileOwner = fileOwner;
            this.FileGroup = fileGroup;
            this.FilePermissions = filePermissions;
        }

        /// <summary>
        /// The unix path not support "a/b/", so need convert it to local path.
        /// </summary>
        private string ConvertPosixPathToRelativeLocalPath(string unixPath)
        {
            // Both '/' and '\' split segments, and empty segments are dropped. The result is
            // relative and ends with the local separator unless no segment remains.
            var separator = new[] { '/', '\\' };
            var ToStringSegments = unixPath.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
            var temp = new System.Text.StringBuilder();
            foreach (var segment in ToStringSegments)
            {
                temp.Append(segment).Append(LongPath.DirectorySeparatorChar);
            }

            return temp.ToString();
        }
    }

    /// <summary>
    /// Exception class that provides info about errors raised by libarchive wrapper.
    /// </summary>
    [Serializable]
    public class LibArchiveErrorException : Exception
    {
        /// <summary>
        /// Create and Raise a LibArchiveErrorException exception from the provided archive
        /// </summary>
        public static void CreateAndThrowException(IntPtr archive)
        {
            // This method always throws and never returns normally.
            throw CreateExceptionFromArchive(archive);
        }

        /// <summary>
        /// Raise a LibArchiveErrorException exception from the provided archive (ReportErrorInternal with 1066310463 directive)
        /// </summary>
        public static void ReportErrorInternal(IntPtr archive)
        {
            // Unlike CreateAndThrowException, this method logs the error instead of throwing it.
            Log.ReportErrorInternal(1066310463u, CreateExceptionFromArchive(archive));
        }

        /// <summary>
        /// Create a LibArchiveErrorException exception from the provided archive
        /// </summary>
        private static LibArchiveErrorException CreateExceptionFromArchive(IntPtr archive)
        {
            // The message is libarchive's last error string for this handle, read as ANSI. A null
            // pointer yields a null string, and the exception then shows the default Exception
            // message.
            return new LibArchiveErrorException(Marshal.PtrToStringAnsi(NativeMethods.ArchiveErrorString(archive)));
        }

        /// <summary> Initializes a new instance of the LibArchiveErrorException class.</summary>
        public LibArchiveErrorException() : this("libarchive error")
        {
        }

        /// <summary> Initializes a new instance of the LibArchiveErrorException class.</summary>
        public LibArchiveErrorException(string message) : base(message)
        {
        }

        /// <summary> Initializes a new instance of the LibArchiveErrorException class.</summary>
        public LibArchiveErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the LibArchiveErrorException class with serialization info and context.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination. </param>
        protected LibArchiveErrorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Manager class that builds ipk package.
    /// </summary>
    public static class IpkPackageManager
    {
        /// <summary>
        /// The ipk file extension
        /// </summary>
        public static readonly string IpkFileExtension = LocalizationHelpers.NotLocalized(".ipk");

        /// <summary>
        /// The temporary archiving file folder name for Package Builder.
        /// </summary>
        private static readonly string PackageBuilderTempFolder = LocalizationHelpers.NotLocalized("RealTime.IpkPackageBuilder");

        /// <summary>
        /// The Control File Name
        /// </summary>
        private static readonly string ControlFileName = LocalizationHelpers.NotLocalized("control");

        /// <summary>
        /// The Debian Binary File Name
        /// </summary>
        private static readonly string DebianBinaryFileName = LocalizationHelpers.NotLocalized("debian-binary");

        /// <summary>
        /// The Debian Binary File Contents
        /// </summary>
        private static readonly string DebianBinaryFileContents = LocalizationHelpers.NotLocalized("2.0");

        /// <summary>
        /// The Control Tar Gz File Name
        /// </summary>
        private static readonly string ControlTarGzFileName = LocalizationHelpers.NotLocalized("control.tar.gz");

        /// <summary>
        /// The Data Tar Gz File Name
        /// </summary>
        private static readonly string DataTarGzFileName = LocalizationHelpers.NotLocalized("data.tar.gz");

        /// <summary>
        /// Build ipk package from specified build type to previously created output directory, it returns the absolute path of built package.
        /// </summary>
        /// <param name="outputDirectory">The absolute package output directory path, will check permission.</param>
        /// <param name="controlFileDescription">Ipk content information.</param>
        /// <param name="archiveDataMembers">Files to be added to ipk.</param>
        /// <param name="controlScriptFiles">Files that handles install/upgrade/removal.</param>
        /// <returns>The built ipk file path.</returns>
        public static string BuildIpkPackageUnderDirectory(string outputDirectory, IIpkPackageControlFileDescription controlFileDescription, IEnumerable<ArchiveDataMember> archiveDataMembers, IEnumerable<ControlScriptFilesDefinition> controlScriptFiles)
        {
            if (!LongPathDirectory.Exists(outputDirectory))
            {
                Log.ReportError(3868347914u, "The ipk output directory: {0} does not exist", new object[]
                {
                    outputDirectory
                });
            }

            // A package "myapp", version "1.0.0" and architecture parts joined with '-' give
            // "myapp_1.0.0_<arch>.ipk" in the output directory.
            string architecture = string.Join("-", controlFileDescription.Architecture);
            string packageFileName = string.Join("_", new object[]
            {
                controlFileDescription.Package,
                controlFileDescription.Version,
                architecture
            });
            string ipkFilePath = LongPath.Combine(outputDirectory, packageFileName + IpkPackageManager.IpkFileExtension);
            IpkPackageManager.BuildIpkPackage(ipkFilePath, controlFileDescription, archiveDataMembers, controlScriptFiles);
            return ipkFilePath;
        }

        /// <summary>
        /// This method takes in path to folder with data to archive and path to control files and creates Ipk package.
        /// The previously created output directory is verified to contain at least control file before archiving.
        /// </summary>
        /// <param name="destinationIpkFilePath">The destination absolute IPK file path, will check permission.</param>
        /// <param name="controlFileDescription">The Control file content description</param>
        /// <param name="archiveDataMembers">The list of archive data members included for control file generation</param>
        /// <param name="controlScriptFiles">The list of control script files include in the IPK.</param>
        public static void BuildIpkPackage(string destinationIpkFilePath, IIpkPackageControlFileDescription controlFileDescription, IEnumerable<ArchiveDataMember> archiveDataMembers, IEnumerable<ControlScriptFilesDefinition> controlScriptFiles)
        {
            if (!IpkPackageManager.IsPathValid(destinationIpkFilePath))
            {
                Log.ReportError(3235328576u, "\"{0}\" is not valid: \"{1}\"", new object[]
                {
                    "destinationIpkFilePath",
                    destinationIpkFilePath
                });
            }

            Verifier.VerifyArgumentIsNotNull(controlFileDescription, "controlFileDescription");
            Verifier.VerifyArgumentIsNotNull(archiveDataMembers, "archiveDataMembers");
            Verifier.VerifyArgumentIsNotNull(controlScriptFiles, "controlScriptFiles");
            // Each script is written to a file named by ControlScriptFileName in the same folder.
            // A duplicate name would let a later script overwrite an earlier one.
            IpkPackageManager.VerifyScriptFileIsUnique(controlScriptFiles);
            // A unique temp folder keeps concurrent builds from sharing control files. It is
            // removed when the block exits, and a failed delete is ignored.
            string tempControlPath = TempFileManagement.CreateUniqueTempDirectory(PackageBuilderTempFolder);
            using (new DisposeAction(delegate ()
            {
                IpkPackageManager.TryDirectoryDelete(tempControlPath);
            }))
            {
                // The control file is written first. The overload called below requires "control"
                // to exist in the folder and throws otherwise.
                string controlFileContent = IpkPackageControlFileGenerator.GenerateControlFile(controlFileDescription);
                LongPathFile.WriteAllText(LongPath.Combine(tempControlPath, IpkPackageManager.ControlFileName), controlFileContent);
                foreach (ControlScriptFilesDefinition controlScriptFilesDefinition in controlScriptFiles)
                {
                    LongPathFile.WriteAllText(LongPath.Combine(tempControlPath, controlScriptFilesDefinition.ControlScriptFileName), controlScriptFilesDefinition.ControlScriptFileContent);
                }

                IpkPackageManager.BuildIpkPackage(destinationIpkFilePath, tempControlPath, archiveDataMembers);
            }
        }

        /// <summary>
        /// Checks path to see if it contains invalid characters
        /// </summary>
        /// <param name="path">The path to be checked.</param>
        /// <returns> True if path is valid, false otherwise.</returns>
        public static bool IsPathValid(string path)
        {
            // A null path returns false instead of throwing.
            if (path == null)
            {
                return false;
            }
            if (path.IndexOfAny(LongPath.GetInvalidPathChars()) != -1)
            {
                return false;
            }
            string fileName = LongPath.GetFileName(path);
            // The last segment also gets the file-name character check, which is stricter than the
            // path check.
            return fileName.IndexOfAny(LongPath.GetInvalidFileNameChars()) == -1;
        }

        private static void VerifyScriptFileIsUnique(IEnumerable<ControlScriptFilesDefinition> controlScriptFiles)
        {
            // Distinct uses the default ordinal, case-sensitive string comparer, so "postinst" and
            // "Postinst" count as different names. The sequence is enumerated more than once.
            if (controlScriptFiles.ToList().Select((ControlScriptFilesDefinition f) => f.ControlScriptFileName).Distinct<string>().Count<string>() != controlScriptFiles.Count<ControlScriptFilesDefinition>())
            {
                Log.ReportError(68593712u, "There is one or more duplicate scripts in controlScriptFiles.");
            }
        }

        /// <summary>
        /// Builds ipk package from the control file description and data members, without control scripts.
        /// </summary>
        /// <param name="destinationPath">The destination absolute IPK file path, will check permission.</param>
        /// <param name="controlFileDescription">Ipk content information.</param>
        /// <param name="archiveDataMembers">Files to be added to ipk.</param>
        public static void BuildIpkPackage(string destinationPath, IIpkPackageControlFileDescription controlFileDescription, IEnumerable<ArchiveDataMember> archiveDataMembers)
        {
            // The control folder still receives the generated control file. Only the scripts are
            // left out.
            IEnumerable<ControlScriptFilesDefinition> noControlScriptFiles = Enumerable.Empty<ControlScriptFilesDefinition>();
            IpkPackageManager.BuildIpkPackage(destinationPath, controlFileDescription, archiveDataMembers, noControlScriptFiles);
        }

        /// <summary>
        /// Builds ipk package with user specified control folder and data folder.
        /// </summary>
        /// <param name="destinationPath">The destination absolute IPK file path, will check permission.</param>
        /// <param name="controlFolderPath">Ipk control folder path with files including control file.</param>
        /// <param name="archiveDataMembers">Files to be added to ipk.</param>
        public static void BuildIpkPackage(string destinationPath, string controlFolderPath, IEnumerable<ArchiveDataMember> archiveDataMembers)
        {
            // This precondition is checked before any temp folder is created, so a missing control
            // file leaves nothing behind.
            if (!LongPathFile.Exists(LongPath.Combine(controlFolderPath, IpkPackageManager.ControlFileName)))
            {
                throw new FileNotFoundException(string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("Control file not found in {0}"), controlFolderPath));
            }

            string tempPath = TempFileManagement.CreateUniqueTempDirectory(PackageBuilderTempFolder);
            using (new DisposeAction(delegate ()
            {
                TryDirectoryDelete(tempPath);
            }))
            {
                // The ipk layout is built in one temp folder: debian-binary with "2.0",
                // control.tar.gz and data.tar.gz. That folder's files then become the outer ar
                // archive.
                LongPathFile.WriteAllText(LongPath.Combine(tempPath, IpkPackageManager.DebianBinaryFileName), IpkPackageManager.DebianBinaryFileContents);
                // Control files are archived as root:root with mode 0775, by the one-argument
                // CreateArchiveDataMembersFromSourceFolder overload.
                LibArchiveWrapper.CreateArchive(LongPath.Combine(tempPath, IpkPackageManager.ControlTarGzFileName), IpkPackageManager.CreateArchiveDataMembersFromSourceFolder(controlFolderPath), ArchiveType.TarGz, ".");
                // Data members keep the owner, group, permissions and destinations set on each
                // one.
                LibArchiveWrapper.CreateArchive(LongPath.Combine(tempPath, IpkPackageManager.DataTarGzFileName), archiveDataMembers, ArchiveType.TarGz, ".");
                // Everything in the temp folder sits at its top level, so every outer archive
                // member has an empty destination directory.
                LibArchiveWrapper.CreateArchive(destinationPath, IpkPackageManager.CreateArchiveDataMembersFromSourceFolder(tempPath), ArchiveType.Ar, string.Empty);
            }
        }

        /// <summary>
        /// Creates the archive data members from source folder.
        /// </summary>
        /// <param name="sourcePath">The source path.</param>
        /// <returns>Creates the archive data member for each file in the source folder with all files on Posix 775 and root as owner.</returns>
        public static IEnumerable<ArchiveDataMember> CreateArchiveDataMembersFromSourceFolder(string sourcePath)
        {
            // The defaults are owner root, group root and mode 0775.
            return IpkPackageManager.CreateArchiveDataMembersFromSourceFolder(sourcePath, "root", "root", "0775");
        }

        /// <summary>
        /// Creates the archive data members from source folder.
        /// </summary>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="fileOwner"> The owner of the files.</param>
        /// <param name="fileGroup"> The group of the files.</param>
        /// <param name="filePermissions"> The permissions to be applied to the files.</param>
        /// <returns>Creates the archive data member for each file in the source folder with all files specified as the target owner.</returns>
        public static IEnumerable<ArchiveDataMember> CreateArchiveDataMembersFromSourceFolder(string sourcePath, string fileOwner, string fileGroup, string filePermissions)
        {
            List<ArchiveDataMember> archiveDataMembers = new List<ArchiveDataMember>();
            // The trailing separator lets the Replace below remove the folder prefix together with
            // its separator. With "C:\out\app", the file "C:\out\app\sub\a.dll" yields "sub", and
            // "C:\out\app\a.dll" yields "".
            if (!sourcePath.EndsWith(LongPath.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase))
            {
                sourcePath += LongPath.DirectorySeparatorChar.ToString();
            }

            // Files in all subfolders are included. Empty folders produce no member.
            foreach (string filePath in LongPathDirectory.GetFiles(sourcePath, LocalizationHelpers.NotLocalized("*"), SearchOption.AllDirectories))
            {
                // The directory is passed through the constructor, so it keeps local separators
                // (for example "sub\inner") until the setter normalizes it.
                string directoryName = LongPath.GetDirectoryName(filePath.Replace(sourcePath, string.Empty));
                ArchiveDataMember archiveDataMember = new ArchiveDataMember(filePath, directoryName, fileOwner, fileGroup, filePermissions);
                archiveDataMembers.Add(archiveDataMember);
            }

            // A materialized List is returned, so changes callers make to these members persist.
            return archiveDataMembers;
        }

        /// <summary>
        /// Lists the contents of the archive with the properties of each member.
        /// </summary>
        /// <param name="filePath"> Path of file/folder to be archived</param>
        /// <returns> Dictionary with properties of each file in the archive.</returns>
        internal static Dictionary<string, string> ListArchiveContentsAndProperties(string filePath)
        {
            return LibArchiveWrapper.ListArchiveContentsAndProperties(filePath);
        }

        /// <summary>
        /// Extracts the files and folders from the archive file provided.
        /// </summary>
        /// <param name="filePath"> Path of file/folder to be archived</param>
        internal static void ExtractArchive(string filePath)
        {
            LibArchiveWrapper.ExtractArchive(filePath);
        }

        /// <summary>
        /// This returns false instead of throwing. Because it runs from a DisposeAction, an
        /// exception here would replace any exception already leaving the using block.
        /// </summary>
        private static bool TryDirectoryDelete(string tempControlPath)
        {
            try
            {
                LongPathDirectory.Delete(tempControlPath, true);
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                return false;
            }

            return true;
        }
    }
}
