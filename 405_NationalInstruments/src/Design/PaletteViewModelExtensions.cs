/*
 * Extension helpers that find a palette item view model from a palette id and an item's unique id,
 * highlight an item in its owning palette, and hide root palettes. The lookup picks a path by the
 * concrete type of the given view model: the editor path queries a PaletteControlViewModel
 * service, and the docked path queries a Restricted.Design.DockedPaletteViewModel service. Both
 * paths then follow the same steps and return null when no service or no matching root palette is
 * found. Hiding root palettes picks its service by a feature toggle instead.
 */
using NationalInstruments.FeatureToggles;
using System.Linq;

namespace NationalInstruments.Design
{
    public static class PaletteViewModelExtensions
    {
        public static IPaletteItemViewModel GetPaletteItemViewModelFromUniqueId(this IPaletteViewModel dockedPaletteViewModel, string paletteId, string paletteItemUniqueId)
        {
            // Only the type check decides the path here. The feature toggle used by
            // HideRootPalettesIfNecessary plays no part.
            if (dockedPaletteViewModel is PaletteControlViewModel)
            {
                return GetEditorPaletteItemViewModelFromUniqueId(dockedPaletteViewModel, paletteId, paletteItemUniqueId);
            }

            return GetDockedPaletteItemViewModelFromUniqueId(dockedPaletteViewModel, paletteId, paletteItemUniqueId);
        }

        private static IPaletteItemViewModel GetDockedPaletteItemViewModelFromUniqueId(this IPaletteViewModel dockedPaletteViewModel, string paletteId, string paletteItemUniqueId)
        {
            // Only the first service returned is used. With none, the method falls through to
            // return null.
            var service = dockedPaletteViewModel.QueryService<Restricted.Design.DockedPaletteViewModel>().FirstOrDefault();

            if (service != null)
            {
                // A null or empty palette id searches by unique id alone, with no root palette to
                // narrow it.
                if (string.IsNullOrEmpty(paletteId))
                {
                    return service.GetPaletteItemMatchingUniqueId(paletteItemUniqueId);
                }

                var rootPaletteViewModel = service.GetRootPaletteViewModelOrDefaultFromPaletteId(paletteId);

                if (rootPaletteViewModel != null)
                {
                    // The element is resolved inside the chosen root palette's model, and its view
                    // model is built against that root's moc host.
                    var paletteElement = rootPaletteViewModel.ElementModel.Palette.GetPaletteElement(paletteItemUniqueId);
                    var mocHost = service.GetMocHostViewModel(rootPaletteViewModel);
                    return service.GetViewModelFromModel(paletteElement, mocHost);
                }
            }

            return null;
        }

        private static IPaletteItemViewModel GetEditorPaletteItemViewModelFromUniqueId(this IPaletteViewModel dockedPaletteViewModel, string paletteId, string paletteItemUniqueId)
        {
            var service = dockedPaletteViewModel.QueryService<PaletteControlViewModel>().FirstOrDefault();

            if (service != null)
            {
                if (string.IsNullOrEmpty(paletteId))
                {
                    // Same rule as the docked path: without a palette id the whole service is
                    // searched by unique id.
                    return service.GetPaletteItemMatchingUniqueId(paletteItemUniqueId);
                }

                var rootPaletteViewModel = service.GetRootPaletteViewModelOrDefaultFromPaletteId(paletteId);

                if (rootPaletteViewModel != null)
                {
                    var paletteElement = rootPaletteViewModel.ElementModel.Palette.GetPaletteElement(paletteItemUniqueId);
                    var mocHost = service.GetMocHostViewModel(rootPaletteViewModel);
                    return service.GetViewModelFromModel(paletteElement, mocHost);
                }
            }

            return null;
        }

        public static void HighlightPaletteItemViewModel(this DockedPaletteItemViewModel dockedPaletteItemViewModel)
        {
            var owningPalette = dockedPaletteItemViewModel.OwningPalette;

            if (owningPalette != null)
            {
                // Items without an owning palette are left unhighlighted, and no error is raised.
                owningPalette.HighlightElement(dockedPaletteItemViewModel);
            }
        }

        public static void HideRootPalettesIfNecessary(this IPaletteViewModel dockedPaletteViewModel)
        {
            // The toggle chooses the service, whatever the concrete type of the passed view model.
            // A missing service makes the call a no-op.
            if (PlatformFrameworkFeatureToggles.IsNewPaletteEnabled)
            {
                PaletteControlViewModel service = dockedPaletteViewModel.QueryService<PaletteControlViewModel>().FirstOrDefault();
                service?.HideRootPalettesIfNecessary();
            }
            else
            {
                var service = dockedPaletteViewModel.QueryService<Restricted.Design.DockedPaletteViewModel>().FirstOrDefault();
                service?.HideRootPalettesIfNecessary();
            }
        }
    }
}
