/*
 * Builds a ribbon menu by appending a grey "LabVIEW Project" heading, one menu item for each of
 * the document manager's open-project commands, a separator, then a "LabVIEW Zip Project" heading
 * with a "This Computer" item for importing. The two button overloads only choose the target
 * collection (a button's popup items or a drop-down's items) and pass it to the shared method.
 */
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Shell
{
	/// <summary>
	/// Extension methods that add the open project commands to ribbon menus
	/// </summary>
	public static class DocumentManagerExtensions
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "This is the common implementation for WPF / SL")]
        public static void AddOpenProjectCommands(this IDocumentManager documentManager, RibbonButton button)
        {
            // Entries are appended after whatever the collection already holds and nothing is
            // cleared, so a second call adds every entry again.
            AddOpenProjectCommands(documentManager, button.Popup.Items);
        }

        public static void AddOpenProjectCommands(this IDocumentManager documentManager, RibbonDropDownButton button)
        {
            AddOpenProjectCommands(documentManager, button.Items);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "LabVIEW", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "LabVIEW", Justification = "TODO")]
        public static void AddOpenProjectCommands(this IDocumentManager documentManager, ItemCollection items)
        {
            TextBlock tb = new TextBlock();
            tb.Text = "LabVIEW Project";
            tb.FontSize = 11;
            tb.Foreground = Brushes.DarkGray;
            tb.Margin = new System.Windows.Thickness(4, 2, 0, 2);
            items.Add(tb);

            // If OpenProjectCommands yields nothing, the heading is still added with no items
            // beneath it.
            foreach(RibbonCommand command in documentManager.OpenProjectCommands)
            {
                RibbonMenuItem item = new RibbonMenuItem();
                item.Command = command;
                items.Add(item);
            }


            Divelements.SandRibbon.Separator sep = new Divelements.SandRibbon.Separator();
            items.Add(sep);
            tb = new TextBlock();
            tb.Text = "LabVIEW Zip Project";
            tb.FontSize = 11;
            tb.Foreground = Brushes.DarkGray;
            tb.Margin = new System.Windows.Thickness(4, 2, 0, 2);
            items.Add(tb);

            RibbonMenuItem openZipCommand = new RibbonMenuItem();
            // This entry is bound to the static ShellCommands.ImportProject command, so it appears
            // whatever the document manager supplies.
            openZipCommand.Command = ShellCommands.ImportProject;
            openZipCommand.Text = "This Computer";
            items.Add(openZipCommand);           
        }
    }
}
