using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new: no part declares it. The context menus of 309's literals, control definition and class editors and 351's
// structures offer "show in palette" with it; the nodes say whether they want it (NodeViewModel.IsShowInPaletteAvailable).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The palette commands of a designer's context menu: "show in palette" opens the designer's palette on the item
    /// that places an element of the selected element's kind (the first item whose merge script places an element of
    /// that XML name) and highlights it.
    /// </summary>
    public static class PaletteContextMenuCommands
    {
        /// <summary>Shows the palette item of the selected element.</summary>
        public static readonly ICommandEx ShowInPaletteCommand = new ShellSelectionRelayCommand(ExecuteShowInPalette, CanExecuteShowInPalette)
        {
            UniqueId = "Palette.ShowInPalette",
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.ContextMenuCommands_ShowInPaletteCommand
        };

        /// <summary>Adds "show in palette" to a context menu opened on one element that offers it.</summary>
        /// <param name="args">The context menu's content.</param>
        public static void AddShowInPaletteToContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            var selection = args.Selection?.ToList() ?? new List<IViewModel>();
            if (selection.Count == 1 && (selection[0] as NodeViewModel)?.IsShowInPaletteAvailable != false && selection[0].Model is Element)
            {
                args.Add(ShowInPaletteCommand.SetWeight(0.89));
            }
        }

        private static bool CanExecuteShowInPalette(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return FindPaletteItem(selection) != null;
        }

        private static void ExecuteShowInPalette(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var found = FindPaletteItem(selection);
            if (found == null)
            {
                return;
            }
            var palette = found.Item1;
            palette.QueryService<PaletteControlViewModel>().FirstOrDefault()?.HighlightElement(found.Item2);
            palette.QueryService<DockedPaletteViewModel>().FirstOrDefault()?.HighlightElement(found.Item2);
        }

        private static Tuple<IPaletteViewModel, PaletteElement> FindPaletteItem(IEnumerable<IViewModel> selection)
        {
            var viewModels = selection?.Take(2).ToList();
            if (viewModels == null || viewModels.Count != 1 || !(viewModels[0].Model is Element element))
            {
                return null;
            }
            var palette = ((viewModels[0] as IElementViewModel)?.EditControl as DesignerEditControlViewModel)?.DockedPaletteViewModel;
            var roots = palette?.QueryService<PaletteControlViewModel>().FirstOrDefault()?.RootPalettes
                ?? palette?.QueryService<DockedPaletteViewModel>().FirstOrDefault()?.RootPalettes;
            if (roots == null)
            {
                return null;
            }
            var name = element.XmlElementName.LocalName;
            var item = roots.OfType<PaletteItemViewModelBase>()
                .SelectMany(root => root.ElementModel?.Palette?.PaletteElements ?? Enumerable.Empty<PaletteElement>())
                .FirstOrDefault(paletteElement => PlacesElementNamed(paletteElement.Target, name));
            return item == null ? null : Tuple.Create(palette, item);
        }

        private static bool PlacesElementNamed(string mergeScript, string name)
        {
            if (string.IsNullOrEmpty(mergeScript) || mergeScript.IndexOf(name, StringComparison.Ordinal) < 0)
            {
                return false;
            }
            try
            {
                return XElement.Parse(mergeScript).Elements().FirstOrDefault()?.Name.LocalName == name;
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
        }
    }
}
