using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher.View;

namespace NationalInstruments.Shell.Launcher
{
    // Written new (declared in no part of this generation): the launcher page's control that the product feature sets
    // (246, 329) create; it shows the content of the application's pre-launcher content providers (246's market segment
    // chooser) one after another, then the launcher's selected page.

    /// <summary>The launcher's control.</summary>
    public class LauncherControl : ContentControl, ILauncherContainerControl
    {
        private ILauncherViewModel _viewModel;

        /// <summary>Creates the launcher control of a composition host (its shared launcher view model), showing first the
        /// content the application's feature set offers before the launcher.</summary>
        /// <param name="host">The composition host.</param>
        /// <returns>The control.</returns>
        public static LauncherControl Create(ICompositionHost host)
        {
            var control = new LauncherControl { ViewModel = host.GetSharedExportedValue<ILauncherViewModel>() };
            var featureSet = host.GetSharedExportedValueOrDefault<IApplicationFeatureSet>();
            control.ShowNextPreLauncherContent(new Queue<IPreLauncherContentProvider>(featureSet.QueryService<IPreLauncherContentProvider>()));
            return control;
        }

        /// <inheritdoc />
        public ILauncherViewModel ViewModel
        {
            get { return _viewModel; }
            set
            {
                _viewModel = value;
                DataContext = value;
            }
        }

        private void ShowNextPreLauncherContent(Queue<IPreLauncherContentProvider> providers)
        {
            while (providers.Count > 0)
            {
                var content = providers.Dequeue().CreateContent();
                if (content != null)
                {
                    EventHandler finished = null;
                    finished = (sender, e) =>
                    {
                        content.Finished -= finished;
                        ShowNextPreLauncherContent(providers);
                    };
                    content.Finished += finished;
                    Content = content;
                    return;
                }
            }
            // The launcher itself: its selected page, the welcome page when none is selected yet.
            if (ViewModel != null)
            {
                ViewModel.SelectedPage = ViewModel.SelectedPage ?? ViewModel.GetViewModelForPage(CommonPageIdentifiers.WelcomePageId);
                SetBinding(ContentProperty, new Binding(nameof(ILauncherViewModel.SelectedPage)) { Source = ViewModel });
            }
        }
    }
}
