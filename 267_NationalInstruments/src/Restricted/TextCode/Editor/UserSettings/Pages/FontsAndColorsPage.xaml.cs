using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings.Pages
{
/// <summary>
/// Logic for FontsAndColorsPage.xaml
/// </summary>
public partial class FontsAndColorsPage
{
    /// <summary>
    /// Constructor must initialize the UI and app settings.
    /// It will also connect to the UI events.
    /// </summary>
    public FontsAndColorsPage(EditorUserSettingsManager manager)
    {
        // Set before InitializeComponent so the XAML bindings resolve against the view model as
        // soon as they are created.
        DataContext = new EditorUserSettingsViewModel(manager);
        InitializeComponent();
        // Opens the page with the first decoration setting already selected.
        ItemsControlColors.SelectedIndex = 0;
    }

    /// <summary>
    /// Relies on DataContext still being the view model set in the constructor.
    /// </summary>
    private void ResetColors(object sender, System.Windows.RoutedEventArgs e)
    {
        (DataContext as EditorUserSettingsViewModel).ResetColors();
    }
}

/// <summary>
/// The composition/TreeViewItem for the "Fonts &amp; Colors" page.
/// </summary>
[Export(typeof(ITextCodePreferencesTreeViewItem))]
[ExportMetadata("Name", "Fonts & Colors")]
public class FontsAndColorsTreeViewItem : TextCodePreferencesTreeViewItemBase
{
    /// <summary>
    /// Import the variable that the page needs.
    /// </summary>
    [Import]
    public EditorUserSettingsManager Manager { get; set; }

    /// <summary>
    /// Returns a new instance of this options page.
    /// The options page will appear (in the settings dialog) when a user clicks on the treeview item
    /// displaying this UserControl.
    /// </summary>
    public override object PreferencesContent => new FontsAndColorsPage(Manager);
}
}
