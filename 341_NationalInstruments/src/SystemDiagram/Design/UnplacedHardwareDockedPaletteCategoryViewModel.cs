/*
 * Provides the palette category view model for unplaced hardware, along with the factory that
 * creates palette category view models when an item is bound to the root discovered-hardware
 * keyword. The docked category view model exposes a place-all command that places every unplaced
 * live hardware item. The factory looks at the binding keywords and returns a docked or a context
 * category view model, or null when neither combination matches.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class UnplacedHardwareDockedPaletteCategoryViewModel : DockedPaletteItemViewModel, IPaletteItemPlaceAll
    {
        private ICommandEx _placeAllCommand;

        public ICommandEx PlaceAllCommand
        {
            get
            {
                // The command is built on first access and then cached, so every later read
                // returns the same instance, which targets this view model.
                if (_placeAllCommand == null)
                {
                    _placeAllCommand = new ShellCommandInstance(CommonContextMenuCommands.PlaceAllUnplacedLiveHardwareItems, this);
                }
                return _placeAllCommand;
            }
        }

    }

    [Export(typeof(IViewModelFactory))]
    [BindsToKeyword("RootDiscoveredHardwarePaletteCategory")]
    internal sealed class UnplacedHardwarePaletteItemViewModelFactory : IViewModelFactory
    {
        public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords)
        {
            Verifier.VerifyArgumentIsNotNull(bindingKeywords, nameof(bindingKeywords));

            // The docked check runs first, so if both the docked and context keywords are present,
            // the docked variant is returned.
            if (bindingKeywords.Contains(Restricted.Design.DockedPaletteViewModel.DockedPaletteItemKeyword)
                && bindingKeywords.Contains("RootDiscoveredHardwarePaletteCategory"))
            {
                 return new UnplacedHardwareDockedPaletteCategoryViewModel();
            }
            else if (bindingKeywords.Contains(ContextPaletteItemViewModel.ContextPaletteItemKeyword)
                && bindingKeywords.Contains("RootDiscoveredHardwarePaletteCategory"))
            {   
                return new UnplacedHardwareContextPaletteCategoryViewModel();
            }

            // Null is returned when the root keyword is missing, or when neither the docked nor
            // the context item keyword is present.
            return null;
        }
    }
}
