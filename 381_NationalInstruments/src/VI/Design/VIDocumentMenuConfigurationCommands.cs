using Hst=System.Threading.Tasks;
using Localized=NationalInstruments.VI.Resources.LocalizedStrings;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Linking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The configuration pane commands to set the VI documents' menus.
    /// </summary>
    public static class VIDocumentMenuConfigurationCommands
    {
        /// <summary>
        /// The shell command which creates a new menu or selects an existing one
        /// </summary>
        public static readonly ICommandEx CreateOrSelectMenuCommand = new ShellRelayCommand(
            ShellDocumentCommandHelpers.HandleNoop,
            CanCreateOrSelectMenu)
            {
                UniqueId = "NI.MenuCommands:CreateOrSelectMenuCommand",
                Weight = 0.31
            };

        /// <summary>
        /// The shell command which modifies the existing menu or removes the association with the menu
        /// </summary>
        public static readonly ICommandEx ModifyOrRemoveMenuCommand = new ShellRelayCommand(
            ShellDocumentCommandHelpers.HandleNoop,
            CanRemoveMenu)
            {
                UniqueId = "NI.MenuCommands:ModifyOrRemoveMenuCommand",
                Weight = 0.32
            };

        /// <summary>
        /// The shell command which groups the menu set commands, needed only for proper alignment with other commands in its group and has no other function.
        /// </summary>
        /// <summary>
        /// Shows the VI's other editor (its panel from its diagram, its diagram from its panel), which 351's VI push content
        /// puts on the document tab and the editor switcher. Written new: the shell hosts one editor per site and no
        /// floating document window, so the other editor is shown in the site.
        /// </summary>
        public static readonly ICommandEx FloatOtherVIEditor = new ShellRelayCommand(
            (parameter, host, site) =>
            {
                var otherEditor = site?.ActiveDocument?.EditorInfos.FirstOrDefault(info => info != site.EditControl?.EditorInfo);
                if (otherEditor != null)
                {
                    site.SwitchToEditor(otherEditor);
                }
            },
            (parameter, host, site) => site?.ActiveDocument is VIDocument && site.ActiveDocument.EditorInfos.Count() > 1)
        {
            UniqueId = "NI.MenuCommands:FloatOtherVIEditor",
            LabelTitle = "Float Other Editor"
        };

        public static readonly ICommandEx MenuGroupCommand = new ShellRelayCommand()
        {
            UniqueId = "NI.MenuCommands:MenuGroupCommand",
            LabelTitle = Localized.VIApplicationMenu_GroupName
        };

        /// <summary>
        /// The shell command of the document name label placeholder, needed only for the shell to arrange the configure button in the right place, its not visible and does nothing 
        /// </summary>
        public static readonly ICommandEx DocumentNameLabelPlaceholderCommand = new ShellRelayCommand()
        {
            UniqueId = "NI.MenuCommands:DocumentNameLabelPlaceholderCommand"
        };

        /// <summary>
        /// The shell command of the document display name, contains the name of the current selected menu file
        /// </summary>
        public static readonly ICommandEx DocumentDisplayNameCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, 
            OnUpdateDisplayMenuFile)
        {
            UniqueId = "NI.MenuCommands:DocumentDisplayNameCommand",
            LabelTitle = Localized.VIApplicationMenu_LabelName
        };

        /// <summary>
        /// The shell command for selecting an already existing menu document
        /// </summary>
        public static readonly ICommandEx SelectDocumentCommand = new ShellRelayCommand(
            OnSelectMenuDocument,
            CanSelectMenu)
        {
            LabelTitle = Localized.VIApplicationMenu_LinkExistingFile,
            UniqueId = "NI.MenuCommands:SelectDocumentCommand"
        };

        /// <summary>
        /// The shell command for creating a new menu document and selecting it
        /// </summary>
        public static readonly ICommandEx NewDocumentCommand = new ShellRelayCommand(
            OnNewMenuDocument,
            CanCreateOrSelectMenu)
        {
            LabelTitle = Localized.VIApplicationMenu_GenerateFile,
            UniqueId = "NI.MenuCommands:NewDocumentCommand",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(GridLayoutFactory), @"Shell/Images/NewDocumentRightRail_16x16.png")
        };

        /// <summary>
        /// The shell command for removing the association of the selected document
        /// </summary>
        public static readonly ICommandEx RemoveDocumentCommand = new ShellRelayCommand(
            OnRemoveMenuReference,
            CanRemoveMenu)
        {
            LabelTitle = Localized.VIApplicationMenu_RemoveAssociation,
            UniqueId = "NI.MenuCommands:RemoveDocumentCommand",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof (GridLayoutFactory), @"Shell/Images/RemoveDocumentRightRail_16x16.png")
        };

        /// <summary>
        /// The shell command for opening the selected menu document for editing
        /// </summary>
        public static readonly ICommandEx EditDocumentCommand = new ShellRelayCommand(
            OnEditMenuDocument,
            CanModifyMenu)
        {
            LabelTitle = Localized.VIApplicationMenu_EditFile,
            UniqueId = "NI.MenuCommands:EditDocumentCommand",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof (GridLayoutFactory), @"Shell/Images/EditDocumentRightRail_16x16.png")
        };

        /// <summary>
        /// Adds the VI documents' menu configuration commands to a shell command context
        /// </summary>
        /// <param name="context"> The command context to add the commands to</param>
        /// <param name="host"> The composition host for access to environment services </param>
        public static void AddCommandContent(ICommandPresentationContext context, ICompositionHost host)
        {
            // The menu commands are added only when the menu document type is user-creatable.
            // Otherwise the pane gets no menu rows at all.
            if (host.GetSharedExportedValue<IDocumentManager>().GetDocumentTypeInfo(MenuDefinition.ModelDefinitionTypeEnvoyKeyword).UserCreatable)
            {
                // The two rows are never visible together when a panel exists. This row shows only
                // while the panel has no application menu (see SetMenuCommandVisiblity). The
                // second row shows only once a menu is linked.
                using (context.AddGroup(CreateOrSelectMenuCommand, GridLayoutFactory.ForConfigurationPaneTwoTextsWithTwoButtons))
                {
                    // Label and text box to display the selected document name
                    context.Add(DocumentNameLabelPlaceholderCommand, new StaticTextFactory { Text = DocumentDisplayNameCommand.LabelTitle, CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
                    // This text box is bound to the placeholder command, not
                    // DocumentDisplayNameCommand, so it never shows a name. With no menu linked
                    // there is nothing to display.
                    context.Add(DocumentNameLabelPlaceholderCommand, new TextBoxFactory { CreateLabel = false, IsReadOnly = true });

                    // Button for selecting a document
                    context.Add(SelectDocumentCommand, EllipsisButtonFactory.ForConfigurationPane);

                    // Button for creating a new document
                    context.Add(NewDocumentCommand, FixedSizeButtonFactory.ImageButtonForConfigurationPane);
                }

                // Second row
                using (context.AddGroup(ModifyOrRemoveMenuCommand, GridLayoutFactory.ForConfigurationPaneTwoTextsWithTwoButtons))
                {
                    // Label and text box to display the selected document name
                    context.Add(DocumentNameLabelPlaceholderCommand, new StaticTextFactory { Text = DocumentDisplayNameCommand.LabelTitle, CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center });
                    // Bound to DocumentDisplayNameCommand so that OnUpdateDisplayMenuFile fills in
                    // the linked menu's name or the default menu name.
                    context.Add(DocumentDisplayNameCommand, new TextBoxFactory { CreateLabel = false, IsReadOnly = true });

                    // Button to start editing of the referenced document
                    context.Add(EditDocumentCommand, FixedSizeButtonFactory.ImageButtonForConfigurationPane);

                    // Button to remove the document reference
                    context.Add(RemoveDocumentCommand, FixedSizeButtonFactory.ImageButtonForConfigurationPane);
                }
            }
        }

        private static bool CanCreateOrSelectMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            SetMenuCommandVisiblity(parameter, site);
            return !site.EditControl.IsReadOnly;
        }

        private static bool CanSelectMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            SetMenuCommandVisiblity(parameter, site);

            if (site.EditControl.IsReadOnly)
                return false;

            // The can-execute query must answer synchronously, so the task is checked rather than
            // awaited.
            var availableMenusTask = AnyMenuEnvoysAvailableForSelectionCanExecuteAsync(host, site.ActiveDocument.Envoy);

            // This path avoids blocking the UI thread when the menu list is already known.
            if (availableMenusTask.IsCompleted)
                return availableMenusTask.Result;

            // While the lookup is still running, the command reports disabled. When the lookup
            // finishes, AnyMenuEnvoysAvailableForSelectionCanExecuteAsync invalidates the requery
            // so the command is evaluated again with the real answer.
            AsyncHelpers.IgnoreAwait(availableMenusTask);
            return false;
        }

        private static bool CanModifyMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = WindowedPanelCommands.GetPanelFromSite(site);

            // Editing is hidden, not just disabled, when there is no panel or no linked menu.
            if (panel?.ApplicationMenu == null)
            {
                parameter.Visible = false;
                return false;
            }

            parameter.Visible = true;
            // A linked menu with an empty target is the default menu (shown under the default
            // name). It has no document to open, so editing stays disabled.
            return !panel.ApplicationMenu.Target.IsEmpty;
        }

        private static bool CanRemoveMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var panel = WindowedPanelCommands.GetPanelFromSite(site);

            // This is visible when no panel is found, unlike SetMenuCommandVisiblity, which hides
            // the first row in that case.
            parameter.Visible = panel == null || panel.ApplicationMenu != null;
            // Enablement ignores whether a menu is linked. Without a menu the command is already
            // hidden by the visibility rule above.
            return panel != null && !site.EditControl.IsReadOnly;
        }

        private static bool OnUpdateDisplayMenuFile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viDocument = site.ActiveDocument as VIDocument;

            if (viDocument != null)
            {
                // The cast assumes every VIDocument's front panel is a NativeFrontPanel. Any other
                // type throws here.
                var childMenu = ((NativeFrontPanel)viDocument.VirtualInstrument.FrontPanel).ApplicationMenu;

                if (childMenu != null)
                {
                    // An empty target means the built-in default menu, so the localized default
                    // name is shown instead of an empty string.
                    if (childMenu.Target.IsEmpty)
                        TextCommandParameter.SetText(parameter, Localized.VIApplicationMenu_DefaultMenu_Name);
                    else
                        TextCommandParameter.SetText(parameter, childMenu.Target.ToString());
                }
            }

            // This always reports enabled. The text is left as it was when there is no VI document
            // or no linked menu.
            return true;
        }

        private static void OnSelectMenuDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Async API entry point, IgnoreAwait is called to handle the await in async void
            AsyncHelpers.IgnoreAwait(OnSelectMenuDocumentAsync(host, site));
        }

        private static void SetMenuDocument(DocumentEditSite site, Envoy documentEnvoy)
        {
            var viDocument = site.ActiveDocument as VIDocument;

            if (viDocument != null)
            {
                var frontPanel = (NativeFrontPanel) viDocument.VirtualInstrument.FrontPanel;

                // All changes happen in one transaction, so linking is a single undoable step.
                using (var transaction = frontPanel.TransactionManager.BeginTransaction("Add Menu Reference to GVI"))
                {
                    // A new MenuModel is always created, even if a menu is already linked.
                    // SetApplicationMenu takes the new model as the panel's menu.
                    MenuModel newModel = MenuModel.Create(ElementCreateInfo.ForNew);
                    // The target is stored as a dependency name relative to the linked document,
                    // not as an absolute reference.
                    newModel.Target = documentEnvoy.MakeRelativeDependencyName();
                    newModel.IsApplicationMenu = true;
                    // Linking a menu also turns on showing it. Removal turns it back off.
                    frontPanel.ShowApplicationMenu = true;

                    frontPanel.SetApplicationMenu(newModel);
                    transaction.Commit();
                }
            }
        }

        private static void OnNewMenuDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Async API entry point, IgnoreAwait is called to handle the await in async void
            AsyncHelpers.IgnoreAwait(OnNewMenuDocumentAsync(host, site));
        }

        private static void OnRemoveMenuReference(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viDocument = site.ActiveDocument as VIDocument;

            if (viDocument != null)
            {
                var frontPanel = (NativeFrontPanel) viDocument.VirtualInstrument.FrontPanel;
                var childMenu = frontPanel.ApplicationMenu;

                if (childMenu != null)
                {
                    // Removing the child and hiding the menu share one transaction. Undo therefore
                    // restores both together.
                    using (var transaction = frontPanel.TransactionManager.BeginTransaction("Remove Menu Reference from GVI"))
                    {
                        frontPanel.RemoveChild(childMenu);
                        frontPanel.ShowApplicationMenu = false;
                        transaction.Commit();
                    }
                }
            }
        }

        private static void OnEditMenuDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viDocument = site.ActiveDocument as VIDocument;

            if (viDocument != null)
            {
                var childMenu = ((NativeFrontPanel)viDocument.VirtualInstrument.FrontPanel).ApplicationMenu;

                if (childMenu != null)
                {
                    // SelectedTargetEnvoy is null when the dependency does not resolve to a
                    // document.
                    var resolvedEnvoy = childMenu.MenuDependency.SelectedTargetEnvoy;

                    if (resolvedEnvoy != null)
                    {
                        resolvedEnvoy.Edit();
                    }
                    else
                    {
                        // When the menu document cannot be resolved, nothing is opened. The
                        // messages from the menu's runtime view model are shown instead. The view
                        // model is looked up without showing it.
                        site.FindViewModelForModelElement(childMenu, new FindViewModelOptions { Show = false }, (viewModel) =>
                        {
                            var data = viewModel as RuntimeMenuViewModel;

                            if (data != null)
                            {
                                // Only the first message render data is used. If there is none,
                                // the command does nothing.
                                var message = data.GlyphData.OfType<MessageRenderData>().FirstOrDefault();

                                if (message != null)
                                    MessageWindowHelpers.ShowMessages(message.Messages, site.EditControl.Designer);
                            }
                        });
                    }
                }
            }
        }
        
        internal static async Hst.Task<IEnumerable<Envoy>> GetAvailableMenuEnvoysAsync(ICompositionHost host, Envoy viEnvoy)
        {
            // This asks for every menu document visible from the VI's target definition. The next
            // line filters them down to the ones this VI may reference.
            IEnumerable<Envoy> availableTargetEnvoys = await host.GetSharedExportedValue<IDocumentManager>()
                .GetAvailableDocumentsAsync(MenuDefinition.ModelDefinitionTypeEnvoyKeyword,
                    viEnvoy.TargetEnvoy.Definition);

            return availableTargetEnvoys.Where(viEnvoy.VICanAccessMenu);
        }

        private static async Hst.Task<bool> AnyMenuEnvoysAvailableForSelectionCanExecuteAsync(ICompositionHost host, Envoy viEnvoy)
        {

            var availableResult = GetAvailableMenuEnvoysAsync(host, viEnvoy);

            // If the lookup has already completed, the result is returned directly, with no await
            // and no requery.
            if (availableResult.IsCompleted)
                return availableResult.Result.Any();

            bool availableMenus = (await availableResult).Any();

            // When a dialog (that there should be a better alternative to) appears, due to the modal state the command can be somehow prevented from re-querying
            // until the application has lost focus. Explicitly invalidating it allows it to become enabled correctly when it regains the focus.
            // No-op if not run in a designer environment.
            CommandExtensions.InvalidateRequerySuggested();
            return availableMenus;
        }


        private static async Hst.Task OnSelectMenuDocumentAsync(ICompositionHost host, DocumentEditSite site)

        {
            var availableTargetEnvoys = await GetAvailableMenuEnvoysAsync(host, site.ActiveDocument.Envoy);

            // A fresh dialog is created for each invocation and starts with no preselected
            // document.
            var documentDialog = new DocumentSelectionDialog {Title = Localized.VIApplicationMenu_FileSelectionTitle};

            documentDialog.Initialize(availableTargetEnvoys, null);
            // SelectedEnvoy is read right after this call. It is null when the user picks nothing,
            // and then the link is left unchanged.
            documentDialog.ShowDocumentSelectionDialog(site.RootVisual);

            var selectedItem = documentDialog.SelectedEnvoy;

            if (selectedItem != null)
            {
                SetMenuDocument(site, selectedItem);
            }
        }
        
        private static async Hst.Task OnNewMenuDocumentAsync(ICompositionHost host, DocumentEditSite site)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            // The new menu is created in the VI's self-owning target scope. If no document is
            // created, nothing is linked.
            var newDocumentEnvoy = await documentManager.CreateNewDocumentAsync<Document>(MenuDefinition.ModelDefinitionTypeEnvoyKeyword, site.ActiveDocument.Envoy.GetSelfOwningTargetScope().Envoy);

            if (newDocumentEnvoy != null)
            {
                // The menu is linked before the new document is opened, so the panel already
                // references it when editing starts.
                SetMenuDocument(site, newDocumentEnvoy.Envoy);
                newDocumentEnvoy.Envoy.Edit();          
            }
        }

        private static void SetMenuCommandVisiblity(ICommandParameter parameter, DocumentEditSite site)
        {
            var panel = WindowedPanelCommands.GetPanelFromSite(site);

            // The create/select row is hidden both when there is no panel and when a menu is
            // already linked.
            parameter.Visible = panel != null && panel.ApplicationMenu == null;
        }

        /// <summary>
        /// A VI can reference a menu only when both belong to the same target.
        /// </summary>
        private static bool VICanAccessMenu(this Envoy vi, Envoy menu)
        {
            if (vi.TargetEnvoy != menu.TargetEnvoy)
                return false;
            
            Envoy menuOwningComponentEnvoy = menu.GetSelfOrOwningComponentMemberEnvoy();
            Envoy viOwningComponentEnvoy = vi.GetSelfOrOwningComponentMemberEnvoy();

            // A menu owned directly by the project is accessible to any VI on the same target.
            if (menuOwningComponentEnvoy.EnvoyManager is Project)
                return true;

            // A component-owned menu without an active component configuration is never
            // accessible.
            ComponentConfiguration activeConfiguration = menuOwningComponentEnvoy.GetActiveComponentConfiguration();

            if (activeConfiguration == null)
                return false;

            // Inside a component, the menu is accessible from the same component, or from
            // elsewhere only if the active configuration exports it.
            return viOwningComponentEnvoy.Definition == menuOwningComponentEnvoy.Definition 
                || activeConfiguration.IsExportedEnvoy(menu);
        }
    }
}
