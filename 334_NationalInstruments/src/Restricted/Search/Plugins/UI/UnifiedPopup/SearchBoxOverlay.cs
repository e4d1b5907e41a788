/*
 * Exports push-command content for the "StudioWindow" keyword that, after the base content is
 * created, adds a relay command identified as "UpperRightSearchBox" inside a title-bar content
 * builder scope, with its visual produced by CreateView.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    [PartMetadata("ExportIdentifier", "{9975DAD2-1486-46D1-8DC8-92A92A63CA34}")]
    internal sealed class SearchBoxOverlay : PushCommandContent
    {
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);
            // The command is added inside this using block, so it is registered before the builder
            // is disposed.
            using (PushedViewHelpers.AddTitleBarContentBuilder(context))
            {
                context.Add(new ShellRelayCommand()
                            {
                                UniqueId = "UpperRightSearchBox",
                                Weight = 0.4
                            },
                            new NonReusableDelegateVisualFactory(CreateView));
            }
        }

        /// <summary>
        /// Passed as the factory delegate; each call returns a new UpperRightSearchBox.
        /// </summary>
        public PlatformVisual CreateView()
        {
            return new UpperRightSearchBox();
        }
    }
}
