using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the name 309's array constant and 362's graphs give the view a view model is bound to (the view
    // OnBoundViewChanged reports changes of).
    public partial class ViewElementViewModel
    {
        /// <summary>Gets or sets the view the view model is bound to (its <see cref="ElementViewModel.View"/>); the null
        /// visual releases it.</summary>
        public PlatformVisual BoundView
        {
            get { return View; }
            set { View = value; }
        }

        /// <summary>Gets the view model a view shows (its data context, which the views inside it inherit), or null.
        /// 309's array literal views find theirs so.</summary>
        /// <param name="view">The view.</param>
        public static IViewModel GetViewModel(System.Windows.DependencyObject view)
        {
            return (view as System.Windows.FrameworkElement)?.DataContext as IViewModel;
        }
    }
}
