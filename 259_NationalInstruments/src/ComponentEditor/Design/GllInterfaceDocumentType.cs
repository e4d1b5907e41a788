/*
 * Registers the shell document type for binary component interfaces and creates
 * GllInterfaceDocument instances for them. When a new envoy is added, its parent must be the
 * null-target envoy and no scoped secondary parent is used. After the base creates the locked
 * source file, a component hierarchy root named "GlobalNamespace" is added into that file in its
 * own transaction. Because of this, no embedded name tracking scope is requested at add time.
 */
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Document type for Binary DLL editing to use in the shell.
    /// </summary>
    [PartMetadata("CodeReadiness", CodeReadiness.FrameworkFoundation)]
    [PartMetadata("ExportIdentifier", GllInterfaceDocumentType.ExportIdentifierKey)]
    [NationalInstruments.ComponentEditor.SourceModel.DisallowAsComponentMember]
    [EnvoyManagerContainer]
    public class GllInterfaceDocumentType : EnvoyManagerDocumentType
    {
        /// <summary>
        /// Export identifier key.
        /// </summary>
        public const string ExportIdentifierKey = "{B1C5DB33-8F01-42F4-A5BD-4E2E414F9978}";

        /// <summary>
        /// <see cref="DocumentType.CreateDocumentCore(Envoy)"/>
        /// </summary>
        protected override Document CreateDocumentCore(Envoy envoy)
        {
            // The envoy argument is not used. Every call creates a new document through Host.
            return Host.CreateInstance<GllInterfaceDocument>();
        }

        /// <summary>
        /// <see cref="ProjectBasedDocumentType.ValidateParents(Element, Envoy, EnvoyCreateInfo)"/>
        /// </summary>
        protected override void ValidateParents(Element parent, Envoy secondaryParent, EnvoyCreateInfo createInfo)
        {
            // The base validation runs first. The assertions then require the parent to be an
            // Envoy and to be the null target.
            base.ValidateParents(parent, secondaryParent, createInfo);
            var parentEnvoy = parent as Envoy;
            Log.Assert(4245083436u, parentEnvoy != null, "Expect the parent to be an Envoy");
            Log.Assert(1426570309u, parentEnvoy.IsNullTarget(), "Parent envoy should be NullTarget.");
        }

        /// <summary>
        /// <see cref="ProjectBasedDocumentType.GetPreferredParent(Element, EnvoyCreateInfo, out Envoy)"/>
        /// </summary>
        protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            // Never create scoped envoy so ignore preferred parent.
            secondaryParent = null;
            // The parent is returned as given and no secondary parent is set, so the new envoy is
            // never scoped.
            return parent;
        }

        /// <summary>
        /// <see cref="ProjectBasedDocumentType.AddNewEnvoyCore"/>
        /// </summary>
        protected override ILockedSourceFile AddNewEnvoyCore(Element parent, EnvoyCreateInfo createInfo)
        {
            var parentEnvoy = parent as Envoy;
            Log.Assert(768969583u, parentEnvoy != null, "Expect the parent to be an Envoy");
            Log.Assert(2273930296u, parentEnvoy.IsNullTarget(), "Parent envoy should be NullTarget.");
            // The base must create the locked source file first, because the root is added into
            // that file's definitions.
            var lockedSourceFile = base.AddNewEnvoyCore(parent, createInfo);
            AddComponentRootEnvoy(lockedSourceFile.Envoy);
            return lockedSourceFile;
        }

        /// <summary>
        /// <see cref="ProjectBasedDocumentType.CreateEmbeddedNameTrackingScopeOnAddNew"/>
        /// </summary>
        protected override bool CreateEmbeddedNameTrackingScopeOnAddNew
        {
            // No name tracking scope is created here; AddComponentRootEnvoy adds the root
            // namescope itself.
            get { return false; }
        }

        #region Private helper methods

        private static void AddComponentRootEnvoy(Envoy gllInterfaceEnvoy)
        {
            var file = gllInterfaceEnvoy.ReferenceDefinition.File;
            using (var transaction = file.TransactionManager.BeginTransaction("Add EnvoyFileManager and Root Namescope",
                TransactionPurpose.UserDataModelChange))
            {
                // First() throws when the file has no EnvoyManagerFile. The root envoy is then
                // added as an embedded definition reference under that manager.
                var envoyFileManager = file.Definitions.OfType<EnvoyManagerFile>().First();
                envoyFileManager.AddNewEmbeddedDefinitionReference(
                    EnvoyCreateInfo.CreateForNew(ComponentDefinitionEnvoyHierarchyRoot.ModelDefinitionTypeKeyword, "GlobalNamespace", NameUniqueness.GlobalSourceFile));
                transaction.Commit();
            }
        }
        #endregion
    }
}
