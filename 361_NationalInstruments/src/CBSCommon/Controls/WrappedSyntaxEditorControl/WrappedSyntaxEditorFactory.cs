/*
 * Creates and configures a WrappedSyntaxEditor. It first sets up the editor's text command
 * parameter, then copies language, multiline, read-only, width and word wrap onto the new editor,
 * turns off view splitting and picks a height. The settings are plain properties read at creation
 * time, so changing them affects only editors created afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.ConfigurationUI.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls.WrappedSyntaxEditorControl
{
    /// <summary>
    /// VisualFactory that is used to create an instance of WrappedSyntaxEditor
    /// </summary>
    public class WrappedSyntaxEditorFactory : VisualFactory
    {
        public ISyntaxLanguage Language { get; set; }

        public bool IsMultiline { get; set; }

        public bool WordWrap { get; set; }

        public bool IsReadOnly { get; set; }

        public UpdateSourceTrigger? UpdateSourceTrigger { get; set; }

        public double Width { get; set; }
        public double Height { get; set; } = double.NaN;
        public WrappedSyntaxEditorFactory(ISyntaxLanguage language)
        {
            Language = language;
            IsMultiline = false;
            IsReadOnly = false;
        }
        protected override PlatformVisual CreateVisual()
        {
            var visual = new WrappedSyntaxEditor();
            // A null UpdateSourceTrigger falls back to PropertyChanged, so every text change is
            // pushed to the command parameter and runs the command.
            visual.InitializeCommandParameter(UpdateSourceTrigger ?? System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
            visual.Document.Language = Language;
            visual.IsMultiLine = IsMultiline;
            visual.Document.IsReadOnly = IsReadOnly;
            visual.Width = Width;
            visual.WordWrapMode = WordWrap ? WordWrapMode.Word : WordWrapMode.None;
            visual.CanSplitHorizontally = false;
            visual.CanSplitVertically = false;
            // Height defaults to NaN, which selects the fixed 24. For example, leaving Height
            // unset gives an editor 24 high, and setting it to 100 gives 100.
            if (!PlatformSupport.IsNaN(Height))
            {
                visual.Height = Height;
            }
            else
            {
                visual.Height = 24;
            }
            return visual;
        }
    }
}
