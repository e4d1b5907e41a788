/*
 * Supplies the shell with a project-level ribbon tab named Debugging that collects every
 * RibbonGroup exported under ContractName, such as DebuggingMessageRibbonGroup. Every other ribbon
 * context returns null. The command and input binding collections are created empty in the
 * constructor and returned as they are.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
[Export(typeof(IPushRibbonContent))]
public class DebuggingPushRibbonContentProvider : IPushRibbonContent
{
    /// <summary>
    /// Must match the export string on each RibbonGroup meant for the Debugging tab, or that group
    /// is not imported.
    /// </summary>
    public const string ContractName = "NationalInstruments.PlatformFramework.Diagnostics.Debugging.RibbonGroup";
    [Import]
    public IDocumentManager DocumentManager { get; set; }

    [ImportMany(ContractName)]
    public IEnumerable<RibbonGroup> RibbonContentProviders { get; set; }

    CommandBindingCollection _commandBindings;
    InputBindingCollection _inputBindings;

    public DebuggingPushRibbonContentProvider()
    {
        _commandBindings = new CommandBindingCollection();
        _inputBindings = new InputBindingCollection();
    }
    public CommandBindingCollection CommandBindings
    {
        get
        {
            return _commandBindings;
        }
    }
    public InputBindingCollection InputBindings
    {
        get
        {
            return _inputBindings;
        }
    }
    /// <summary>
    /// Returns a list with exactly one control, the tab. Groups are added in the order composition
    /// enumerates them, and an empty import gives an empty tab.
    /// </summary>
    public IEnumerable<Control> CreateProjectRibbonContent()
    {
        List<Control> controls = new List<Control>();
        RibbonTab tab = new RibbonTab();
        tab.SetName("Debugging");
        controls.Add(tab);
        foreach (RibbonGroup group in RibbonContentProviders)
        {
            tab.AddGroup(group);
        }
        return controls;
    }
    /// <summary>
    /// This provider builds no content for views; the methods below likewise return null for
    /// documents, elements, selections and tool windows.
    /// </summary>
    public IEnumerable<Control> CreateViewRibbonContent()
    {
        return null;
    }

    public IEnumerable<Control> CreateRibbonContentForDocument(Document document)
    {
        return null;
    }

    public IEnumerable<Control> CreateRibbonContentForElement(FrameworkElement element)
    {
        return null;
    }

    public IEnumerable<Control> CreateRibbonContentForSelection(IEnumerable<IDesignerItem> selection)
    {
        return null;
    }
    public IEnumerable<Control> CreateRibbonContentForToolWindow(System.Guid toolWindowType, Control toolWindow)
    {
        return null;
    }
}
}
