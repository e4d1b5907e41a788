using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.LabVIEW.HtmlVI.Resources;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.HtmlVI.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.WebServer;

namespace NationalInstruments.HtmlVI.Design
{
    /// <summary>
    /// Commands for manipulating HtmlUrlImageViewModel.
    /// </summary>
    public static class HtmlUrlImageCommands
    {
        /// <summary>
        /// Array containing all currently supported HTML image formats.
        /// </summary>
        public static readonly string[] ImageExtensions =
        {
            ".png",
            ".bmp",
            ".jpg",
            ".jpeg",
            ".gif",
            ".svg",
            ".webp",
            ".ico",
        };
        
        /// <summary>
        /// All commands pertaining to the Default Value Symbol for the MocCommon.HtmlComponents HTML image.
        /// </summary>
        private static readonly ICommandEx BindHtmlUrlImageDefaultValueCompositeCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.HtmlUrlImageCommands_SourceTitle,
            UniqueId = "NI.StringCommands:BindHTMLUrlImageDefaultValueCompositeCommand",
        };

        /// <summary>
        /// Command to show the text box with the value/symbol for the Default Value Symbol for the MocCommon.HtmlComponents HTML image.
        /// </summary>
        public static readonly PropertySymbolCommand BindHtmlUrlImageDefaultValueCommand = new DefaultValuePropertySymbolCommand(HtmlUrlImageModel.SourceSymbol, PropertySymbolDataItemModel.GetCurrentAndDefaultCreator())
        {
            UIType = "textBox",
            UniqueId = "NI.HtmlImageCommands:BindHTMLUrlImageDefaultValueCommand",
        };

        /// <summary>
        /// Command to show the browse modal for selecting an image for the Default Value Symbol associated with the MocCommon.HtmlComponents HTML image.
        /// </summary>
        public static readonly ICommandEx BindHtmlUrlImageDefaultValueBrowseCommand = new ShellSelectionRelayCommand(OnBrowseForImage, CanBrowseForImage)
        {
            UniqueId = "NI.StringCommands:BindHTMLUrlImageDefaultValueBrowseCommand",
        };

        /// <summary>
        /// Determines whether the specified filename represents a supported image type.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns>
        ///   <c>true</c> if the specified filename is a supported image; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSupportedImage(string filename)
        {
            // ImageExtensions entries carry the leading dot, so the extension is compared in that
            // form, ignoring case.
            string extension = NationalInstruments.Core.IO.LongPath.GetExtension(filename);
            // A file name without an extension is never treated as a supported image.
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }

