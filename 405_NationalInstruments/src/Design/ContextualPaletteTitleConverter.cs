/*
 * Picks the title text for a contextual palette from its view model, its control view model and
 * the current palette item. At the palette root an explicit window title wins; without one, a
 * resource string is chosen by palette type. Below the root, the current item's name is shown, or
 * Home.
 */
using System;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Design.ContextPalette.Resources;

namespace NationalInstruments.Design
{
    internal class ContextualPaletteTitleConverter : OmniMultiConverter<ContextualPaletteControlViewModel, ContextPaletteControlViewModel, IPaletteItemViewModel, string>
    {
        internal ContextualPaletteTitleConverter()
        {
            Converter = (vm, controlVm, paletteItemVm) =>
            {
                if (vm == null)
                {
                    return string.Empty;
                }

                if (controlVm.IsAtRoot)
                {
                    if (vm.WindowTitle == null)
                    {
                        // CreateFromTerminal is checked before InsertOnWire, so a palette with
                        // both types reads Create; every other type reads Replace.
                        return vm.PaletteTypes.Contains(ContextPaletteType.CreateFromTerminal) ? ContextPaletteResources.Create :
                            (vm.PaletteTypes.Contains(ContextPaletteType.InsertOnWire) ? ContextPaletteResources.Insert :
                                ContextPaletteResources.Replace);
                    }

                    return vm.WindowTitle;
                }
                else
                {
                    return paletteItemVm != null ? paletteItemVm.Name : ContextPaletteResources.Home;
                }
            };
        }
    }
}
