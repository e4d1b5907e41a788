/*
 * Adds the account avatar to the studio window's menu bar when the application registers an
 * IUserAccountClient. CreateApplicationContent checks for a client, then registers a shell command
 * whose view comes from CreateView. CreateView builds a new AvatarControl with the imported host
 * on every call.
 */
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;

using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    [PartMetadata("ExportIdentifier", "{7300F35A-FAD4-4A41-8C3C-A431AC7B6DA8}")]
    [BindsToKeyword("StudioWindow")]
    [ExportPushCommandContent]
    internal class UserAccountAvatarOverlay : PushCommandContent
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);

            var userAccountClient = Host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<IUserAccountClient>().FirstOrDefault();
            // Without a registered client nothing is added, which also keeps
            // AvatarViewModel.OnLoaded from throwing for lack of one.
            if (userAccountClient == null) return;

            using (context.AddMenuBarContentBuilder())
            {
                context.Add(new ShellRelayCommand
                {
                    UniqueId = "NI.ShellCommands:UserAccount.AccountInfo",
                    Weight = 0.2
                }, new NonReusableDelegateVisualFactory(CreateView));
            }
        }

        public PlatformVisual CreateView()
        {
            PlatformVisual avatar = new AvatarControl(Host);
            return avatar;
        }

    }
}
