/*
 * Represents an activity (.x3a) source file as a shell document. After it is initialized from its
 * envoy, it exposes the file's main definition as a GuidedHelp. It supplies one activity editor
 * control bound to that object, and the first attached editor is reported as the active one.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// NonShared creation gives each opened file its own document instance.
    /// </summary>
    [Export(typeof(ActivityDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ActivityDocument : SourceFileDocument
    {
        public const string DefaultDocumentName = "Untitled.x3a";

        public override IDocumentEditControlInfo CreatePrimaryEditControl()
        {
            return new DocumentEditControlInfo<ActivityDocumentEditControl>(this, Activity, "Activity Editor", string.Empty, string.Empty);
        }

        public override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // The default set holds one activity editor, built the same way as the primary one.
            return new List<IDocumentEditControlInfo>()
            {
                new DocumentEditControlInfo<ActivityDocumentEditControl>(this, Activity, "Activity Editor", string.Empty, string.Empty)
            };
        }


        public override DocumentEditControl ActiveEditControl
        {
            // The first attached editor, or null when none is attached.
            get { return this.Editors.FirstOrDefault(); }
        }

        public override void InitializeToEnvoy(Envoy item)
        {
            base.InitializeToEnvoy(item);

            // The cast throws an InvalidCastException if the main definition is not a GuidedHelp.
            Activity = (GuidedHelp)base.SourceFile.MainDefinition;
        }

        public GuidedHelp Activity
        {
            get;
            set;
        }
    }
}
