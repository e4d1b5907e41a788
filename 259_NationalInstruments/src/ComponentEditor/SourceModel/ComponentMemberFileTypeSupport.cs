using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Supports allowing additional file types to be allowed as members on components.
    /// </summary>
    public static class ComponentMemberFileTypeSupport
    {
        /// <summary>
        /// A document type is allowed only if it has a registered file type, passes
        /// IsFileTypeAllowedOnComponent, and is both user creatable and editable in the project.
        /// </summary>
        internal static bool IsDocumentTypeAllowedOnComponent(IDocumentTypeInfo documentTypeInfo, ICompositionHost host)
        {
            var fileTypeAndInfo = documentTypeInfo.GetFileTypeAndInfo(host);
            // A document type with no registered file type is always refused.
            if (fileTypeAndInfo == null)
            {
                return false;
            }

            if (!IsFileTypeAllowedOnComponent(fileTypeAndInfo.Metadata, fileTypeAndInfo.Metadata.FileExtension, host))
            {
                return false;
            }

            //Even if a file type is allowed on a component, the document cannot be added if it cannot be user created and edited in this project context
            return documentTypeInfo.UserCreatable && documentTypeInfo.CanEditInProject;
        }

        /// <summary>
        /// Determines whether a file type is unknown (null) or the external file type, which every file falls back on
        /// when no document type of its own is installed (390's package reference alerts ask whether component editing is
        /// supported by the feature set).
        /// </summary>
        public static bool IsNullOrExternalFileTypeInfo(IFileTypeInfo fileTypeInfo)
        {
            return fileTypeInfo == null || fileTypeInfo.ModelDefinitionType == NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Determines whether a file type with the given extension is allowed as a member on a component.
        /// </summary>
        public static bool IsFileTypeAllowedOnComponent(IFileTypeInfo fileTypeInfo, string fileExtension, ICompositionHost host)
        {
            if (fileTypeInfo == null)
            {
                //not all projects extensions have file types/documents, if it's a project extension, don't allow it
                const string cacheExtension = "cache";
                // For example, ".abccache" is checked as ".abc". When there is no file type info,
                // fileExtension must not be null here.
                if (fileExtension.EndsWith(cacheExtension))
                {
                    var baseExtension = fileExtension.Substring(0, fileExtension.Length - cacheExtension.Length);
                    var projectFileTypeAndInfo = host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfoForExtension(baseExtension);
                    if (projectFileTypeAndInfo != null)
                    {
                        return false;
                    }
                }
            }

            // With no file type info, or no ICreateFileTypeInfo service, the type is allowed
            // unless its extension is blacklisted.
            var createFileTypeInfo = fileTypeInfo?.QueryService<ICreateFileTypeInfo>().FirstOrDefault();
            var allowForComponent = true;
            if (createFileTypeInfo != null)
            {
                // A file type that disallows creation for component definitions is refused.
                allowForComponent = !createFileTypeInfo.CreationDisallowedForModelDefinitionTypes.Contains(ComponentDefinition.ModelDefinitionTypeKeyword);
            }

            var blacklist = host.GetSharedExportedValue<ComponentMemberBlacklist>();
            // The blacklist uses exact, case-sensitive matching with the leading dot, so
            // fileExtension must have the same form, e.g. ".wbx".
            return allowForComponent && !blacklist.GetBlacklistedFileExtensions().Contains(fileExtension);
        }

        [Export(typeof(ComponentMemberBlacklist))]
        internal class ComponentMemberBlacklist
        {
            private HashSet<string> _blackListedExtensions;

            [Import]
            private ICompositionHost Host { get; set; }

            public HashSet<string> GetBlacklistedFileExtensions()
            {
                if (_blackListedExtensions == null)
                {
                    _blackListedExtensions = new HashSet<string>();
                    // The set is built on the first call and never refreshed, so project
                    // extensions registered later are not included.
                    _blackListedExtensions.AddRange(Host.GetProjectFileExtensions());
                    _blackListedExtensions.Add(".wbx");
                    _blackListedExtensions.Add(".gpal");
                    _blackListedExtensions.Add(".sls");
                }
                return _blackListedExtensions;
            }
        }
    }
}
