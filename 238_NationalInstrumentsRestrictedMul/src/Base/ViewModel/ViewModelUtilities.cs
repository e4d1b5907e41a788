/*
 * Extension helpers that node view models and their command contexts use to build node images,
 * icons and configuration-pane content. The image helpers wrap a resource location in
 * ViewModelImageData, either stretched across the node or placed at its top-left corner.
 * LoadCompositeNodeImage puts a stock rectangle background beneath a foreground image. The command
 * helpers open groups on an ICommandPresentationContext and add radio, configure, modes and
 * representation commands inside them. Each overload that takes a type and a path builds a
 * ResourceUri and passes it on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel
{
    public static class ViewModelUtilities
    {
        public static ViewModelImageData LoadStretchedImage(
            this NodeViewModel viewModel,
            Type assemblyType,
            string imagePath)
        {
            return LoadStretchedImage(viewModel, new ResourceUri(assemblyType, imagePath));
        }

        public static ViewModelImageData LoadStretchedImage(this NodeViewModel viewModel, ResourceUri imageUri)
        {
            ViewModelImageData image = new ViewModelImageData(viewModel)
            { ImageUri = imageUri };
            
            // Stretch.Fill with stretched alignment scales the image to the full bounds, ignoring
            // its aspect ratio.
            image.Stretch = Stretch.Fill;
            image.HorizontalAlignment = HorizontalAlignment.Stretch;
            image.VerticalAlignment = VerticalAlignment.Stretch;
            return image;
        }

        public static ViewModelImageData LoadAlignedImage(
            this NodeViewModel viewModel,
            Type assemblyType,
            string imagePath)
        {
            return LoadAlignedImage(viewModel, new ResourceUri(assemblyType, imagePath));
        }

        public static ViewModelImageData LoadAlignedImage(this NodeViewModel viewModel, ResourceUri imageUri)
        {
            // Unlike LoadStretchedImage, this sets no Stretch; the image is only aligned to the
            // top and left.
            ViewModelImageData image = new ViewModelImageData(viewModel)
            { ImageUri = imageUri,
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Left};
            
            return image;
        }

        public static IEnumerable<ViewModelImageData> LoadCompositeNodeImage(
            this NodeViewModel viewModel,
            string foregroundImageName)
        {
            return LoadCompositeNodeImage(viewModel, foregroundImageName, null);
        }

        public static IEnumerable<ViewModelImageData> LoadCompositeNodeImage(
            this NodeViewModel viewModel,
            string foregroundImageName,
            Action<ViewModelImageData> foregroundImageModifierAction)
        {
            // The name is taken as relative to Editor/NodeResources and resolved against
            // DspDiagramResourceLocator, so "Filter.png" becomes Editor/NodeResources/Filter.png.
            string imagePath = "Editor/NodeResources/" + foregroundImageName;
            
            return LoadCompositeNodeImage(viewModel, typeof(DspDiagramResourceLocator), imagePath, foregroundImageModifierAction);
        }

        public static IEnumerable<ViewModelImageData> LoadCompositeNodeImage(
            this NodeViewModel viewModel,
            Type assemblyType,
            string foregroundImagePath,
            Action<ViewModelImageData> foregroundImageModifierAction)
        {
            return LoadCompositeNodeImage(viewModel, new ResourceUri(assemblyType, foregroundImagePath), foregroundImageModifierAction);
        }

        public static IEnumerable<ViewModelImageData> LoadCompositeNodeImage(
            this NodeViewModel viewModel,
            ResourceUri foregroundImageUri,
            Action<ViewModelImageData> foregroundImageModifierAction)
        {
            // This method is an iterator, so nothing loads and the modifier does not run until the
            // result is enumerated. Each enumeration builds new images and runs the modifier
            // again. The background is yielded first and the foreground second.
            yield return viewModel.LoadStockBackgroundImage();
            
            var foregroundImage = viewModel.LoadAlignedImage(foregroundImageUri);
            
            // The optional modifier can change the foreground image before it is yielded; a null
            // modifier skips this step.
            foregroundImageModifierAction?.Invoke(foregroundImage);

            yield return foregroundImage;
        }

        public static ViewModelImageData LoadStockBackgroundImage(this NodeViewModel viewModel)
        {
            return viewModel.LoadStretchedImage(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_PrimitiveRectangle");
        }        
        
        public static NineGridData LoadLocalIcon(this NodeViewModel viewModel, string iconPath)
        {
            // Local icons are addressed as component paths under Editor inside
            // NationalInstruments.Labview.DspDiagram, while LoadGlobalIcon passes its path
            // unchanged.
            string absoluteIconPath = "/NationalInstruments.Labview.DspDiagram;component/Editor/" + iconPath;

            return NodeConfigurationHelper.GetImageData(absoluteIconPath, viewModel);
        }
        
        public static RenderDataCollection LoadLocalIconCollection(this NodeViewModel viewModel, string iconPath)
        {
            return new RenderDataCollection(LoadLocalIcon(viewModel, iconPath));
        }
        
        public static NineGridData LoadGlobalIcon(this NodeViewModel viewModel, string iconPath)
        {
            return NodeConfigurationHelper.GetImageData(iconPath, viewModel);
        }
        
        public static IEnumerable<NineGridData> CompositeIconImage(this IEnumerable<RenderData> renderData)
        {
            // Lazily keeps only the NineGridData items and sets each item's vertical alignment to
            // Center on the item itself, so the caller's objects change as they are enumerated.
            foreach (var nineGridData in renderData.OfType<NineGridData>())
            {
                nineGridData.VerticalAlignment = VerticalAlignment.Center;
                yield return nineGridData;
            }
        }

        public static void AddRadioButtonGroup(this ICommandPresentationContext context, ICommandEx radioButtonGroup, params ICommandEx[] commands)
        {
            // Commands added inside the using block go into the radio group that AddGroup opened
            // with the configuration-pane layout.
            using (context.AddGroup(radioButtonGroup, RadioGroupLayoutFactory.ForConfigurationPane))
            {
                commands.SafeForEach(context.Add);
            }
        }
        
        public static void AddRadioButtonGroup(this ICommandPresentationContext context, ICommandEx radioButtonGroup, IEnumerable<ICommandEx> commands)
        {
            using (context.AddGroup(radioButtonGroup, RadioGroupLayoutFactory.ForConfigurationPane))
            {        
                commands.SafeForEach(context.Add);
            }
        }

        /// <summary>
        /// A single group command shared by all callers, created when the class is first used; its
        /// id is built by GenerateUniqueCommandId from Node and ConfigureGroup.
        /// </summary>
        private static readonly ICommandEx _configureGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ViewModel_ConfigureRibbonGroupCommand_Label,
            UniqueId = GeneralUtilities.GenerateUniqueCommandId("Node", "ConfigureGroup"),
            Weight = 0.51f,
        };

        public static void AddConfigureGroup(this ICommandPresentationContext context, Action configureAction)
        {
            // The configure button goes into the shared configure group, which sits inside the
            // configuration pane content. A new command is created on each call; it ignores its
            // parameter, host and site and only runs configureAction.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(_configureGroupCommand))
            {
                var command = new ShellRelayCommand(
                    (p, host, site) =>
                    {
                        configureAction();
                        return;
                    })
                {
                    UniqueId = GeneralUtilities.GenerateUniqueCommandId("Node", "Configure"),
                    LabelTitle = LocalizedStrings.ViewModel_CreateConfigureCommand_Label,
                    UIType = "button",
                    LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), "Resources/Configure_32x32.png"),
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), "Resources/Configure_16x16.png"),
                };

                context.Add(command);
            }
        }

        public static void AddModesGroup(this ICommandPresentationContext context, NodeViewModel viewModel, string paletteIdentifier)
        {
            var modesCommandsTask = viewModel.GetModesCommandsAsync(paletteIdentifier);        
            // If the modes are not ready yet, nothing is added now. When the task finishes,
            // InvalidateRequerySuggested runs on the caller's synchronization context so WPF
            // queries its commands again, and a later call finds the task complete.
            if (!modesCommandsTask.IsCompleted)
            {
                modesCommandsTask.ContinueWith(
                    t => CommandManager.InvalidateRequerySuggested(),
                    TaskScheduler.FromCurrentSynchronizationContext());
                return;
            }
            // Reading Result on a completed task that faulted throws, so a failed lookup surfaces
            // here.
            var modesCommands = modesCommandsTask.Result.ToArray();
            if (modesCommands.Any())
            {
                // A static text heading is added first, then one combo box for each mode command,
                // with a label only when the command has a label title.
                context.Add(ConfigurationPaneCommands.ModesGroupCommand, StaticTextFactory.ForConfigurationPane);
                
                modesCommands.SafeForEach(command =>
                    context.Add(command,
                                new ChoiceComboBoxFactory
                                {
                                    CreateLabel = !string.IsNullOrEmpty(command.LabelTitle)
                                }));
            }
        }
        
        public static void AddRepresentationGroup(this ICommandPresentationContext context, NodeViewModel viewModel, ValriTor dataType, DataTypeCommand command)
        {
            // Boolean data types get no representation group and no type picker.
            if (!dataType.IsBoolean())
            {
                using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                {
                    TypePickerHelpers.AddTypePicker(context, command);
                }
            }
        }

        public static bool UpdateDataTypeCommand<TViewModel>(this ICommandParameter command, bool showAuto) where TViewModel : IViewModel
        {
            // Only a DataTypeCommandParameter is configured: numeric and fixed-point types are
            // shown, other types are hidden, and the selection filter accepts only view models of
            // type TViewModel. Any other parameter is left unchanged, and the method returns true
            // in both cases.
            DataTypeCommandParameter param = command as DataTypeCommandParameter;
            if (param != null)
            {
                param.SelectionFilter = (vm) => vm is TViewModel;
                param.ShowFixedPoint = true;
                param.ShowNumericTypes = true;
                param.ShowOtherTypes = false;
                param.ShowAuto = showAuto;
                param.AutoToolTipText = LocalizedStrings.ViewModel_AdaptToWired_ToolTip;
            }
            return true;
        }
    }
}
