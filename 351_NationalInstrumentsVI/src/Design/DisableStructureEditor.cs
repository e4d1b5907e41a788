/*
 * Editor view model for a disable structure on a block diagram, wrapping the DisableStructure
 * model and its DisableDiagram subdiagrams. Each edit (append, insert before or after, duplicate,
 * delete, set default, toggle enable or disable, delete empty diagrams) is wrapped in a
 * transaction. The static shell commands route to handlers that filter the selection down to
 * DisableStructureEditor instances and call instance methods on each. The context menu and command
 * pane builders decide which of those commands appear, based largely on Model.AdvancedMode. A new
 * or duplicated diagram is first inserted into the structure and then passed to
 * ShowConfigureDialogForNewDiagram; if that returns false, the caller removes the diagram inside
 * the same transaction. Model callbacks raise property-changed notifications for Diagrams,
 * Patterns and CanDeleteFrame so that bound commands and lists refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.DataManagement;
using NationalInstruments.Dfir;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;

using NationalInstruments.Controls.Shell;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.VI.Designer.Resources;
using NationalInstruments.Controls.Design;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using DisableStructure = NationalInstruments.VI.SourceModel.DisableStructure;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Advanced mode switches the editor between two command sets: default-diagram commands when
    /// AdvancedMode is true, and enable/disable commands when it is false.
    /// </summary>
    public class DisableStructureEditor : StackedStructureViewModel
    {
        /// <summary>
        /// No extra setup is done here; the Model property below recovers the typed structure by
        /// casting base.Model.
        /// </summary>
        public DisableStructureEditor(NationalInstruments.VI.SourceModel.DisableStructure model) : base(model)
        {

        }

        #region Properties

        /// <summary>
        /// Hides the base Model with the typed structure. The cast is a direct cast, so a model
        /// that is not a DisableStructure would throw InvalidCastException rather than yield null.
        /// </summary>
        public new NationalInstruments.VI.SourceModel.DisableStructure Model
        {
            get { return (DisableStructure)base.Model; }
        }
        #endregion

        #region Implement StackedStructureViewModel

        /// <summary>
        /// Reads and writes the selected disable diagram's pattern as raw text; FinishEdit later
        /// runs that text through SetAndNormalizePattern.
        /// </summary>
        public override string Pattern
        {
            get { return Model.SelectedDisableDiagram.Pattern; }
            set { Model.SelectedDisableDiagram.Pattern = value; }
        }

        public override IEnumerable<string> Patterns
        {
            get
            {
                // Yields one entry per DisableDiagram in nested order, appending ",Default" to the
                // default one; for example, diagrams "A" and "B" with B as default give "A" then
                // "B,Default". Nested diagrams of any other type are skipped.
                return from diagram in Model.NestedDiagrams.OfType<DisableDiagram>() 
                       select diagram.IsDefault ? diagram.Pattern + ",Default" : diagram.Pattern;
            }
        }

        /// <summary>
        /// Adds a new diagram.
        /// </summary>
        public override void AddDiagram()
        {
            // The append, the configure step and the possible removal all happen inside this one
            // transaction, so a cancelled add is committed together with its own removal.
            using (var transaction = TransactionManager.BeginTransaction("Add Diagram from Right Rail Add button."))
            {
                var newDiagram = DisableDiagram.Create(ElementCreateInfo.ForNew);

                Model.AddDisableDiagram(newDiagram);

                // We need to make sure to clean-up if the user doesn't decide to keep the newly added case
                if (!ShowConfigureDialogForNewDiagram(newDiagram))
                {
                    // Only reached when ShowConfigureDialogForNewDiagram returns false, which
                    // happens only in advanced mode when the configurator dialog is cancelled.
                    Model.RemoveDisableDiagram(newDiagram);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// The default pair is true only in advanced mode: make-default when the selected diagram
        /// is not the default, remove-default when it is.
        /// </summary>
        public bool CanMakeDefault
        {
            get { return Model.AdvancedMode && Model.SelectedDisableDiagram != Model.DefaultDiagram; }
        }

        public bool CanRemoveDefault
        {
            get { return Model.AdvancedMode && Model.SelectedDisableDiagram == Model.DefaultDiagram; }
        }

        /// <summary>
        /// The enable and disable pairs are true only outside advanced mode, decided by whether the
        /// selected diagram is the structure's active diagram.
        /// </summary>
        public bool CanMakeEnable
        {
            get { return !Model.AdvancedMode && Model.SelectedDisableDiagram != Model.ActiveDiagram; }
        }

        public bool CanRemoveEnable
        {
            get { return !Model.AdvancedMode && Model.SelectedDisableDiagram == Model.ActiveDiagram; }
        }

        public bool CanMakeDisable
        {
            get { return !Model.AdvancedMode && Model.SelectedDisableDiagram != Model.ActiveDiagram; }
        }

        public bool CanRemoveDisable
        {
            get { return !Model.AdvancedMode && Model.SelectedDisableDiagram == Model.ActiveDiagram; }
        }

        public bool HasEmptyDisableDiagrams
        {
            // True only when there is more than one nested diagram and at least one of them has no
            // connectables. A lone empty diagram gives false; three diagrams with one empty give
            // true.
            get { return Model.NestedDiagrams.Count() > 1 && Model.NestedDiagrams.Any(d => !d.Connectables.Any()); }
        }

        public String ToolTipForEnableDefaultButton
        {
            get
            {
                // Outside advanced mode the button tooltip uses the IsEnabled text, and in
                // advanced mode the IsDefault text.
                return (false == Model.AdvancedMode) ?
                VIMethodCallViewModelStrings.DisableStructureEditor_IsEnabled :
                VIMethodCallViewModelStrings.DisableStructureEditor_IsDefault;
            }
        }

        /// <summary>
        /// Inserts just after the selection: with SelectedIndex 2, the new diagram goes in at index
        /// 3.
        /// </summary>
        public void AddDisableDiagramAfter()
        {
            using (var transaction = TransactionManager.BeginTransaction("Add Disable Diagram."))
            {
                AddDisableDiagram(Model, Model.SelectedIndex + 1);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Inserts at SelectedIndex itself, so with SelectedIndex 2 the new diagram takes index 2
        /// and the previously selected diagram moves to 3.
        /// </summary>
        public void AddDisableDiagramBefore()
        {
            using (var transaction = TransactionManager.BeginTransaction("Add Disable Diagram."))
            {
                AddDisableDiagram(Model, Model.SelectedIndex);
                transaction.Commit();
            }
        }

        /// <summary>
        /// The model decides which diagrams count as empty; this wrapper only supplies the named
        /// transaction.
        /// </summary>
        public void DeleteEmptyDisableDiagrams()
        {
            using (var transaction = TransactionManager.BeginTransaction("Delete Empty Disable Diagrams"))
            {
                Model.DeleteEmptyDisableDiagrams();
                transaction.Commit();
            }
        }

        public void DeleteSelectedDiagram()
        {
            using (var transaction = TransactionManager.BeginTransaction("Delete This Disable Diagram"))
            {
                // Removes whatever the editor's SelectedDiagram wraps, cast with as to
                // DisableDiagram.
                Model.RemoveDisableDiagram(SelectedDiagram.Model as DisableDiagram);
                transaction.Commit();
            }
        }
        /// <summary>
        /// Override used when the base stacked-structure code asks to delete a specific diagram, as
        /// opposed to the current selection.
        /// </summary>
        public override void DeleteDiagram(StackedStructureDiagram diagram)
        {
            using (var transaction = TransactionManager.BeginTransaction("Delete Disable Diagram"))
            {
                Model.RemoveDisableDiagram(diagram as DisableDiagram);
                transaction.Commit();
            }
        }
        public void DuplicateSelectedDiagram()
        {
            using (var transaction = TransactionManager.BeginTransaction("Duplicate This Disable Diagram"))
            {
                // The copy goes through the same configure step as a brand-new diagram and is
                // removed again if that step returns false.
                var duplicateDisableDiagram = Model.SelectedDisableDiagram.DuplicateDisableDiagram();

                if (!ShowConfigureDialogForNewDiagram(duplicateDisableDiagram))
                {
                    Model.RemoveDisableDiagram(duplicateDisableDiagram);
                }
                transaction.Commit();
            }
        }

        public override bool IsSelectable(NationalInstruments.Core.PlatformVisual source)
        {
            // Defers to DisableStructureControl when the view's visual is one, as
            // CreateVisualControl produces; otherwise falls back to the base rule.
            var disableStructureControl = View.Visual as DisableStructureControl;

            return disableStructureControl != null
                ? disableStructureControl.IsSelectable(source)
                : base.IsSelectable(source);
        }

        /// <summary>
        /// Throws when IsMultiViewModel is true, before any transaction opens. A null newDefault
        /// passes through the cast unchanged and is assigned as is; ToggleDefault relies on this to
        /// remove the default.
        /// </summary>
        public void MakeDefaultDiagram(NestedDiagram newDefault)
        {
            if (IsMultiViewModel)
            {
                throw new InvalidOperationException("Can't have same diagram be default on multiple disable structures.");
            }
            using (var transaction = TransactionManager.BeginTransaction("Make Diagram Default"))
            {
                Model.DefaultDiagram = (DisableDiagram)newDefault;
                transaction.Commit();
            }
        }

        public void MakeSelectedDiagramDefault()
        {
            using (var transaction = TransactionManager.BeginTransaction("Make This Diagram Default"))
            {
                // Unlike MakeDefaultDiagram, this runs through Execute<DisableStructure> with no
                // multi-selection guard. The lambda reads the selected diagram from the model it
                // is handed rather than from this.Model.
                Execute<DisableStructure>(model =>
                {
                    model.DefaultDiagram = model.SelectedDisableDiagram;
                });
                transaction.Commit();
            }
        }

        /// <summary>
        /// Guards against multi-selection, then delegates to MakeEnableDisableDiagrams inside an
        /// outer transaction; that helper opens its own nested transaction.
        /// </summary>
        public void MakeDisableDiagram(NestedDiagram newDisable)
        {
            if (IsMultiViewModel)
            {
                throw new InvalidOperationException("Can't have same diagram be enabled on multiple disable structures.");
            }
            using (var transaction = TransactionManager.BeginTransaction("Make Diagram Disable"))
            {
                MakeEnableDisableDiagrams();
                transaction.Commit();
            }
        }

        public void MakeSelectedDiagramDisable()
        {
            // Passes the model's selected diagram, so the guard in MakeDisableDiagram also applies
            // to this entry point.
            MakeDisableDiagram(Model.SelectedDiagram);
        }

        public void MakeEnableDiagram(NestedDiagram newEnable)
        {
            if (IsMultiViewModel)
            {
                throw new InvalidOperationException("Can't have same diagram be enabled on multiple disable structures.");
            }
            using (var transaction = TransactionManager.BeginTransaction("Make Diagram Enable"))
            {
                MakeEnableDisableDiagrams();
                transaction.Commit();
            }
        }

        public void MakeSelectedDiagramEnable()
        {
            MakeEnableDiagram(Model.SelectedDiagram);
        }

        /// <summary>
        /// Shared by the enable and disable paths; the structure's MakeEnableDisableDiagrams does
        /// the actual work, reached through Execute&lt;DisableStructure&gt;.
        /// </summary>
        private void MakeEnableDisableDiagrams()
        {
            using (var transaction = TransactionManager.BeginTransaction("Make Enable/Disable Diagrams"))
            {
                Execute<DisableStructure>(model =>
                {
                    model.MakeEnableDisableDiagrams();
                });
                transaction.Commit();
            }
        }

        #endregion

        #region ModelVisual property changes.
        /// <summary>
        /// The base notification is raised first. Only the name "Opacity" triggers the extra
        /// "CaseSelectorOpacity" notification, so the nested call does not recurse further.
        /// </summary>
        protected override void NotifyPropertyChanged(String name)
        {
            base.NotifyPropertyChanged(name);

            //We want to always update opacity of the case selector when opacity of the control changes.
            //This does not need to be a Model change since it will not modify or save the VI.
            if (name == "Opacity")
            {
                NotifyPropertyChanged("CaseSelectorOpacity");
            }
        }
        #endregion

        #region Context Menus
        /// <summary>
        /// Exact pattern text that ToggleEnableDisable compares against to decide which way to
        /// toggle.
        /// </summary>
        private const String EnabledString = "Enabled";
        /// <summary>
        /// Initial condition text given to a new diagram when the structure is not in advanced
        /// mode.
        /// </summary>
        private const String DisabledString  = "Disabled";
        /// <summary>
        /// Initial condition text given to a new diagram in advanced mode, before the configurator
        /// dialog runs.
        /// </summary>
        private const String FalseString = "False";
        #region Command static fields
        /// <summary>
        /// Every command UniqueId in this class starts with this prefix, so changing it changes the
        /// identity of all of them.
        /// </summary>
        private static readonly String _uniqueIdPrefix = "NI.LabVIEW.VI:DisableStructure.";

        /// <summary>
        /// Has no handler; it serves only as the group header under which CreateCommandContent
        /// places the cases list and delete-empty commands.
        /// </summary>
        public static readonly ICommandEx DisableStructureDiagramsHeaderCommand = new ShellRelayCommand
        {
            UniqueId = _uniqueIdPrefix + "DiagramsHeaderCommand",
            LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_SubdiagramsHeaderCommandName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.1
        };

        /// <summary>
        /// Has no handler; OnCreateContextMenu uses it as the popup parent for the per-diagram
        /// context menu items.
        /// </summary>
        public static readonly ICommandEx DisableStructureDiagramCommand = new ShellRelayCommand
        {
            UniqueId = _uniqueIdPrefix + "DiagramCommand",
            LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_DisableStructureDiagramRibbonCommandName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 0.1
        };

        /// <summary>
        /// Runs HandleAddDisableDiagramAfter on execution and supplies no can-execute delegate.
        /// </summary>
        public static readonly ICommandEx AddDisableDiagramAfterCommand = new ShellSelectionRelayCommand(HandleAddDisableDiagramAfter)
        {
            UniqueId          = _uniqueIdPrefix + "AddDisableDiagramAfterCommand",
            LabelTitle        = VIMethodCallViewModelStrings.DisableStructureEditor_AddDisableDiagramAfterCommandName,
            SmallImageSource  = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Add_Subdiagram_After_16x16.png"),
            LargeImageSource  = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Add_Subdiagram_After_32x32.png"),
            Weight            = 2.0
        };

        public static readonly ICommandEx AddDisableDiagramBeforeCommand = new ShellSelectionRelayCommand(HandleAddDisableDiagramBefore)
        {
            UniqueId          = _uniqueIdPrefix + "AddDisableDiagramBeforeCommand",
            LabelTitle        = VIMethodCallViewModelStrings.DisableStructureEditor_AddDisableDiagramBeforeCommandName,
            SmallImageSource  = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Add_Subdiagram_Before_16x16.png"),
            LargeImageSource  = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Add_Subdiagram_Before_32x32.png"),
            Weight            = 1.0
        };

        public static readonly ICommandEx DuplicateDisableDiagramCommand = new ShellSelectionRelayCommand (HandleDuplicateDisableDiagram)
        {
            UniqueId          = _uniqueIdPrefix + "DuplicateDisableDiagramCommand" ,
            LabelTitle        = VIMethodCallViewModelStrings.DisableStructureEditor_DuplicateDisableDiagramCommandName ,
            // We can use the same icons as for diagrams on case structures or enabled structures
            SmallImageSource  = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Duplicate_Subdiagram_16x16.png"),
            LargeImageSource  = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Duplicate_Subdiagram_32x32.png"),
            Weight            = 3.0
        };

        /// <summary>
        /// Availability comes from HandleCanDeleteDisableDiagram, which requires every selected
        /// editor to pass its CanDeleteFrame check.
        /// </summary>
        public static readonly ICommandEx DeleteThisDisableDiagramCommand = new ShellSelectionRelayCommand(HandleDeleteDisableDiagram, HandleCanDeleteDisableDiagram)
        {
            UniqueId          = _uniqueIdPrefix + "DeleteThisDisableDiagramCommand",
            LabelTitle        = VIMethodCallViewModelStrings.DisableStructureEditor_DeleteThisDisableDiagramCommandName,
            // For diagram commands we use the same 'Delete_Subdiagram' icons as for case structures
            SmallImageSource  = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Delete_This_Subdiagram_16x16.png"),
            LargeImageSource  = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Delete_This_Subdiagram_32x32.png"),
            Weight            = 6.0
        };

        /// <summary>
        /// HandleCanToggleDefault rewrites this command's label at query time, so the make-default
        /// title set here can be replaced by the remove-default title.
        /// </summary>
        public static readonly ICommandEx MakeThisTheDefaultDiagramCommand = new ShellSelectionRelayCommand(HandleToggleDefault, HandleCanToggleDefault)
        {
            UniqueId = _uniqueIdPrefix + "MakeThisTheDefaultDiagramCommand",
            LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_MakeThisTheDefaultDiagramCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Make_This_The_Default_Subdiagram_16x16.png"),
            LargeImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Make_This_The_Default_Subdiagram_32x32.png"),
            Weight = 5.0
        };

        /// <summary>
        /// Its label is likewise rewritten by HandleCanToggleEnableDisable. Only a small image is
        /// set for this command.
        /// </summary>
        public static readonly ICommandEx MakeDisableDiagramEnableDisableCommand = new ShellSelectionRelayCommand(HandleToggleEnableDisable, HandleCanToggleEnableDisable)
        {
            UniqueId = _uniqueIdPrefix + "MakeDisableDiagramEnableDisableCommand",
            LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_MakeDisableDiagramEnableDisableCommandName,
            SmallImageSource = VIDiagramNodeCommands.LoadVIResource("Designer/Resources/BlockDiagram/Enable_Disable_This_Subdiagram_16x16.png"),
            Weight = 5.0
        };

        /// <summary>
        /// No icons or weight are set; it is shown from the command pane, and
        /// HandleCanRemoveEmptySubdiagrams decides its availability.
        /// </summary>
        public static readonly ICommandEx DeleteEmptyDisableDiagramsCommand = new ShellSelectionRelayCommand(HandleRemoveEmptySubdiagrams, HandleCanRemoveEmptySubdiagrams)
        {
            UniqueId       = _uniqueIdPrefix + "DeleteEmptyDisableDiagramsCommand",
            LabelTitle     = VIMethodCallViewModelStrings.DisableStructureEditor_DeleteEmptyDisableDiagramsCommandName
        };

        /// <summary>
        /// Opens the condition configurator for the first selected editor's current diagram; the
        /// command pane adds it under the configure-condition group.
        /// </summary>
        public static readonly ICommandEx EditConditionCommand = new ShellSelectionRelayCommand(HandleEditConditionCommand)
        {
            UniqueId = _uniqueIdPrefix + "EditConditionCommand",
            LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_EditConditionforActiveDiagram,
            UIType = "button",
            Weight = 5.0
        };

        #endregion
        #region New Context Menu Command Support
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // Items are added only while editing and only when the menu was raised for this editor
            // itself, not for some other view model in the event.
            if (args.CurrentKeywords.Contains(BindingKeyword.Editing) && args.ViewModelSource == this)
            {
                // Append the disable structure diagram commands
                args.Add(new ShellCommandInstance(AddDisableDiagramAfterCommand) { PopupMenuParent = DisableStructureDiagramCommand });
                args.Add(new ShellCommandInstance(AddDisableDiagramBeforeCommand) { PopupMenuParent = DisableStructureDiagramCommand });
                args.Add(new ShellCommandInstance(DuplicateDisableDiagramCommand) { PopupMenuParent = DisableStructureDiagramCommand });
                var deleteThisDisableDiagramCommand = new ShellCommandInstance(DeleteThisDisableDiagramCommand) { PopupMenuParent = DisableStructureDiagramCommand };
                args.Add(deleteThisDisableDiagramCommand);
                // Places a separator next to the delete item, splitting the add, duplicate and
                // delete items from the edit-condition item.
                args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(deleteThisDisableDiagramCommand)));

                var editConditionCommand = new ShellCommandInstance(EditConditionCommand) { PopupMenuParent = DisableStructureDiagramCommand };
                args.Add(editConditionCommand);
                args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(editConditionCommand)));

                // Separator adjacent to the diagram command group itself, as opposed to the
                // item-level separators above.
                args.Add(CommandHelpers.CreateAdjacentSeparator(DisableStructureDiagramCommand));
                // Shows the default toggle in advanced mode and the enable/disable toggle
                // otherwise, matching the split in the Can properties and the can-execute
                // handlers.
                if (Model.AdvancedMode)
                {
                    args.Add(new ShellCommandInstance(MakeThisTheDefaultDiagramCommand) { PopupMenuParent = DisableStructureDiagramCommand });
                }
                else
                {
                    args.Add(new ShellCommandInstance(MakeDisableDiagramEnableDisableCommand) { PopupMenuParent = DisableStructureDiagramCommand });
                }
            }
        }
        #endregion
        #endregion

        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // IsSelectable depends on the visual being this control type.
            return new DisableStructureControl();
        }

        /// <summary>
        /// Acts only on DisableDiagram additions. It refreshes the command-facing properties and
        /// registers this editor as an observer of the new diagram; ComponentRemoved undoes the
        /// registration.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            if (newComponent is DisableDiagram)
            {
                // We need to update these properties because the ShellCommands depend on them and it isn't going to change
                // any other way. This is still probably the best way to do this.
                NotifyPropertyChanged("CanDeleteFrame");
                NotifyPropertyChanged("Diagrams");
                NotifyPropertyChanged("Patterns");

                // We need to update the diagrams to reflect this change
                NotificationManager.AddObserver(newComponent, this);
            }
        }

        /// <summary>
        /// Mirror of ComponentAdded: the same three notifications, then the observer registration
        /// for the removed diagram is dropped.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            if (oldComponent is DisableDiagram)
            {
                // We need to update these properties because the ShellCommands depend on them and it isn't going to change
                // any other way. This is still probably the best way to do this.
                NotifyPropertyChanged("CanDeleteFrame");
                NotifyPropertyChanged("Diagrams");
                NotifyPropertyChanged("Patterns");

                // Don't really need this because we won't be getting callbacks, but better safe than sorry
                NotificationManager.RemoveObserver(oldComponent, this);
            }
        }

        /// <summary>
        /// A Pattern change refreshes Diagrams and Patterns, since Patterns is built from every
        /// diagram's pattern. An AdvancedMode change refreshes only the tooltip.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "Pattern")
            {
                NotifyPropertyChanged("Diagrams");
                NotifyPropertyChanged("Patterns");
            }
            if (propertyName == "AdvancedMode")
            {
                NotifyPropertyChanged("ToolTipForEnableDefaultButton");
            }
        }

        public override bool FinishEdit()
        {
            // Writes the selected diagram's current pattern back through SetAndNormalizePattern
            // and returns that call's result, so raw text set through Pattern is normalized when
            // editing ends.
            return Model.SelectedDisableDiagram.SetAndNormalizePattern(Model.SelectedDisableDiagram.Pattern);
        }

        /// <summary>
        /// The caller supplies the transaction. The diagram must be inserted before the configure
        /// step because ShowConfigureDialogForNewDiagram reads diagram.Structure.
        /// </summary>
        private static void AddDisableDiagram(NationalInstruments.VI.SourceModel.DisableStructure model, int index)
        {
            var newDiagram = DisableDiagram.Create(ElementCreateInfo.ForNew);
            model.InsertDisableDiagram(index, newDiagram);

            // We need to make sure to clean-up if the user doesn't decide to keep the newly added case
            if (!ShowConfigureDialogForNewDiagram(newDiagram))
            {
                model.RemoveDisableDiagram(newDiagram);
            }
        }

        private static bool ShowConfigureDialogForNewDiagram(DisableDiagram diagram)
        {
            // Every new diagram gets one starting condition: FalseString in advanced mode,
            // DisabledString otherwise.
            DisableCondition newCondition = new DisableCondition(diagram.Structure.AdvancedMode ? FalseString : DisabledString);
            diagram.AddCondition(newCondition);

            // Only advanced mode shows the configurator; outside it, no dialog is shown and the
            // method always returns true.
            if (diagram.Structure.AdvancedMode)
            {
                var disableStructureConditionConfiguratorViewModel = new DisableStructureConditionConfiguratorViewModel(diagram);
                if (disableStructureConditionConfiguratorViewModel.DoShowDialog())
                {
                    disableStructureConditionConfiguratorViewModel.SetConditionToDiagram();
                }
                else
                {
                    // On cancel the method returns before changing the selection, leaving removal
                    // of the diagram to the caller.
                    return false;
                }
            }

            // The new diagram should be the selected diagram.
            diagram.Structure.SelectedDisableDiagram = diagram;
            return true;
        }

        #region Command Panes
        /// <summary>
        /// Fills the DisableStructure command pane
        /// </summary>
        /// <param name="context">The command pane context used to fill the content</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content goes in first. The diagram group is added only when exactly one item is
            // selected, while the condition group is added for any selection.
            base.CreateCommandContent(context);

            // Create most commands in a generic way.
            using (context.AddConfigurationPaneContent())
            {
                // Show the diagram commands if there is 1 DisableStructure selected
                if (context.Selection.HasExactly(1))
                {
                    using (context.AddGroup(DisableStructureDiagramsHeaderCommand))
                    {
                        // Reuses the case structure's cases-list command, rendered through a
                        // CasesListVisualFactory.
                        context.Add(CaseStructureEditor.CaseStructureCasesListCommand, new CasesListVisualFactory());
                        context.Add(DeleteEmptyDisableDiagramsCommand);
                    }
                }
                using (context.AddGroup(ConfigurationPaneCommands.ConfigureConditionGroupCommand))
                {
                    context.Add(EditConditionCommand);
                }
            }
        }
        #endregion

        #region Command Handlers

        private static void HandleAddDisableDiagramAfter(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // ToList takes a snapshot of the filtered editors, so the loop runs over a fixed list
            // while each editor adds its diagram.
            selection.OfType<DisableStructureEditor>().ToList().ForEach(vm => vm.ProcessAddDisableDiagramAfter());
        }

        /// <summary>
        /// With several structures involved, this falls back to the plain transactional add.
        /// Otherwise it opens an interactive transaction owned by this editor and performs the add
        /// in an unnamed TransientState transaction.
        /// </summary>
        internal void ProcessAddDisableDiagramAfter()
        {
            if (IsMultiViewModel)
            {
                AddDisableDiagramAfter();
                return;
            }

            TransactionManager.BeginInteractiveTransaction("Add Disable Diagram After", this);

            using (var transaction = TransactionManager.BeginTransaction(String.Empty, TransactionPurpose.TransientState))
            {
                AddDisableDiagram(Model, Model.SelectedIndex + 1);
                transaction.Commit();
            }

            // Ends the interactive transaction only if this editor still owns it after the add and
            // dialog.
            if (TransactionManager.InteractiveTransactionOwner == this)
                TransactionManager.EndInteractiveTransaction(this, false);
        }


        private static void HandleAddDisableDiagramBefore(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection.OfType<DisableStructureEditor>().ToList().ForEach(vm => vm.ProcessAddDisableDiagramBefore());
        }

        /// <summary>
        /// Same flow as ProcessAddDisableDiagramAfter, but it inserts at SelectedIndex instead of
        /// SelectedIndex + 1.
        /// </summary>
        internal void ProcessAddDisableDiagramBefore()
        {
            if (IsMultiViewModel)
            {
                AddDisableDiagramBefore();
                return;
            }

            TransactionManager.BeginInteractiveTransaction("Add Disable Diagram Before", this);

            using (var transaction = TransactionManager.BeginTransaction(String.Empty, TransactionPurpose.TransientState))
            {
                AddDisableDiagram(Model, Model.SelectedIndex);
                transaction.Commit();
            }

            if (TransactionManager.InteractiveTransactionOwner == this)
                TransactionManager.EndInteractiveTransaction(this, false);
        }

        private static void HandleDuplicateDisableDiagram(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection.OfType<DisableStructureEditor>().ToList().ForEach(vm => vm.ProcessDuplicateDisableDiagram());
        }

        /// <summary>
        /// Same interactive wrapper as the add paths, but with no inner TransientState transaction;
        /// DuplicateSelectedDiagram opens its own named transaction.
        /// </summary>
        internal void ProcessDuplicateDisableDiagram()
        {
            if (IsMultiViewModel)
            {
                DuplicateSelectedDiagram();
                return;
            }

            TransactionManager.BeginInteractiveTransaction("Duplicate Disable Diagram", this);

            DuplicateSelectedDiagram();

            if (TransactionManager.InteractiveTransactionOwner == this)
                TransactionManager.EndInteractiveTransaction(this, false);
        }

        private static void HandleDeleteDisableDiagram(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection.OfType<DisableStructureEditor>().ForEach(vm => vm.DeleteSelectedDiagram());
        }

        private static bool HandleCanDeleteDisableDiagram(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // All returns true when the selection holds no DisableStructureEditor, and false as
            // soon as one editor fails its check.
            return selection.OfType<DisableStructureEditor>().All(vm => vm.ConvertToDefault(vm.CanDeleteFrame));
        }

        private static void HandleToggleDefault(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection.OfType<DisableStructureEditor>().ForEach(vm => vm.ToggleDefault());
        }

        private static bool HandleCanToggleDefault(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // First throws when no DisableStructureEditor is selected, and only that first editor
            // decides the label and the result. If neither Can property holds, the label is left
            // unchanged.
            DisableStructureEditor disableStructureEditor = (selection.OfType<DisableStructureEditor>().First());

            if (disableStructureEditor.CanMakeDefault)
            {
                parameter.LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_MakeThisTheDefaultDiagramCommandName;
            }
            else if (disableStructureEditor.CanRemoveDefault)
            {
                parameter.LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_RemoveDefaultDiagramCommandName;
            }

            // Enabled only in advanced mode, whichever label was chosen.
            return disableStructureEditor.Model.AdvancedMode;
        }

        private void ToggleDefault()
        {
            // Passes null when the selected diagram is already the default, so the toggle removes
            // the default rather than reassigning it; the multi-selection guard in
            // MakeDefaultDiagram applies either way.
            if (Model.SelectedDisableDiagram.IsDefault)
            {
                MakeDefaultDiagram(null);
            }
            else
            {
                MakeDefaultDiagram(Model.SelectedDisableDiagram);
            }
        }

        private static void HandleToggleEnableDisable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection.OfType<DisableStructureEditor>().ForEach(vm => vm.ToggleEnableDisable());
        }

        private static bool HandleCanToggleEnableDisable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DisableStructure model = selection.OfType<DisableStructureEditor>().First().Model;

            // The label follows the first editor's selected diagram: the enable/disable name when
            // that diagram is not enabled, the disable label when it is.
            if (!(selection.OfType<DisableStructureEditor>().First().SelectedDiagram.Model as DisableDiagram).IsEnabled)
            {
                parameter.LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_MakeDisableDiagramEnableDisableCommandName;
            }
            else
            {
                parameter.LabelTitle = VIMethodCallViewModelStrings.DisableStructureEditor_MakeDisableDiagramDisableLabel;
            }

            // Enabled only outside advanced mode, the opposite of HandleCanToggleDefault.
            return (false == model.AdvancedMode);
        }
        private void ToggleEnableDisable()
        {
            // Ordinal, case-sensitive equality: only a pattern of exactly "Enabled" takes the
            // first branch, while "enabled" or "Enabled " go to the else branch.
            if (Model.SelectedDisableDiagram.Pattern == EnabledString)
            {
                // We want to toggle the currently selected diagram, which is Enabled to Disabled
                MakeDisableDiagram(Model.SelectedDiagram);
            }
            else
            {
                // We want to toggle the currently selected diagram, which is Disabled to Enabled
                MakeEnableDiagram(Model.SelectedDiagram);
            }
        }

        private static void HandleRemoveEmptySubdiagrams(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            selection.OfType<DisableStructureEditor>().ForEach(vm => vm.DeleteEmptyDisableDiagrams());
        }

        private static bool HandleCanRemoveEmptySubdiagrams(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Same All rule as the delete check: every selected editor must pass ConvertToDefault
            // on HasEmptyDisableDiagrams, and an empty editor set gives true.
            return selection.OfType<DisableStructureEditor>().All(vm => vm.ConvertToDefault(vm.HasEmptyDisableDiagrams));
        }

        private static void HandleEditConditionCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Acts only on the first selected editor and its current diagram, and First throws if
            // no editor is selected.
            var disableStructureEditor = selection.OfType<DisableStructureEditor>().First();
            var disableDiagram = disableStructureEditor.SelectedDiagram.Model as DisableDiagram;
            var disableStructureConditionConfiguratorViewModel = new DisableStructureConditionConfiguratorViewModel(disableDiagram);
            // The dialog is built even when the cast yields null, but the condition is applied
            // only when the dialog is accepted and the diagram is not null.
            if (disableStructureConditionConfiguratorViewModel.DoShowDialog() && disableDiagram != null)
            {
                // Uses the diagram's own TransactionManager, so the condition change is committed
                // as a single named step.
                using (var transaction = disableDiagram.TransactionManager.BeginTransaction("Set Custom Condition To Diagram"))
                {
                    disableStructureConditionConfiguratorViewModel.SetConditionToDiagram();
                    transaction.Commit();
                }
            }
        }

        #endregion

    }
}
