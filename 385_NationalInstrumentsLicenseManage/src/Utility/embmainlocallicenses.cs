/*
 * Shows the machine's installed license files and licensed products as one tree list, and runs
 * activation, evaluation-extension, deactivation and uninstall actions on its rows. The
 * constructor sets up the tree, then LoadLocalLicenses builds a flat list of TreeNode records,
 * each made with a reference to its parent, and binds that list as the data source. A right-click
 * focuses the row and builds a context menu whose entries depend on the node's Activatable object
 * and IsUninstallable flag. Each action calls the engine and then asks the hosting FrmMain to
 * Reload. The contextMenu field is shared state: each new menu replaces and disposes the old one,
 * and the menu is released on close-up or on disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using NationalInstruments.LicenseManagement.UI.Properties;
using Nil = NationalInstruments;
using IxridexEngine = NationalInstruments.LicenseManagement.Engine;
using IxridexEngineIface = NationalInstruments.LicenseManagement.EngineInterface;
using IxridexUI = NationalInstruments.LicenseManagement.UI;
using static NationalInstruments.LicenseManagement.EngineInterface.LicensingEngine;
using static NationalInstruments.LicenseManagement.UI.Common.LicenseTreeUtility;
using static NationalInstruments.LicenseManagement.UI.Common.Repository;

namespace NationalInstruments.LicenseManagement.UI.Utility
{
    /// <summary>
    /// Embedded view that expects to be hosted in an FrmMain: it reads that form's action-button
    /// state and calls its Reload after every change to the licenses.
    /// </summary>
    internal class EmbMainLocalLicenses : EmbMainView
    {
        /// <summary>
        /// At most one live context menu is kept here; CreateContextMenu disposes the previous one,
        /// TreeNodeContextMenu_CloseUp disposes and clears it, and Dispose releases any menu still
        /// open.
        /// </summary>
        private TreeListMenu contextMenu;
        private IContainer components;
        private IxridexUI.Controls.FindPanel findPanel;
        private IxridexUI.Controls.IxridexTreeList treeList;
        private IxridexUI.Controls.IxridexTreeListColumn colLicense;
        private IxridexUI.Controls.IxridexTreeListColumn colStatus;
        private IxridexUI.Controls.IxridexTreeListColumn colExpiration;
        /// <summary>
        /// Editor for the Status column; the constructor fills it with the LicensingStatus values
        /// so status cells show as image combo items.
        /// </summary>
        private IxridexUI.Controls.IxridexImageComboBoxEdit.IxridexRepositoryItemImageComboBox icboLicenseStatus;
        private IxridexUI.Controls.IxridexTreeListColumn colSerialNumber;

        public EmbMainLocalLicenses(Control parent)
            : base(parent)
        {
            // Controls must exist before anything below can configure them, so this call comes
            // first.
            InitializeComponent();

            // Initialize lazy subcomponents before loading data.
            treeList.ForceInitialize();
            // Localization runs after the controls are created so their captions and text can be
            // replaced.
            IxridexUI.Common.Localizer.LocalizeUserControl(this);

            // Set image combobox repository options.
            ConfigureEnumComboBox<IxridexEngine.LicensingStatus>(icboLicenseStatus, disableSortItems: false);

            // Set tree list icons.
            treeList.SelectImageList = IxridexUI.Common.Repository.ImageCollection;
            // The info icon appears only on rows whose status is Unactivated or Evaluation; the
            // "as LicensingStatus?" cast gives null for rows with no status, so the comparison is
            // false and those rows get no icon. Clicking the icon calls InfoClicked.
            treeList.ConfigureColumnIcon(colStatus, showTextNotImage: false,
                fnNodeShowInfo: node => (node[colStatus] as IxridexEngine.LicensingStatus? == IxridexEngine.LicensingStatus.Unactivated) ||
                                        (node[colStatus] as IxridexEngine.LicensingStatus? == IxridexEngine.LicensingStatus.Evaluation),
                iconImageStandard: Resources.Info, iconImageOnHover: Resources.InfoHover,
                handleInfoClicked: InfoClicked);

            // Data is bound last, after the status editor and the icon column have been
            // configured.
            LoadLocalLicenses();
        }

        /// <summary>
        /// Null unless exactly one row is selected, so both an empty selection and a multi-row
        /// selection give null.
        /// </summary>
        private TreeNode SelectedTreeNode =>
            treeList.Selection.Count != 1 ? null : GetTreeNode(treeList.Selection[0]);

        /// <summary>
        /// DeactivateNode reads node.Activatable without a null check, so the caller must have a
        /// single deactivatable row selected; UpdateActionButtons shows the Deactivate button only
        /// in that case.
        /// </summary>
        public void DeactivateSelectedNode() => DeactivateNode(SelectedTreeNode);

        /// <summary>
        /// Along with the designer components, any context menu still open is disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                contextMenu?.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnShow()
        {
            // Refreshes the parent form's buttons to match this view's current selection whenever
            // the view is shown.
            UpdateActionButtons();
        }

        /// <summary>
        /// Create a new custom context menu option with handler.
        /// </summary>
        /// <param name="menu">
        /// The context menu to add this item.
        /// </param>
        /// <param name="node">
        /// The tree node relating to this context menu.
        /// </param>
        /// <param name="label">
        /// A simple name for the new context menu option
        /// </param>
        /// <param name="menuOptionHandler">
        /// The context menu handler to call when this is clicked.
        /// </param>
        /// <remarks>
        /// The item is disposed by the tree list when closed, so don't call item.Dispose().
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "TreeListMenu is the class that is being used to display a context menu.")]
        private static void AddContextMenuOption(TreeListMenu menu, TreeNode node, string label,
            ContextMenuOptionHandler menuOptionHandler)
        {
            // This the way that context menu should look.
            var menuItem = new DevExpress.Utils.Menu.DXMenuItem(IxridexUI.Common.Localizer.GetString(label));
            // If setting up the item throws, it is disposed before the exception is rethrown; once
            // it is in menu.Items, the menu owns it.
            try
            {
                menuItem.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
                // The lambda captures the right-clicked node, so the handler receives that node
                // even if focus moves before the click.
                menuItem.Click += (sender, e) => menuOptionHandler(sender, e, node);
                menuItem.Tag = node;
                // No image is set, which matches the menu's UseImage = false in ShowContextMenu.
                menuItem.Image = null;
            }
            catch
            {
                menuItem.Dispose();
                throw;
            }
            // The item is added only after all of its setup has succeeded.
            menu.Items.Add(menuItem);
        }

        /// <summary>
        /// Creates a label for the popup that shows license information.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "Object is handed off and disposed of elsewhere")]
        private static IxridexUI.Controls.IxridexLabelControl CreateLabelForInfoPopup(string licenseName, TreeNode licenseNode)
        {
            //
            // Create the label that we want to show.
            //
            var label = new IxridexUI.Controls.IxridexLabelControl()
            {
                AllowHtmlString = true,
                AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical,
                Dock = DockStyle.Top,
                ResourceLookupString = "Global.EmptyString",
                Padding = new Padding(0, 0, 0, 8)
            };

            //
            // Fill-in its text, depending on status.
            //
            string text = null;
            // A bold, underlined heading is added only when a name is given; InfoClicked passes
            // null for a leaf row, so its single label has no heading.
            if (!String.IsNullOrEmpty(licenseName))
            {
                text += "<b><u>" + licenseName + "</b></u>\n";
            }
            // Only Unactivated and Evaluation add body text. Any other status leaves text as the
            // heading alone, or null when there is no heading, so the label is empty.
            switch (licenseNode.Status)
            {
                case IxridexEngine.LicensingStatus.Unactivated:
                    // An empty Expiration string means no date is known, which gives the plain
                    // "unactivated" message; otherwise the message says the license expired on
                    // that date.
                    if (String.IsNullOrEmpty(licenseNode.Expiration))
                    {
                        text += IxridexUI.Common.Localizer.GetString("Popup.LicenseUnactivated");
                    }
                    else
                    {
                        text += IxridexUI.Common.Localizer.GetFormattedString("Popup.LicenseExpiredOn", licenseNode.Expiration);
                    }
                    break;

                case IxridexEngine.LicensingStatus.Evaluation:
                    // An evaluation with no expiration string has not started yet; with a date,
                    // the expiry sentence and the extension note are added independently.
                    if (String.IsNullOrEmpty(licenseNode.Expiration))
                    {
                        text += IxridexUI.Common.Localizer.GetString("Popup.EvaluationNotStarted");
                    }
                    else
                    {
                        // The "expires on" sentence is shown only while the date is now or later.
                        // For example, an evaluation that ended yesterday with no extension
                        // available gets no body text, only the heading.
                        if (licenseNode.ExpirationDate != null && licenseNode.ExpirationDate >= DateTimeOffset.Now)
                        {
                            text += IxridexUI.Common.Localizer.GetFormattedString("Popup.EvaluationExpiresOn", licenseNode.Expiration) + " ";
                        }
                        // The extension note is added whenever the engine reports that an
                        // extension is possible, whether or not the date has passed.
                        if (licenseNode.Activatable.CanExtendEvaluation)
                        {
                            text += IxridexUI.Common.Localizer.GetString("Popup.EvaluationExtentionAvailable");
                        }
                    }
                    break;
            }
            // Text may be null here when neither the heading nor a status message applied.
            label.Text = text;

            return label;
        }

        /// <summary>
        /// Populate local license root node.
        /// </summary>
        private void LoadLocalLicenses()
        {
            // Every node goes into one flat list; the hierarchy comes only from the parent passed
            // to each TreeNode constructor, so a parent node must be created before its children.
            var treeNodes = new List<TreeNode>();
            // Created lazily, so the "custom licenses" root appears only when at least one
            // supplemental license file exists.
            TreeNode customLicenseNode = null;

            //
            // Start with every license file we know about.
            //
            var licenseFiles = SupplementalLicenseFiles
                .OrderBy(file => file.LicenseFileType)
                .ThenBy(file => file.Filename, StringComparer.CurrentCultureIgnoreCase);
            // Files are sorted by file type, then by filename, ignoring case under the current
            // culture.
            foreach (var licenseFile in licenseFiles)
            {
                // Make the "custom licenses" node once if we find any license files.
                if (customLicenseNode == null)
                {
                    // A null parent makes this a top-level row.
                    customLicenseNode = new TreeNode(null, IxridexUI.Common.Localizer.GetString("Global.CustomLicenses"));
                    treeNodes.Add(customLicenseNode);
                }

                //
                // Add the node that represents the license file itself.
                //
                var isDev = licenseFile.LicenseFileType == IxridexEngine.LicenseFileType.DeveloperDownload ||
                            licenseFile.LicenseFileType == IxridexEngine.LicenseFileType.ActivationOnly;
                // The label puts the file type's display string first and the filename in gray
                // parentheses after it.
                var licenseFileNode = new TreeNode(customLicenseNode,
                    Nil.LicenseManagement.UI.Common.Localizer.Format(
                        "{0} <color=gray>({1})</color>",
                        IxridexUI.Common.Repository.GetDisplayString(licenseFile.LicenseFileType),
                        licenseFile.Filename),
                    uninstallable: isDev,
                    licenseFile: licenseFile);
                // The isDev flag is copied onto the file node and onto all of its descendants, so
                // Uninstall can be offered from any row under a developer-download or
                // activation-only file.
                treeNodes.Add(licenseFileNode);

                // Add subnodes for each license that this file specifies.
                var licenses =
                    (from license in licenseFile.Licenses
                     orderby license.SortableName, license.SortableVersion descending
                     select license);
                foreach (var license in licenses)
                {
                    // Licenses sort by name ascending and version descending, so the newest
                    // version of each name comes first; the same ordering is used for every list
                    // below.
                    var licenseNode = new TreeNode(licenseFileNode, license.DisplayString,
                        status: license.Status,
                        expiration: license.Expiration,
                        uninstallable: isDev,
                        licenseFile: licenseFile);
                    treeNodes.Add(licenseNode);

                    // Add subnodes "Contains" each main license within this license.
                    var mainLicenses =
                        (from mainLicense in license.AssociatedMainLicenses
                         orderby mainLicense.SortableName, mainLicense.SortableVersion descending
                         select mainLicense);
                    foreach (var mainLicense in mainLicenses)
                    {
                        // Contained main-license rows carry no status, expiration or activatable,
                        // so they never show the info icon and get no activation entries.
                        treeNodes.Add(new TreeNode(licenseNode,
                            mainLicense.DisplayString,
                            uninstallable: isDev,
                            licenseFile: licenseFile));
                    }
                }
            }

            //
            // Continue with every product that this machine has a license for.
            //
            var products =
                (from product in Products
                 orderby product.SortableName, product.SortableVersion descending
                 select product);
            // Each licensed product becomes its own top-level row, placed after the
            // custom-licenses branch.
            foreach (var product in products)
            {
                //
                // Add the node that represents the product itself.
                //
                var productNode = new TreeNode(null, product.DisplayString);
                treeNodes.Add(productNode);

                //
                // Add subnodes for each category that this product has entitlements under.
                //
                var licensingEntityCategories =
                    from licensingEntity in product.LicensingEntities
                    group licensingEntity by licensingEntity.Category into grp
                    orderby grp.Key
                    select grp;
                // Entities are grouped by category, with one child row per category in key order,
                // and the entities sorted within each group.
                foreach (var licensingEntityCategory in licensingEntityCategories)
                {
                    var licensingEntityCategoryNode = new TreeNode(productNode,
                        GetDisplayString(licensingEntityCategory.Key));
                    treeNodes.Add(licensingEntityCategoryNode);

                    //
                    // Add license entity nodes per-category.
                    //
                    var licensingEntities =
                        (from licensingEntity in licensingEntityCategory
                         orderby licensingEntity.SortableName, licensingEntity.SortableVersion descending
                         select licensingEntity);
                    foreach (var licensingEntity in licensingEntities)
                    {
                        // An entity is tested first as a family and then as a main license; each
                        // kind is placed differently in the tree.
                        var family = licensingEntity as IxridexEngineIface.IFamily;
                        if (family != null)
                        {
                            // A family row uses the family-only status and expiration. Its
                            // activatable and serial number come from casting the entity, and both
                            // are null when the entity is not activatable.
                            var familyNode = new TreeNode(licensingEntityCategoryNode, family.DisplayString,
                                status: family.StatusFamilyOnly,
                                expiration: family.ExpirationFamilyOnly,
                                activatable: licensingEntity as IxridexEngineIface.IActivatable,
                                serialNumber: (licensingEntity as IxridexEngineIface.IActivatable)?.SerialNumber);
                            treeNodes.Add(familyNode);

                            //
                            // Add main licenses per-product family.
                            //
                            var familyLicenses =
                                (from license in family.Licenses
                                 orderby license.SortableName, license.SortableVersion descending
                                 select license);
                            foreach (var license in familyLicenses)
                            {
                                // Licenses of a family become children of the family row, with
                                // license-only status and expiration.
                                treeNodes.Add(new TreeNode(familyNode, license.DisplayString,
                                    status: license.StatusLicenseOnly,
                                    expiration: license.ExpirationLicenseOnly,
                                    activatable: license as IxridexEngineIface.IActivatable,
                                    serialNumber: (license as IxridexEngineIface.IActivatable)?.SerialNumber));
                            }
                        }
                        else
                        {
                            var license = licensingEntity as IxridexEngineIface.IMainLicense;
                            if (license != null)
                            {
                                // A main license that is not a family goes directly under its
                                // category row.
                                treeNodes.Add(new TreeNode(licensingEntityCategoryNode, license.DisplayString,
                                    status: license.StatusLicenseOnly,
                                    expiration: license.ExpirationLicenseOnly,
                                    activatable: license as IxridexEngineIface.IActivatable,
                                    serialNumber: (license as IxridexEngineIface.IActivatable)?.SerialNumber));
                            }
                            else
                            {
                                // An entity of any other type is reported through the logger's
                                // assertion and gets no row.
                                Nil.LicenseManagement.Engine.Logger.AssertMessage("Unknown ILicensingEntity [{0}]",
                                    licensingEntity.GetType().Name);
                            }
                        }
                    }
                }
            }

            // Binding the flat list lets the tree list build the nesting from the parent links.
            treeList.DataSource = treeNodes;
            treeList.ExpandToLevel(1);
            treeList.BestFitColumns();
            // Selection is cleared after binding, so the view starts with no selected row and
            // UpdateActionButtons shows no action buttons.
            treeList.Selection.Clear();
        }

        /// <summary>
        /// Get populated TreeNode from a TreeListNode.
        /// </summary>
        private TreeNode GetTreeNode(TreeListNode devExpressNode) => treeList.GetDataRecordByNode(devExpressNode) as TreeNode;

        /// <summary>
        /// Get populated TreeListNode by a clicked Point.
        /// </summary>
        private TreeListNode GetTreeListNodeAtPoint(System.Drawing.Point location) => treeList.CalcHitInfo(location)?.Node;

        /// <summary>
        /// Creates the context menu.
        /// </summary>
        private TreeListMenu CreateContextMenu()
        {
            // Dispose any previous one.
            contextMenu?.Dispose();

            // Create a new TreeListMenu
            contextMenu = new TreeListMenu(treeList);

            // The new menu is also kept in contextMenu so that close-up and disposal can release
            // it.
            return contextMenu;
        }

        private void ShowContextMenu(TreeNode node, System.Drawing.Point location)
        {
            var menu = CreateContextMenu();
            try
            {
                // The close-up handler disposes the menu as soon as it closes.
                menu.CloseUp += TreeNodeContextMenu_CloseUp;
                menu.Appearance.Options.UseImage = false;

                //
                // Add activation entries, when appropriate.
                //
                if (node.Activatable != null)
                {
                    // Add ACTIVATE/REACTIVATE entries, when appropriate.
                    if (node.Activatable.IsActivatable)
                    {
                        // Both Reactivate and Activate use the same handler; only the label
                        // differs, chosen by whether the license is already activated.
                        if (node.Activatable.IsActivated)
                        {
                            AddContextMenuOption(menu, node,
                                "EmbMainLocalLicenses.menuReactivate",
                                ActivateMenuItemClick);
                        }
                        else
                        {
                            AddContextMenuOption(menu, node,
                                "EmbMainLocalLicenses.menuActivate",
                                ActivateMenuItemClick);
                        }
                    }
                    // Add EXTEND EVALUATION entry, when appropriate.
                    if (node.Activatable.CanExtendEvaluation)
                    {
                        // Extend Evaluation is offered on its own test, so it can appear next to
                        // activation entries.
                        AddContextMenuOption(menu, node,
                            "EmbMainLocalLicenses.menuExtendEvaluation",
                            ExtendEvaluationMenuItemClick);
                    }
                    // Add DEACTIVATE entry, when appropriate.
                    if (node.Activatable.IsDeactivatable)
                    {
                        // Deactivate is offered on its own test as well, so one row can show
                        // Activate or Reactivate, Extend Evaluation and Deactivate together.
                        AddContextMenuOption(menu, node,
                            "EmbMainLocalLicenses.menuDeactivate",
                            DeactivateMenuItemClick);
                    }
                }
                //
                // Add uninstallation entries, when appropriate.
                //
                if (node.IsUninstallable)
                {
                    // Uninstall depends only on the node's flag, which is set only for rows under
                    // developer-download or activation-only files.
                    AddContextMenuOption(menu, node,
                        "EmbMainLocalLicenses.menuUninstall",
                        UninstallMenuItemClick);
                }
            }
            catch (Exception)
            {
                // The menu is disposed if building it fails, and the exception is passed on.
                menu.Dispose();
                throw;
            }

            // The menu opens at the mouse point passed in, which TreeList_MouseDown takes from the
            // tree list's own mouse event.
            menu.Show(location);
        }

        /// <summary>
        /// Called when the deactivate button is clicked.
        /// </summary>
        private void DeactivateNode(TreeNode node)
        {
            // The confirmation lists the licenses that deactivation affects, and nothing happens
            // unless the user answers Yes.
            if (IxridexUI.Common.PopupManager.PopupConfirmation(ParentForm,
                    "Popup.Deactivate.Title",
                    "Popup.Deactivate.Message",
                    node.Activatable.DeactivatableLicensesDisplayName) == DialogResult.Yes)
            {
                // Exceptions are not caught here, so each caller decides how failures are handled.
                node.Activatable.Deactivate();
                (ParentForm as FrmMain)?.Reload();
            }
        }

        /// <summary>
        /// Show action buttons depends on selected licenses.
        /// </summary>
        private void UpdateActionButtons()
        {
            // Exceptions are logged rather than rethrown, because this runs from the
            // selection-changed event and from OnShow.
            try
            {
                // The default is no buttons, which covers an empty or multi-row selection and rows
                // without an activatable object.
                var toShow = FrmMain.ActionButtons.None;

                var parentForm = ParentForm as FrmMain;
                // Without an FrmMain host, there are no buttons to update.
                if (parentForm == null)
                {
                    return;
                }

                var selectedNode = SelectedTreeNode;
                // Deactivate is offered only when exactly one row is selected and its activatable
                // reports it can be deactivated.
                if (selectedNode?.Activatable != null)
                {
                    if (selectedNode.Activatable.IsDeactivatable)
                    {
                        toShow = FrmMain.ActionButtons.Deactivate;
                    }
                }

                parentForm.ShowActionButtons(toShow);
            }
            catch (Exception ex)
            {
                Nil.LicenseManagement.Engine.Logger.LogException("An exception has occured while updating the action " +
                    "buttons in local licenses view: {0}", ex);
            }
        }

        /// <summary>
        /// Called when then info icon is clicked.
        /// </summary>
        /// <param name="node">The node that the info icon was clicked.</param>
        private void InfoClicked(TreeListNode node)
        {
            // Any failure while building or showing the popup is logged, and the click is
            // otherwise ignored.
            try
            {
                // Order matters because of popup layout: Start at the top-most.
                var rootNode = node.ParentNode;
                // Rows with an info icon always have a status, and top-level rows never do, so the
                // walk starts from a real parent.
                if (rootNode != null)
                {
                    // Climbs to the top-level row, either a product or the custom-licenses node,
                    // whose name becomes the popup's parent heading.
                    while (rootNode.ParentNode != null)
                    {
                        rootNode = rootNode.ParentNode;
                    }
                }
                var data = GetTreeNode(node);
                var parent = GetTreeNode(rootNode).Name;
                var title = data.Name;
                // The popup reuses the clicked row's own icon, looked up by its image index in the
                // shared image collection.
                var imageIndex = data.ImageIndex;
                var image = (IxridexUI.Common.Repository.ImageCollection as DevExpress.Utils.ImageCollection)
                    .Images[imageIndex];

                var popupLabels = new List<IxridexUI.Controls.IxridexLabelControl>();
                // A leaf row gets one label with no heading. A row with children gets one headed
                // label for each direct child that is a leaf; for example, a family with three
                // licenses yields three labels, each headed by a license name.
                if (!node.HasChildren)
                {
                    popupLabels.Add(CreateLabelForInfoPopup(null, data));
                }
                else
                {
                    var childTreeListNodes = node.Nodes.Where(treeListNode => !treeListNode.HasChildren);
                    foreach (var childTreeListNode in childTreeListNodes)
                    {
                        var childTreeNode = GetTreeNode(childTreeListNode);
                        popupLabels.Add(CreateLabelForInfoPopup(childTreeNode.Name, childTreeNode));
                    }
                }

                // The popup is disposed when its modal display ends; the labels are passed to it,
                // as stated on CreateLabelForInfoPopup.
                using (var popup = new PopupLocalLicenseInformation(parent, image, title, popupLabels))
                {
                    IxridexUI.Common.PopupManager.ShowModally(ParentForm, popup);
                }
            }
            catch (Exception ex)
            {
                Nil.LicenseManagement.Engine.Logger.LogException("The info clicked event handler for the " +
                    "local licenses tree list encountered error: {0}", ex);
            }
        }

        /// <summary>
        /// Called when the user changes the find value in the treeList.
        /// </summary>
        private void FindPanel_FindValueChanged(object sender, IxridexUI.Controls.FindPanel.FindValueChangedEventArgs e)
        {
            try
            {
                // The filter searches only the Name column, as set in FindFilterColumns in
                // InitializeComponent.
                treeList.SetFindFilterValue(e.FindValue);
            }
            catch (Exception ex)
            {
                Nil.LicenseManagement.Engine.Logger.LogException("The find value changed event handler for the " +
                    "local licenses tree list encountered error: {0}", ex);
            }
        }

        /// <summary>
        /// Popup the custom context menu if right click.
        /// </summary>
        private void TreeList_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the right button opens the context menu; other clicks fall through to
                // normal tree-list handling.
                if (e.Button == MouseButtons.Right)
                {
                    var treeListNode = GetTreeListNodeAtPoint(e.Location);
                    if (treeListNode != null)
                    {
                        // Focus moves to the row under the cursor, so the menu always acts on the
                        // row that was clicked.
                        treeList.FocusedNode = treeListNode;
                        var treeNode = GetTreeNode(treeList.FocusedNode);
                        if (treeNode != null)
                        {
                            ShowContextMenu(treeNode, e.Location);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Nil.LicenseManagement.Engine.Logger.LogException("The mouse down event handler for the local licenses tree list "
                    + "encountered error: {0}", ex);
            }
        }

        /// <summary>
        /// Called when the context menu "Activate" is clicked.
        /// </summary>
        private void ActivateMenuItemClick(object sender, EventArgs e, TreeNode node)
        {
            try
            {
                // Activation and reactivation share this call; on success, the parent form reloads
                // and the tree is rebuilt.
                node.Activatable.Activate();
                (ParentForm as FrmMain)?.Reload();
            }
            catch (Exception ex)
            {
                Nil.LicenseManagement.Engine.Logger.LogException("The Activate context menu event handler for the " +
                    "local licenses tree list encountered error: {0}", ex);
            }
        }

        /// <summary>
        /// Called when the context menu "Extend Evaluation" is clicked.
        /// </summary>
        private void ExtendEvaluationMenuItemClick(object sender, EventArgs e, TreeNode node)
        {
            try
            {
                // After a successful extension, the parent form reloads so the new status and
                // expiry appear.
                node.Activatable.ExtendEvaluation();
                (ParentForm as FrmMain)?.Reload();
            }
            catch (Exception ex)
            {
                Nil.LicenseManagement.Engine.Logger.LogException("The Extend Evaluation context menu event handler for " +
                    "the local licenses tree list encountered error: {0}", ex);
            }
        }

        /// <summary>
        /// Called when the context menu "Deactivate" is clicked.
        /// </summary>
        private void DeactivateMenuItemClick(object sender, EventArgs e, TreeNode node)
        {
            try
            {
                // Routed through DeactivateNode so that the menu entry and the Deactivate button
                // use the same confirmation.
                DeactivateNode(node);
            }
            catch (Exception ex)
            {
                Nil.LicenseManagement.Engine.Logger.LogException("The Deactivate context menu event handler for " +
                    "the local licenses tree list encountered error: {0}", ex);
            }
        }

        /// <summary>
        /// Called when the context menu "Uninstall" is clicked.
        /// </summary>
        private void UninstallMenuItemClick(object sender, EventArgs e, TreeNode node)
        {
            try
            {
                // Rows with no license file, such as those in the product branch, do nothing here.
                if (node.LicenseFile != null)
                {
                    // The confirmation lists every license in the file, because uninstalling
                    // removes the whole file, not just the clicked row.
                    if (IxridexUI.Common.PopupManager.PopupConfirmation(ParentForm,
                            "Popup.Uninstall.Title",
                            "Popup.Uninstall.Message",
                            node.LicenseFile.Licenses.Select(item => item.DisplayString)) == DialogResult.Yes)
                    {
                        // Uninstalling goes by filename, so any row under a file removes that
                        // entire file.
                        IxridexUI.Common.InstallLicenseFile.Uninstall(node.LicenseFile.Filename);
                        (ParentForm as FrmMain)?.Reload();
                    }
                }
            }
            catch (Exception ex)
            {
                Nil.LicenseManagement.Engine.Logger.LogException("The Uninstall context menu event handler for " +
                    "the local licenses tree list encountered error: {0}", ex);
            }
        }

        /// <summary>
        /// Called when the tree list selection changes.
        /// </summary>
        private void TreeList_SelectionChanged(object sender, EventArgs e)
        {
            // Keeps the parent form's action buttons in step with the selection.
            UpdateActionButtons();
        }

        /// <summary>
        /// Dispose the context menu once it is closed.
        /// </summary>
        private void TreeNodeContextMenu_CloseUp(object sender, EventArgs e)
        {
            // Disposes only when the menu closing is the current one, so a stale menu can never
            // dispose a newer replacement.
            if (contextMenu == sender as TreeListMenu)
            {
                contextMenu.Dispose();
                contextMenu = null;
            }
        }

        /// <summary>
        /// Creates the find panel and the tree list with four columns whose FieldName values bind
        /// to the TreeNode properties Name, Status, Expiration and SerialNumber. The tree list is
        /// added before the find panel, so the panel docks at the top and the tree list fills the
        /// rest of the view.
        /// </summary>
        private void InitializeComponent()
        {
            findPanel = new IxridexUI.Controls.FindPanel();
            treeList = new IxridexUI.Controls.IxridexTreeList();
            colLicense = new IxridexUI.Controls.IxridexTreeListColumn();
            colStatus = new IxridexUI.Controls.IxridexTreeListColumn();
            icboLicenseStatus = new IxridexUI.Controls.IxridexImageComboBoxEdit.IxridexRepositoryItemImageComboBox();
            colExpiration = new IxridexUI.Controls.IxridexTreeListColumn();
            colSerialNumber = new IxridexUI.Controls.IxridexTreeListColumn();
            ((ISupportInitialize)treeList).BeginInit();
            ((ISupportInitialize)icboLicenseStatus).BeginInit();
            SuspendLayout();
            //
            // findPanel
            //
            findPanel.Dock = DockStyle.Top;
            findPanel.Location = new System.Drawing.Point(0, 0);
            findPanel.Name = "findPanel";
            findPanel.Size = new System.Drawing.Size(700, 25);
            findPanel.TabIndex = 1;
            findPanel.FindValueChanged += FindPanel_FindValueChanged;
            //
            // treeList
            //
            treeList.Columns.AddRange(new TreeListColumn[] { colLicense, colStatus, colExpiration, colSerialNumber });
            treeList.Dock = DockStyle.Fill;
            treeList.LevelsWithoutImages = 2;
            treeList.Location = new System.Drawing.Point(0, 25);
            treeList.Name = "treeList";
            treeList.OptionsFind.FindFilterColumns = "Name";
            treeList.OptionsView.ShowVertLines = false;
            treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { icboLicenseStatus });
            treeList.Size = new System.Drawing.Size(700, 350);
            treeList.TabIndex = 0;
            treeList.SelectionChanged += TreeList_SelectionChanged;
            treeList.MouseDown += TreeList_MouseDown;
            //
            // colLicense
            //
            colLicense.Caption = "colLicense";
            colLicense.FieldName = "Name";
            colLicense.MinWidth = 200;
            colLicense.Name = "colLicense";
            colLicense.Visible = true;
            colLicense.VisibleIndex = 0;
            colLicense.Width = 200;
            //
            // colStatus
            //
            colStatus.Caption = "colStatus";
            colStatus.ColumnEdit = icboLicenseStatus;
            colStatus.FieldName = "Status";
            colStatus.Name = "colStatus";
            colStatus.Visible = true;
            colStatus.VisibleIndex = 1;
            colStatus.Width = 100;
            //
            // icboLicenseStatus
            //
            icboLicenseStatus.Name = "icboLicenseStatus";
            //
            // colExpiration
            //
            colExpiration.Caption = "colExpiration";
            colExpiration.FieldName = "Expiration";
            colExpiration.MinWidth = 100;
            colExpiration.Name = "colExpiration";
            colExpiration.Visible = true;
            colExpiration.VisibleIndex = 2;
            colExpiration.Width = 100;
            //
            // colSerialNumber
            //
            colSerialNumber.Caption = "colSerialNumber";
            colSerialNumber.FieldName = "SerialNumber";
            colSerialNumber.MinWidth = 100;
            colSerialNumber.Name = "colSerialNumber";
            colSerialNumber.Visible = true;
            colSerialNumber.VisibleIndex = 3;
            colSerialNumber.Width = 100;
            //
            // EmbMainLocalLicenses
            //
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(treeList);
            Controls.Add(findPanel);
            Name = "EmbMainLocalLicenses";
            Size = new System.Drawing.Size(700, 375);
            ((ISupportInitialize)treeList).EndInit();
            ((ISupportInitialize)icboLicenseStatus).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// An event-handler signature with an extra parameter for the tree node that the menu item
        /// acts on.
        /// </summary>
        private delegate void ContextMenuOptionHandler(object sender, EventArgs e, TreeNode node);

        /// <summary>
        /// Subclass to display license status.
        /// </summary>
        private class TreeNode : IxridexUI.Common.LicenseStatusTreeNode
        {
            /// <summary>
            /// Holds the per-row data for the tree list columns and the actions. All properties are
            /// set once here and cannot be changed afterwards.
            /// </summary>
            public TreeNode(TreeNode parent, string text, IxridexEngine.LicensingStatus? status = null,
                DateTimeOffset? expiration = null, bool uninstallable = false,
                IxridexEngineIface.ILicenseFile licenseFile = null,
                IxridexEngineIface.IActivatable activatable = null,
                string serialNumber = null)
                : base(parent, text, status)
            {
                // The localized month-day-year string shown in the Expiration column;
                // CreateLabelForInfoPopup treats an empty value as no known date.
                Expiration = IxridexUI.Common.Localizer.Format(expiration, IxridexUI.Common.Localizer.FormatStringMonthDayYear);
                // The raw value is kept so CreateLabelForInfoPopup can compare it with the current
                // time.
                ExpirationDate = expiration;
                IsUninstallable = uninstallable;
                LicenseFile = licenseFile;
                Activatable = activatable;
                SerialNumber = serialNumber;
            }

            /// <summary>
            /// The expiration date (localized) as string
            /// </summary>
            public string Expiration { get; private set; }

            /// <summary>
            /// The expiration date as a DateTimeOffset.
            /// </summary>
            public DateTimeOffset? ExpirationDate { get; private set; }

            /// <summary>
            /// True if this item can be uninstalled. Only for
            /// developer download or activation-only license files.
            /// </summary>
            public bool IsUninstallable { get; private set; }

            /// <summary>
            /// The license file object of this license.
            /// </summary>
            public IxridexEngineIface.ILicenseFile LicenseFile { get; private set; }

            /// <summary>
            /// The activatable object of this license.
            /// </summary>
            public IxridexEngineIface.IActivatable Activatable { get; private set; }

            /// <summary>
            /// The Serial of this license.
            /// </summary>
            public string SerialNumber { get; private set; }
        }
    }
}
