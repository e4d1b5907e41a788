using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.View
{
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
    /// <summary>
    /// A user control that represents a method call.
    /// </summary>
    public class DspMethodCallControl : DiagramControl
    {

        /// <summary>
        /// Stays null until the template is applied. UpdateIcon does nothing until then.
        /// </summary>
        private ContentPresenter _iconPresenter;

        /// <summary>
        /// Identifies the next part in the Diagram Control composition tree and builds visual structure of the control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template part must be a ContentPresenter, or the cast throws. If the part is
            // missing, the field stays null and no icon is ever shown.
            _iconPresenter = (ContentPresenter)GetTemplateChild("_iconPresenter");

            // Any IconData change that arrived before the template was applied was skipped, so the
            // icon is built now.
            UpdateIcon();
        }

        /// <summary>
        /// Called when [view model property changed].
        /// </summary>
        /// <param name="e">Provides data for the <see cref="PropertyChangedEventHandler"/> event.</param>
        protected override void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnViewModelPropertyChanged(e);

            // Only IconData changes, or changes to all properties, rebuild the icon. Other view
            // model changes leave the current icon in place.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName.Equals(LocalizationHelpers.NotLocalized("IconData")))
            {
                UpdateIcon();
            }
        }

        /// <summary>
        /// Updates the icon.
        /// </summary>
        private void UpdateIcon()
        {
            if (_iconPresenter != null)
            {
                _iconPresenter.Content = CreateIcon();
            }
        }

        /// <summary>
        /// Creates the icon.
        /// </summary>
        /// <returns><see cref="FrameworkElement"/> that contains the icon.</returns>
        internal FrameworkElement CreateIcon()
        {
            // With no target, or a target whose icon is the null image, the control falls back to
            // the MissingIcon template.
            if (MethodCallTarget != null && MethodCallTarget.GetIcon(MethodCall.Template) != PlatformImage.NullImage)
            {
                return new Image
                {
                    Source = (ImageSource)MethodCallTarget.GetIcon(MethodCall.Template)
                };
            }

            // Gives null if the MissingIcon resource is missing or is not a DataTemplate, which
            // leaves the presenter empty.
            return ((ViewModel.TryFindResource("MissingIcon") as DataTemplate)?.LoadContent() as FrameworkElement);
        }

        /// <summary>
        /// Gets the method call the view is based on.
        /// </summary>
        private MethodCall MethodCall => (MethodCall)((IElementViewModel)ViewModel).Element;

        /// <summary>
        /// Gets the method call target.
        /// </summary>
        public IMethodCallTarget MethodCallTarget => MethodCall?.SelectedMethodCallTarget;
    }
}
