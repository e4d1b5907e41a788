/*
 * MEF-exported push-command content bound to the StudioWindow keyword that puts the avatar on the
 * menu bar. When application content is created, it queries the shared IApplicationFeatureSet for
 * IUserAccountClient services and adds nothing if none is registered. Otherwise it adds one shell
 * command whose visual factory calls CreateView.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    [PartMetadata("ExportIdentifier", "{7300F35A-FAD4-4A41-8C3C-A431AC7B6DA8}")]
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    internal class UserAccountAvatarOverlay : PushCommandContent
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);
            var useraccountclient = Host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<IUserAccountClient>().FirstOrDefault();

            if (useraccountclient == null)
            {
                return;
            }

            using (PushedViewHelpers.AddMenuBarContentBuilder(context))
            {
                context.Add(new ShellRelayCommand { UniqueId = "NI.ShellCommands:UserAccount.AccountInfo", Weight = 0.2 }, new NonReusableDelegateVisualFactory(CreateView));
            }
        }

        /// <summary>
        /// Each call returns a new AvatarControl with its own view model.
        /// </summary>
        public PlatformVisual CreateView()
        {
            return new AvatarControl(Host);
        }
    }
}
