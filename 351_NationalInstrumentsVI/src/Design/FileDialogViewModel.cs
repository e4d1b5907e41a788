/*
 * Provides the designer view model for a file dialog node, exposing three model settings (multiple
 * selection, new-or-existing mode and file-or-folder selection mode) both as bindable properties
 * and as static shell commands. Each property setter and command handler writes the chosen value
 * to every selected FileDialog inside one user transaction. The can-execute handlers set each
 * command's checked state from the current selection and always report the command as enabled.
 * ModelPropertyChanged relays model property changes as view model notifications.
 * CreateCommandContent places the commands in the configuration pane as two combo boxes and a
 * checkbox.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using FileDialog = NationalInstruments.VI.SourceModel.FileDialog;

namespace NationalInstruments.VI.Design
{
   /// <summary>
   /// The FileDialog designer view model class.
   /// </summary>
   public sealed class FileDialogViewModel : NodeViewModel
   {
      /// <summary>
      /// Shared prefix for the UniqueId of the combo-box commands and the pane group;
      /// AllowMultipleItemsCommand builds its id without this prefix.
      /// </summary>
      internal static readonly string FileDialogCommandsUniqueIdPrefix = "NI.FileDialogCommands:";

      /// <summary>
      /// Static command for controlling setting the AllowMultipleSelection property.
      /// </summary>
      public static readonly ICommandEx AllowMultipleItemsCommand = new ShellSelectionRelayCommand(
         HandleAllowMultipleItemsCommand,
         HandleCanAllowMultipleItemsCommand)
      {
         LabelTitle = LocalizedStrings.AllowMultipleItemsCommandLabel,
         UniqueId = "NI.VIDesign:AllowMultipleItems",
         SmallImageSource =
            (ImageSource)
            VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/AllowMultipleItems_16x16.png"),
         LargeImageSource =
            (ImageSource)
            VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/AllowMultipleItems_32x32.png"),
         UIType = "checkBox"
      };

      /// <summary>
      /// Static command for controlling setting the NewOrExistingMode property.
      /// </summary>
      public static readonly ICommandEx NewOrExistingCommand = new ShellSelectionRelayCommand(
         ChangeNewOrExisting)
      {
         LabelTitle = LocalizedStrings.NewOrExistingCommandLabel,
         UniqueId = FileDialogCommandsUniqueIdPrefix + "NewOrExistingCommand"
      };

      /// <summary>
      /// Static command for controlling setting the NewOrExistingMode property.
      /// </summary>
      public static readonly ICommandEx NewOrExistingNewFile = new ShellSelectionRelayCommand(
         ChangeNewOrExisting,
         CanChangeNewOrExisting)
      {
         LabelTitle = LocalizedStrings.NewOrExistingNewFileLabel,
         PopupMenuParent = NewOrExistingCommand,
         UniqueId = FileDialogCommandsUniqueIdPrefix + "NewOrExistingNewFile"
      }.SetParameter(Dfir.NewOrExisting.New);

      /// <summary>
      /// Static command for controlling setting the NewOrExistingMode property.
      /// </summary>
      public static readonly ICommandEx NewOrExistingExisting = new ShellSelectionRelayCommand(
         ChangeNewOrExisting,
         CanChangeNewOrExisting)
      {
         LabelTitle = LocalizedStrings.NewOrExistingExistingLabel,
         PopupMenuParent = NewOrExistingCommand,
         UniqueId = FileDialogCommandsUniqueIdPrefix + "NewOrExistingExisting"
      }.SetParameter(Dfir.NewOrExisting.Existing);

      /// <summary>
      /// Static command for controlling setting the NewOrExistingMode property.
      /// </summary>
      public static readonly ICommandEx NewOrExistingNewOrExisting = new ShellSelectionRelayCommand(
         ChangeNewOrExisting,
         CanChangeNewOrExisting)
      {
         LabelTitle = LocalizedStrings.NewOrExistingNewOrExistingLabel,
         PopupMenuParent = NewOrExistingCommand,
         UniqueId = FileDialogCommandsUniqueIdPrefix + "NewOrExistingNew"
      }.SetParameter(Dfir.NewOrExisting.NewOrExisting);

      /// <summary>
      /// Static command for controlling setting the FileDialogSelectionMode property.
      /// </summary>
      public static readonly ICommandEx FileDialogSelectionModeCommand = new ShellSelectionRelayCommand(
         ChangeFileDialogSelectionMode)
      {
         LabelTitle = LocalizedStrings.FileDialogSelectionModeFileOrFolderLabel,
         UniqueId = FileDialogCommandsUniqueIdPrefix + "FileDialogSelectionModeCommand"
      };

      /// <summary>
      /// Static command for controlling setting the FileDialogSelectionMode property.
      /// </summary>
      public static readonly ICommandEx FileDialogSelectionModeFile = new ShellSelectionRelayCommand(
         ChangeFileDialogSelectionMode,
         CanChangeFileDialogSelectionMode)
      {
         LabelTitle = LocalizedStrings.FileDialogSelectionModeFileLabel,
         PopupMenuParent = FileDialogSelectionModeCommand,
         UniqueId = FileDialogCommandsUniqueIdPrefix + "FileDialogSelectionModeFile"
      }.SetParameter(Dfir.FileDialogSelectionMode.File);

      /// <summary>
      /// Static command for controlling setting the FileDialogSelectionMode property.
      /// </summary>
      public static readonly ICommandEx FileDialogSelectionModeFolder = new ShellSelectionRelayCommand(
         ChangeFileDialogSelectionMode,
         CanChangeFileDialogSelectionMode)
      {
         LabelTitle = LocalizedStrings.FileDialogSelectionModeFolderLabel,
         PopupMenuParent = FileDialogSelectionModeCommand,
         UniqueId = FileDialogCommandsUniqueIdPrefix + "FileDialogSelectionModeFolder"
      }.SetParameter(Dfir.FileDialogSelectionMode.Folder);

      /// <summary>
      /// Static command for controlling setting the FileDialogSelectionMode property.
      /// </summary>
      public static readonly ICommandEx FileDialogSelectionModeFileOrFolder = new ShellSelectionRelayCommand(
         ChangeFileDialogSelectionMode,
         CanChangeFileDialogSelectionMode)
      {
         LabelTitle = LocalizedStrings.FileDialogSelectionModeFileOrFolderLabel,
         PopupMenuParent = FileDialogSelectionModeCommand,
         UniqueId = FileDialogCommandsUniqueIdPrefix + "FileDialogSelectionModeFileOrFolder"
      }.SetParameter(Dfir.FileDialogSelectionMode.FileOrFolder);

      /// <summary>
      /// Initializes a new instance of the <see cref="FileDialogViewModel"/> class.
      /// </summary>
      /// <param name="element"><see cref="FileDialog"/> element for which the view model provides view logic.</param>
      public FileDialogViewModel(NationalInstruments.VI.SourceModel.FileDialog element)
         : base(element)
      {
      }

      /// <summary>
      /// Gets a URI that identifies the icon representing the Node that this <see cref="NodeViewModel"/> represents.
      /// </summary>
      protected override ResourceUri ForegroundUri
      {
         get
         {
            // A new ResourceUri is built on every read, locating the icon path relative to the
            // VIModelResources type.
            return new ResourceUri(typeof(VIModelResources), "Design/Resources/FileDialog");
         }
      }

      /// <summary>
      /// Gets or sets whether multiple file or directory selections are allowed from the file picker dialog.
      /// </summary>
      public bool AllowMultipleSelection
      {
         // GetProperty reads the value across the view model's Elements and the result is unboxed
         // as bool, so it must come back as a bool.
         get { return (bool)GetProperty<FileDialog>(c => c.AllowMultipleSelection); }
         set
         {
            // One transaction wraps the writes to all elements so that the edits to a
            // multi-selection are committed together by the single Commit call.
            using (var txn = TransactionManager.BeginTransaction("MultiSelect", TransactionPurpose.User))
            {
               foreach (var element in Elements)
               {
                  ((FileDialog)element).AllowMultipleSelection = value;
               }
               txn.Commit();
            }
         }
      }

      /// <summary>
      /// Gets or sets whether the file dialog can accept a new file, an existing file, or both.
      /// </summary>
      public int NewOrExisting
      {
         // The enum is exposed as int for binding; the setter casts the int straight back to
         // NewOrExisting, and C# accepts any int in such a cast, so callers must pass a defined
         // value.
         get { return (int)GetProperty<FileDialog>(c => c.NewOrExistingMode); }
         set
         {
            using (var txn = TransactionManager.BeginTransaction("NewOrExistingMode", TransactionPurpose.User))
            {
               foreach (var element in Elements)
               {
                  ((FileDialog)element).NewOrExistingMode = (NewOrExisting)value;
               }
               txn.Commit();
            }
         }
      }

      /// <summary>
      /// Gets or sets the file dialog selection mode.
      /// </summary>
      public int FileDialogSelectionMode
      {
         // Same int-to-enum pattern as NewOrExisting: the getter unboxes the enum as int and the
         // setter casts any int back to FileDialogSelectionMode unchecked.
         get { return (int)GetProperty<FileDialog>(c => c.FileDialogSelectionMode); }
         set
         {
            using (var txn = TransactionManager.BeginTransaction("FileDialogSelectionMode", TransactionPurpose.User))
            {
               foreach (var element in Elements)
               {
                  ((FileDialog)element).FileDialogSelectionMode = (FileDialogSelectionMode)value;
               }
               txn.Commit();
            }
         }
      }

      /// <inheritdoc />
      public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
      {
         // The base handling runs first; the switch then raises notifications only for the three
         // properties this class adds, and other names are ignored here.
         base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

         switch (propertyName)
         {
            case "AllowMultipleSelection":
               NotifyPropertyChanged("AllowMultipleSelection");
               break;
            // The model property name differs from the view model property, so NewOrExistingMode
            // is translated to NewOrExisting; the other two names pass through unchanged.
            case "NewOrExistingMode":
               NotifyPropertyChanged("NewOrExisting");
               break;
            case "FileDialogSelectionMode":
               NotifyPropertyChanged("FileDialogSelectionMode");
               break;
         }
      }

      private static bool HandleCanAllowMultipleItemsCommand(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         ICompositionHost host,
         DocumentEditSite site)
      {
         // The parameter may not be checkable, in which case no checked state is set, but the
         // command is still reported as enabled.
         ICheckableCommandParameter checkableParameter = parameter as ICheckableCommandParameter;
         if (checkableParameter != null)
         {
            // The checked state is computed over every FileDialogViewModel in the selection, using
            // each view model's AllowMultipleSelection value.
            checkableParameter.IsChecked =
               CommandHelpers.GetCheckedState(selection.OfType<FileDialogViewModel>(), vm => vm != null && vm.AllowMultipleSelection);
         }
         return true;
      }

      private static void HandleAllowMultipleItemsCommand(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         ICompositionHost host,
         DocumentEditSite site)
      {
         // WhereNotNull drops null entries, so the toggle acts only on real file dialog view
         // models; an empty result leaves everything unchanged.
         IEnumerable<FileDialogViewModel> viewModels = selection.OfType<FileDialogViewModel>().WhereNotNull();
         if (viewModels.Any())
         {
            bool? checkedState = CommandHelpers.GetCheckedState(viewModels, vm => vm != null && vm.AllowMultipleSelection);
            // This is true only when GetCheckedState returns exactly true; false or null both give
            // false.
            bool setChecked = checkedState != null && checkedState == true;
            // The outer transaction is taken from the first view model; each property setter below
            // opens its own transaction inside it.
            using (var txn = viewModels.First().TransactionManager.BeginTransaction("Set AllowMultipleSelection", TransactionPurpose.User))
            {
               // Toggle: when the selection currently reads as checked (true), every dialog is set
               // to false; for any other state every dialog is set to true. For example, if the
               // state is false, the dialogs all become true.
               viewModels.ForEach(vm => vm.AllowMultipleSelection = !setChecked);
               txn.Commit();
            }
         }
      }

      /// <summary>
      /// Only the first selected item is inspected, so the checked state of the menu items reflects
      /// the first item alone.
      /// </summary>
      private static NewOrExisting CheckNewOrExisting(IEnumerable<IViewModel> selection)
      {
         // The as cast yields null for a non-FileDialog model, and FirstOrDefault yields null for
         // an empty selection; both cases fall back to Existing.
         FileDialog node = selection.Select(f => f.Model as FileDialog).FirstOrDefault();
         if (node == null)
         {
            return Dfir.NewOrExisting.Existing;
         }

         return node.NewOrExistingMode;
      }

      private static void ChangeNewOrExisting(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         ICompositionHost host,
         DocumentEditSite site)
      {
         // The value comes from SetParameter on the submenu command that was invoked, for example
         // Dfir.NewOrExisting.New for NewOrExistingNewFile.
         NewOrExisting setMode = (NewOrExisting)parameter.Parameter;
         // Materialising once avoids enumerating the selection twice; an existing array is reused
         // as is.
         IViewModel[] selectedItems = selection as IViewModel[] ?? selection.ToArray();
         // The selection must be non-empty and its first model must be a FileDialog: First throws
         // on an empty array, and the cast throws for any other model type.
         using (IActiveTransaction txn = ((FileDialog)selectedItems.First().Model).TransactionManager.BeginTransaction("Set property", TransactionPurpose.User))
         {
            // OfType skips any non-FileDialog models, so only file dialog nodes receive the new
            // mode.
            var nodes = selectedItems
               .Select(viewModel => viewModel.Model)
               .OfType<FileDialog>();
            foreach (var element in nodes)
            {
               element.NewOrExistingMode = setMode;
            }

            txn.Commit();
         }
      }

      private static bool CanChangeNewOrExisting(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         ICompositionHost host,
         DocumentEditSite site)
      {
         // The parameter is cast directly to ICheckableCommandParameter, so these handlers assume
         // a checkable parameter.
         NewOrExisting setMode = (NewOrExisting)parameter.Parameter;
         NewOrExisting currentMode = CheckNewOrExisting(selection);
         ((ICheckableCommandParameter)parameter).IsChecked = currentMode == setMode;
         return true;
      }

      private static FileDialogSelectionMode CheckFileDialogSelectionMode(IEnumerable<IViewModel> selection)
      {
         // Same first-item lookup as CheckNewOrExisting; an empty selection or a non-FileDialog
         // first model falls back to File.
         FileDialog node = selection.Select(f => f.Model as FileDialog).FirstOrDefault();
         if (node == null)
         {
            return Dfir.FileDialogSelectionMode.File;
         }

         return node.FileDialogSelectionMode;
      }

      private static void ChangeFileDialogSelectionMode(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         ICompositionHost host,
         DocumentEditSite site)
      {
         // The mode comes from the SetParameter value of the invoked item, for example
         // Dfir.FileDialogSelectionMode.Folder.
         FileDialogSelectionMode mode = (FileDialogSelectionMode)parameter.Parameter;
         IViewModel[] selectedItems = selection as IViewModel[] ?? selection.ToArray();
         // The same precondition as ChangeNewOrExisting applies: a non-empty selection whose first
         // model is a FileDialog.
         using (IActiveTransaction txn = ((FileDialog)selectedItems.First().Model).TransactionManager.BeginTransaction("Set property", TransactionPurpose.User))
         {
            // Non-FileDialog models are filtered out before the mode is written.
            var nodes = selectedItems
               .Select(viewModel => viewModel.Model)
               .OfType<FileDialog>();
            foreach (var element in nodes)
            {
               element.FileDialogSelectionMode = mode;
            }

            txn.Commit();
         }
      }

      private static bool CanChangeFileDialogSelectionMode(
         ICommandParameter parameter,
         IEnumerable<IViewModel> selection,
         ICompositionHost host,
         DocumentEditSite site)
      {
         var fileDialogMode = (FileDialogSelectionMode)parameter.Parameter;
         // The checked state is decided by the first node only: the item whose parameter equals
         // that node's mode is checked.
         var currentMode = CheckFileDialogSelectionMode(selection);
         ((ICheckableCommandParameter)parameter).IsChecked = currentMode == fileDialogMode;
         return true;
      }

      /// <inheritdoc />
      public override void CreateCommandContent(ICommandPresentationContext context)
      {
         // The base content is added first; the using scopes then nest the groups, and disposing
         // each scope closes its group, so the nesting below decides the pane layout.
         base.CreateCommandContent(context);
         using (context.AddConfigurationPaneContent())
         {
            var group = new ShellRelayCommand()
            {
               LabelTitle = LocalizedStrings.FileDialogOptionsLabel,
               UniqueId = FileDialogCommandsUniqueIdPrefix + "FileDialogOptions"
            };

            // The outer options group holds, in order, the new-or-existing combo box, the
            // selection-mode combo box and the multiple-items checkbox.
            using (context.AddGroup(group))
            {
               // The parent command acts as the combo box, and the three commands added inside its
               // scope become its items; their CanChange handlers mark the current mode.
               using (var cbGroup = context.AddGroup(NewOrExistingCommand, ComboBoxLayoutFactory.ForConfigurationPane))
               {
                  context.Add(NewOrExistingNewFile);
                  context.Add(NewOrExistingExisting);
                  context.Add(NewOrExistingNewOrExisting);
               }
               // Same combo-box pattern for the selection mode, with the File, Folder and
               // FileOrFolder items.
               using (context.AddGroup(FileDialogSelectionModeCommand, ComboBoxLayoutFactory.ForConfigurationPane))
               {
                  context.Add(FileDialogSelectionModeFile);
                  context.Add(FileDialogSelectionModeFolder);
                  context.Add(FileDialogSelectionModeFileOrFolder);
               }
               // Added outside both combo scopes, so it appears as a separate checkbox (its UIType
               // is checkBox) inside the options group.
               context.Add(AllowMultipleItemsCommand);
            }
         }
      }
   }
}
