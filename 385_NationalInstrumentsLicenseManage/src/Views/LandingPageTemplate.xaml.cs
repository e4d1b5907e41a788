/*
 * Code-behind for a WPF template page that exposes four object-typed dependency properties,
 * PageTitle, PageBody, PageFooter and PageContent, which callers can set or bind. Each CLR
 * property is a thin wrapper over GetValue and SetValue on its registered field.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.LicenseManagement.UI.Views
{
    /// <summary>
    /// Interaction logic for LandingPageTemplate.xaml
    /// </summary>
    [ExcludeFromCodeCoverage] //Reason: This layer is for rendering the UI and will be covered by integration tests.
    public partial class LandingPageTemplate
    {
        public LandingPageTemplate()
        {
            // InitializeComponent loads the page's markup and must run before the instance is
            // used.
            InitializeComponent();
        }
        #region Dependency Properties

        /// <summary>
        /// The default is one object created at registration, so every instance shares it until a
        /// value is set.
        /// </summary>
        public static readonly DependencyProperty PageTitleProperty =
            DependencyProperty.Register("PageTitle", typeof(object), typeof(LandingPageTemplate), new FrameworkPropertyMetadata(new object()));

        public object PageTitle
        {
            // WPF bindings and styles set the value through the dependency property system without
            // calling this wrapper, so any logic added here would be skipped.
            get { return GetValue(PageTitleProperty); }
            set { SetValue(PageTitleProperty, value); }
        }

        public static readonly DependencyProperty PageBodyProperty =
           DependencyProperty.Register("PageBody", typeof(object), typeof(LandingPageTemplate), new FrameworkPropertyMetadata(new object()));

        public object PageBody
        {
            get { return GetValue(PageBodyProperty); }
            set { SetValue(PageBodyProperty, value); }
        }

        public static readonly DependencyProperty PageFooterProperty =
           DependencyProperty.Register("PageFooter", typeof(object), typeof(LandingPageTemplate), new FrameworkPropertyMetadata(new object()));

        public object PageFooter
        {
            get { return GetValue(PageFooterProperty); }
            set { SetValue(PageFooterProperty, value); }
        }

        public static readonly DependencyProperty PageContentProperty =
           DependencyProperty.Register("PageContent", typeof(object), typeof(LandingPageTemplate), new FrameworkPropertyMetadata(new object()));

        public object PageContent
        {
            get { return GetValue(PageContentProperty); }
            set { SetValue(PageContentProperty, value); }
        }
        #endregion
    }
}
