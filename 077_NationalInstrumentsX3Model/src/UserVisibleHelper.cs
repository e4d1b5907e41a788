/*
 * Decides which source file references in the active project are listed to the user, based on file
 * extension, location and the imported configuration tokens. GetSourceFileReferencesToShow walks
 * the project depth-first, and its first filter is IsDataloggingAndDataloggingNotAllowed.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;

namespace NationalInstruments.X3.Model
{
    [Export]
    public class UserVisibleHelper
    {
        [Import]
        public IDocumentManager DocumentManager { get; set; }
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// True only for a SourceFileReference with exactly this document type identifier, and only
        /// when the education token is off or the datalogging token is false.
        /// </summary>
        public bool IsDataloggingAndDataloggingNotAllowed(Envoy envoy)
        {
            return envoy is SourceFileReference
                   && (!ConfigTokens.EducationVersion || ConfigTokens.DataloggingVersion == false) &&
                   (envoy as SourceFileReference).DocumentTypeIdentifier == "NationalInstruments.X3.DataLogExperiment.DataServices.DataLogExperiment";
        }

        public IEnumerable<SourceFileReference> GetSourceFileReferencesToShow(bool showHiddenStuff)
        {
            // The Where filter is deferred, so the tokens and document settings are read each time
            // the result is enumerated, not when this method is called.
            return DocumentManager.ActiveProject.GetDescendantsDepthFirst()
                                  .OfType<SourceFileReference>()
                                  .Where(t =>
                                   {
                                       if (IsDataloggingAndDataloggingNotAllowed(t))
                                           return false;

                                       if (!t.Name.ToString().EndsWith(".ev3p")
                                           && !t.Name.ToString().EndsWith(".ev3e"))
                                           return false;

                                       // Files under an embedded project whose definition is a
                                       // FolderLoaderDefinition are dropped, even when
                                       // showHiddenStuff is true.
                                       if (t.Parent is EmbeddedProjectReference
                                           && (t.Parent as EmbeddedProjectReference).Definition is FolderLoaderDefinition)
                                           return false;

                                       if (showHiddenStuff)
                                           return true;

                                       // Teacher-only files pass only with the teacher token, and
                                       // hidden dependencies never pass this branch.
                                       return (ConfigTokens.TeacherVersion || !X3DocumentSettings.IsEnvoyTeacherOnlyFile(t))
                                              &&
                                              !X3DocumentSettings.IsEnvoyHiddenDependency(t);
                                   });
        }
    }
}
