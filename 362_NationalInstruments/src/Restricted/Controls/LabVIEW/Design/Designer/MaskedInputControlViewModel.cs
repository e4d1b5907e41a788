using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for the LVPasswordBox.
    /// </summary>
    public class MaskedInputControlViewModel : PanelControlViewModel
    {
        /// <summary>
        /// Creates a MaskedInputControlViewModel for the given MaskedInputControlModel.
        /// </summary>
        /// <param name="model">Element model.</param>
        public MaskedInputControlViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the ResourceUri that represents the panel control's ForegroundResource.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MaskedInputControlViewModel), "Resources/FrontPanel/NeutralMaskedInputControl");

        /// <summary>
        /// Gets whether the main indicator should be sized to match its content at any time.
        /// </summary>
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => true;

        /// <summary>
        /// Creates a MaskedInputControl view for a MaskedInputControlModel.
        /// </summary>
        /// <returns>A MaskedInputControl that will be managed externally.</returns>
        public override object CreateView()
        {
            LVPasswordBox passwordBox = new LVPasswordBox();
            // The handler is attached once here and never detached, so it lives as long as this
            // view.
            passwordBox.PasswordChanged += PasswordBoxPasswordChanged;
            return passwordBox;
        }

        /// <summary>
        /// Handle the PasswordChanged event.
        /// </summary>
        /// <param name="sender">PasswordBox object.</param>
        /// <param name="args">Event argument.</param>
        private void PasswordBoxPasswordChanged(object sender, ValueChangedEventArgs<string> args)
        {
            // Both casts throw if the model or view is of another type; this handler assumes the
            // pair made by CreateView.
            MaskedInputControlModel maskedInputModel = (MaskedInputControlModel)Model;
            LVPasswordBox passwordBoxView = (LVPasswordBox)ProxiedElement;

            // On Commit
            if (passwordBoxView.Password != maskedInputModel.MaskedValue)
            {
                // A user-purpose transaction makes each committed password change one undo step.
                using (IActiveTransaction transaction = maskedInputModel.TransactionManager.BeginTransaction(
                    "Update value", TransactionPurpose.User))
                {
                    maskedInputModel.MaskedValue = passwordBoxView.Password;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Handle the property changed.
        /// </summary>
        /// <param name="identifier">Identifier of the property.</param>
        /// <param name="value">New value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The cast throws if the proxied element is not an LVPasswordBox, so this only works
            // with views from CreateView.
            LVPasswordBox passwordBox = (LVPasswordBox)ProxiedElement;
            switch (identifier.Name)
            {
                case "MaskedValue":
                    passwordBox.Password = (string)value;
                    break;

                // The view is always kept editable; the read-only state is passed to
                // SetRenderIndicator instead of to IsReadOnly.
                case "IsReadOnly":
                    ((LVPasswordBox)ProxiedElement).IsReadOnly = false;
                    ViewAppearance.SetRenderIndicator(passwordBox, (bool)value);
                    break;

                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }
    }
}