            return ImageExtensions.Any(ext => extension.Equals(ext, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Determines whether the specified envoy refers to a supported image file.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>
        ///   <c>true</c> if the envoy refers to a supported image file; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSupportedImage(Envoy envoy)
        {
            // The definition type is checked first. The storage path's extension is checked only
            // when the reference really is an ExternalFileType.
            return envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"
                   && envoy.ReferenceDefinition is ExternalFileType type
                   && IsSupportedImage(type.StoragePath);
        }

        /// <summary>
        /// Adds commands relating to selecting an HTML image to a command presentation context.
        /// </summary>
        /// <param name="context">Command presentatation context.</param>
        public static void AddImageUrlCommands(ICommandPresentationContext context)
        {
            // The star column lets the text box take the remaining width, and the Auto column fits
            // the ellipsis button. The layout's column count is read from this array, so the two
            // stay in step.
            var columnDefinitions = new[]
            {
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                new ColumnDefinition { Width = GridLength.Auto },
            };

            using (context.AddGroup(MocCommonCommands.SettingsRibbonGroupCommand))
            {
                // The composite group supplies the single row label, which is why the text box
                // below is added without its own label.
                using (context.AddGroup(BindHtmlUrlImageDefaultValueCompositeCommand, new NColumnLayoutFactory { CreateLabel = true, NumberOfColumns = columnDefinitions.Length, ColumnDefinitions = columnDefinitions, ColumnSpacing = 0 }))
                {
                    context.Add(BindHtmlUrlImageDefaultValueCommand, new TextBoxFactory { CreateLabel = false });
                    context.Add(BindHtmlUrlImageDefaultValueBrowseCommand, EllipsisButtonFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Determines whether the command for selecting a new image for the Default Value Symbol of an HtmlUrlImageViewModel can execute.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Current selection.</param>
        /// <param name="host">Composition host.</param>
        /// <param name="site">Document edit site.</param>
        /// <returns><c>True</c> if the command can execute; otherwise, <c>false</c>.</returns>
        private static bool CanBrowseForImage(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The tooltip is reset on every query so the "not in application component" text does
            // not stay after the selection changes.
            parameter.LabelTitle = LocalizedStrings.HtmlUrlImageCommands_SourceBrowseToolTip;
            // Only the first image view model in the selection decides whether browsing is
            // allowed. A selection with no image disables the command.
            var imageViewModel = selection.OfType<HtmlUrlImageViewModel>().FirstOrDefault();
            if (imageViewModel != null)
            {
                if (!IsInApplicationComponent(imageViewModel, out _, out _))
                {
                    parameter.LabelTitle = LocalizedStrings.HtmlUrlImageCommands_SourceBrowseToolTip_VINotInApplicationComponent;
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Executes the command for browsing to an image to assign to the Default Value Symbol of an HtmlUrlImageViewModel.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Currently selected view models.</param>
        /// <param name="host">Composition host.</param>
        /// <param name="site">Document edit site.</param>
        private static async void OnBrowseForImage(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Every selected image receives the chosen path, even though only the first image
            // decides the owning component.
            var imageViewModels = selection.OfType<HtmlUrlImageViewModel>().ToList();
            if (imageViewModels.Count == 0)
            {
                return;
            }

            // The first image's owning envoy and component are used as the browse root and the URL
            // base for all selected images.
            if (!IsInApplicationComponent(imageViewModels[0], out var owningEnvoy, out var componentDefinition))
            {
                NationalInstruments.Core.NIMessageBox.Show(LocalizedStrings.ClipboardConversionError_PanelNotInApplicationComponent);
                return;
            }

            // The dialog offers only items that pass IsSupportedImage. Only the first returned
            // envoy is used, and an empty result leaves every image unchanged.
            var imageEnvoy = (await HtmlComponentItemSelectionWindow.ShowDialogAsync(componentDefinition, IsSupportedImage, LocalizedStrings.HtmlImageBrowseWindow_Title, LocalizedStrings.HtmlImageBrowseWindow_NoSupportedImagesFound, false)).FirstOrDefault();
            if (imageEnvoy != null)
            {
                // The URL is relative to the owning envoy and is computed once for all selected
                // images.
                var urlPath = VIWebServerUrlHelpers.GetResourceRelativeUriPath(imageEnvoy, owningEnvoy);
                foreach (var imageViewModel in imageViewModels)
                {
                    var visualModel = imageViewModel.Model;
                    var defaultValueProvider = visualModel.GetDefaultValueProvider();
                    // Controls without a default value provider are skipped silently.
                    if (defaultValueProvider != null)
                    {
                        // Each control is changed in a transaction on its own model's transaction
                        // manager, so each change is committed separately.
                        using (var transaction = visualModel.TransactionManager.BeginTransaction("Set Default"))
                        {
                            defaultValueProvider.DefaultValue = urlPath;
                            // Resetting after assigning the default makes the current value take
                            // the new source as well.
                            defaultValueProvider.ResetToDefault();
                            transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the specified image view model is contained in an application component.
        /// </summary>
        /// <param name="imageViewModel">Image view model.</param>
        /// <param name="owningEnvoy">The owning envoy.</param>
        /// <param name="componentDefinition">The component definition.</param>
        /// <returns><c>True</c> if the <paramref name="imageViewModel"/> is contained in an application component.</returns>
        private static bool IsInApplicationComponent(
            HtmlUrlImageViewModel imageViewModel,
            out Envoy owningEnvoy,
            out ComponentDefinition componentDefinition)
        {
            owningEnvoy = imageViewModel.Model.ServiceScopingEnvoy;
            componentDefinition = owningEnvoy.GetOwningComponentDefinitionEnvoy()?.GetAssociatedComponentDefinition();
            // The result is true only when both the envoy and the definition exist and the
            // component type is Application.
            return owningEnvoy != null && componentDefinition != null && componentDefinition.ComponentType == ComponentType.Application;
        }
    }
}
