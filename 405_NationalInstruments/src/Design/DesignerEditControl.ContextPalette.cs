using System.Linq;
using System.Windows;
using NationalInstruments.Core;

// Written new: the opening of the designer's context palette (DesignerContextPaletteWindow), from its users: a right
// click on a started designer raises its routed context menu (ContextMenuSupport), and the menu shows the palette window
// that its handler adds as the menu's visual (CreateContextMenuRoutedEventArgs.AddAssociatedVisual; with no commands the
// visual is shown alone in a popup at the pointer, which the window closes).
namespace NationalInstruments.Design
{
    public partial class DesignerEditControl
    {
        /// <summary>Lets a right click (or the menu key) on the designer raise its routed context menu, which shows the
        /// context palette.</summary>
        private void AttachContextPalette()
        {
            ContextMenuSupport.SetIsRoutedContextMenuSupportEnabled(this, true);
            ContextMenuSupport.AddCreateContextMenuHandler(this, OnCreateContextMenuAddContextPalette);
        }

        private void DetachContextPalette()
        {
            ContextMenuSupport.RemoveCreateContextMenuHandler(this, OnCreateContextMenuAddContextPalette);
            ContextMenuSupport.SetIsRoutedContextMenuSupportEnabled(this, false);
        }

        /// <summary>
        /// Adds the context palette to a context menu opened in the designer of an editable edit control: on the element
        /// the menu is for (its selection target), else on the designer's root element. An element with a context palette
        /// content provider (a service attached to its view model) opens the palette of its content; any other opens it
        /// in escape mode (the favorites and the right-click palette).
        /// </summary>
        private static void OnCreateContextMenuAddContextPalette(object sender, RoutedEventArgs e)
        {
            var designer = (DesignerEditControl)sender;
            var args = e as CreateContextMenuRoutedEventArgs;
            var editControl = designer.EditControl;
            if (args == null || editControl?.Designer == null || editControl.IsReadOnly)
            {
                return;
            }
            var target = (args.ViewModelSource ?? designer.ViewModel.RootViewModel) as ElementViewModel;
            if (target == null)
            {
                return;
            }
            var contentProvider = target.QueryService<IContextPaletteContentProvider>().FirstOrDefault();
            var window = new DesignerContextPaletteWindow(target, contentProvider, editControl as IDocumentContextPaletteProvider, editControl, args.FromRightClick ? args.Position : UIPosition.InvalidPosition);
            if (contentProvider == null)
            {
                window.ViewModel.IsEscapeMode = true;
            }
            args.AddAssociatedVisual(new PlatformVisual(window), Placement.Bottom);
        }
    }
}
