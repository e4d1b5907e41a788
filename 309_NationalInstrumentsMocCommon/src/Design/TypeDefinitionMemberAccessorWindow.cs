/*
 * Hosts a dialog whose data context is a type definition view model. The OK handler sets a true
 * dialog result and closes the window. The learn-more handler opens a help link built from the
 * same help id that UniqueId exposes.
 */
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Window for dialog in which user chooses Member accessors.
    /// </summary>
    public partial class TypeDefinitionMemberAccessorWindow : BaseWindow
    {
        /// <summary>
        /// Gets the help id.
        /// </summary>
        public string UniqueId
        {
            get { return HelpCommonHelpers.CreateFullHelpId("NI.MocCommon", "CreateVIForDataMemberAccess", null); }
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="T:NationalInstruments.MocCommon.Design.TypeDefinitionMemberAccessorWindow"/> class.
        /// </summary>
        /// <param name="typedefViewModel"></param>
        public TypeDefinitionMemberAccessorWindow(TypeDefinitionViewModel typedefViewModel) : this(typedefViewModel, Application.Current.MainWindow)
        {
        }

        /// <summary>
        /// The public constructor passes the application's main window as the owner, while this
        /// overload lets callers supply a different owner window.
        /// </summary>
        internal TypeDefinitionMemberAccessorWindow(TypeDefinitionViewModel typedefViewModel, Window owner)
        {
            InitializeComponent();

            Owner = owner;
            DataContext = typedefViewModel;
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void OnLearnMore(object sender, RoutedEventArgs e)
        {
            // The cast relies on DataContext still holding the view model assigned in the
            // constructor. Its Host is used both to build the more-help link for UniqueId and to
            // open it.
            var viewModel = (TypeDefinitionViewModel) DataContext;
            var compositionHost = viewModel.Host;
            HelpCommonHelpers.InvokeNIHelpLink(compositionHost, HelpCommonHelpers.GetMoreHelpLink(UniqueId, compositionHost));
        }
    }

}
