/*
 * Registers the activity document type with the shell through MEF. Files with the .x3a extension,
 * whose model definition is the GuidedHelp type, open as ActivityDocument, and new files are named
 * Untitled.x3a.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition.Localization.Restricted;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.ActivityEditor.Design;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    [Export(typeof(IDocumentType))]
    [FileExtension(".x3a")]
    [DefaultDocumentName(ActivityDocument.DefaultDocumentName)]
    [Name(typeof(ActivityDocument))]
    [NationalInstruments.SourceModel.Modeling.ModelDefinitionType("NationalInstruments.GuidedHelpFramework.Model.GuidedHelp")]
    [RelativeImportance(.3)]
    public class ActivityDocumentType : DocumentType<ActivityDocument>
    {
    }
}
