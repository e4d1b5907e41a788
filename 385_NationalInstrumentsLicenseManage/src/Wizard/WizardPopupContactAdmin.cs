/*
 * Shows a popup that tells the user whom to contact about network license checkout failures. For
 * each network server in the popup model it lists the administrator's contact fields and a
 * localized checkout status per license, with one tab per server when there are two or more. The
 * constructor shrinks the dialog when there are zero or one servers, and Load fills in the first
 * server. A tab click or an arrow press switches servers through UpdateSelectedTab, which records
 * currentServerIndex for the arrows and the copy button. Tab controls are found again later by a
 * name prefix plus the server index, and the copy button puts a plain-text summary built from the
 * wizard model's checkout results on the clipboard.
 */
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Model;
using NationalInstruments.LicenseManagement.UI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    internal class WizardPopupContactAdmin : WizardPopupMain
    {
        /// <summary>
        /// Supplies the server list and the per-server license/status pairs that fill the on-screen
        /// list; wizardModel is read only when building the clipboard text.
        /// </summary>
        private readonly IContactAdminPopUpModel popupModel;
        private readonly IWizardModel wizardModel;

        /// <summary>
        /// Dynamic tab controls are named prefix + server index, for example "lblServer_2". Later
        /// code matches a prefix with Contains and parses the text after the first '_', so each
        /// prefix must keep its single underscore as its last character.
        /// </summary>
        private readonly string lblServerName = "lblServer_";
        private readonly string pnlTabsServerName = "pnlTabsServer_";
        private readonly string pnlTabsHBorderName = "pnlTabsHBorder_";
        private readonly string pnlBorderBottomName = "pnlBorderBottom_";
        /// <summary>
        /// Index into popupModel.NetworkServers of the server being shown. Only UpdateSelectedTab
        /// writes it, and with fewer than two servers it stays at its default of 0.
        /// </summary>
        private int currentServerIndex;

        private System.ComponentModel.IContainer components;
        private IxridexPanelControl pnlContent;
        private IxridexLabelControl lblServerLicensingInfo;
        private IxridexLabelControl lblAdminUrlValue;
        private IxridexLabelControl lblAdminPhoneValue;
        private IxridexLabelControl lblAdminEmailValue;
        private IxridexLabelControl lblAdminNameValue;
        private IxridexLabelControl lblYourComputerNameValue;
        private IxridexLabelControl lblYourComputerName;
        private IxridexLabelControl lblYourUserNameValue;
        private IxridexLabelControl lblYourUserName;
        private IxridexLabelControl lblStep1;
        private IxridexPanelControl pnlAdminInfo;
        private IxridexLabelControl lblAdminName;
        private IxridexLabelControl lblAdminEmail;
        private IxridexLabelControl lblAdminUrl;
        private IxridexLabelControl lblAdminPhone;
        private IxridexPanelControl pnlYourInfo;
        private IxridexPanelControl pnlYourInfoRight;
        private IxridexPanelControl pnlYourInfoLeft;
        private IxridexLabelControl lblStep2;
        private IxridexPanelControl pnlAdminInfoRight;
        private IxridexPanelControl pnlAdminInfoLeft;
        private IxridexPanelControl pnlServerLicenses;
        private IxridexPanelControl pnlButtons;
        private IxridexSimpleButtonTransparent btnCopyInfo;
        private IxridexPanelControl pnlTabs;
        private IxridexPanelControl pnlTabsRight;
        private IxridexPanelControl pnlTabsRightBorder;
        private IxridexPanelControl pnlTabsContent;
        private IxridexPanelControl pnlTabsTopBorder;
        private IxridexPanelControl pnlTabsHBorder;
        private IxridexPanelControl pnlTabsLeft;
        private IxridexPanelControl pnlTabsLeftBorder;
        private IxridexPanelControl pnlTabsSpacerTop;
        private IxridexPanelControl pnlServerLicensesBorderRight;
        private IxridexPanelControl pnlServerLicensesBorderLeft;
        private IxridexPanelControl pnlServerLicensesBorderBottom;
        private IxridexPanelControl pnlServerLicensesBorderTop;
        private IxridexScrollableControl scrollableControl;
        private IxridexLabelControl lblTabArrowButtonRight;
        private IxridexLabelControl lblTabArrowButtonLeft;

        /// <summary>
        /// The base class receives the localized window title. InitializeComponent must run before
        /// anything else here, because every control the later lines touch is created inside it.
        /// </summary>
        public WizardPopupContactAdmin(IContactAdminPopUpModel popupModel, IWizardModel wizardModel)
            : base(Localizer.GetString("Global.ContactAdministrator"))
        {
            this.popupModel = popupModel;
            this.wizardModel = wizardModel;

            InitializeComponent();
            Localizer.LocalizeForm(this);

            // Setup fonts and colors of labels
            lblAdminEmailValue.Appearance.ForeColor = ControlUtils.NIHighlight;
            lblAdminUrlValue.Appearance.ForeColor = ControlUtils.NIHighlight;
            pnlServerLicensesBorderTop.Appearance.BackColor = ControlUtils.NIGrayCool81;
            pnlServerLicensesBorderLeft.Appearance.BackColor = ControlUtils.NIGrayCool81;
            pnlServerLicensesBorderRight.Appearance.BackColor = ControlUtils.NIGrayCool81;
            pnlServerLicensesBorderBottom.Appearance.BackColor = ControlUtils.NIGrayCool81;
            // Both arrow labels load the same arrow images in the designer. Rotating the left set
            // by 90° and the right set by 270° makes them point in opposite directions. RotateFlip
            // changes the Image object itself, so running this block a second time would turn the
            // arrows again.
            lblTabArrowButtonLeft.Appearance.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            lblTabArrowButtonLeft.AppearanceHovered.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            lblTabArrowButtonLeft.AppearancePressed.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            lblTabArrowButtonRight.Appearance.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            lblTabArrowButtonRight.AppearanceHovered.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            lblTabArrowButtonRight.AppearancePressed.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);

            // Collapse tabs panel and resize dialog if there are less than 2 servers
            // Hide tabs panel if there is only 1 server
            if (popupModel.NetworkServers.Count < 2)
            {
                // With a single server the only change is losing the tab strip, so its height (60
                // px at designer size) is the amount the dialog shrinks by.
                pnlTabs.Visible = false;
                int heightToRemove = 0;
                if (popupModel.NetworkServers.Count == 0)
                {
                    // With no servers the whole content area is replaced by a message, and the
                    // amount to shrink is computed from that message's height instead.
                    heightToRemove = AdjustDialogForNoNetworkServers();
                }
                else
                {
                    heightToRemove = pnlTabs.Height;
                }

                // The overlay and the form shrink by the same amount so the background keeps
                // matching the window height.
                ctrlBackgroundOverlay.Size = new Size(ctrlBackgroundOverlay.Width, ctrlBackgroundOverlay.Height - heightToRemove);
                Size = new Size(Width, Height - heightToRemove);
            }
            else
            {
                // The tab strip borders are gray only when the strip is actually shown; the
                // designer leaves them white.
                pnlTabsTopBorder.Appearance.BackColor = ControlUtils.NIGrayCool81;
                pnlTabsLeftBorder.Appearance.BackColor = ControlUtils.NIGrayCool81;
                pnlTabsRightBorder.Appearance.BackColor = ControlUtils.NIGrayCool81;
                pnlTabsHBorder.Appearance.BackColor = ControlUtils.NIGrayCool81;
            }
        }

        /// <summary>
        /// The result has the user, computer and server lines, a blank line, the licensing header,
        /// and then two lines per license: the name indented by one tab and the status by two. For
        /// example, one license mapped to NoSeatsAvailable adds "\t&lt;name line&gt;" and
        /// "\t\t&lt;no seats message&gt;", each followed by a newline, so the text ends in a
        /// newline. An empty dictionary leaves the header followed by one newline and nothing more.
        /// </summary>
        internal static string GetFormattedString(string userName, string computerName, string serverName, Dictionary<string, CheckoutResult> licenseInfos)
        {
            string resultLicensingInfos = string.Empty;
            foreach (var licensing in licenseInfos)
            {
                // Licenses are written in the dictionary's enumeration order, which for the map
                // built by GetCheckoutResultToLicenseDisplayNamePairs is the order they were
                // added.
                resultLicensingInfos += "\t" + Localizer.GetFormattedString("WizardPopupContactAdmin.LicenseName", licensing.Key) + Environment.NewLine;
                resultLicensingInfos += "\t\t" + Localizer.GetFormattedString("WizardPopupContactAdmin.LicenseStatus", GetLocalizedCheckoutResultStatus(licensing.Value)) + Environment.NewLine;
            }

            var formattedString = string.Join(Environment.NewLine,
                new string[] {
                    Localizer.GetString("WizardPopupContactAdmin.lblYourUserName") + ": " + userName,
                    Localizer.GetString("WizardPopupContactAdmin.lblYourComputerName") + ": " + computerName,
                    Localizer.GetString("WizardPopupContactAdmin.ServerName") + ": " + serverName,
                    string.Empty,
                    Localizer.GetString("WizardPopupContactAdmin.lblServerLicensingInfo") + ":",
                    resultLicensingInfos
                }.ToArray());

            return formattedString;
        }

        /// <summary>
        /// Width for a tab: the largest of the tab's current width and the label's current and
        /// best-fit widths plus 35 px of margin, then capped by the smaller of the tab's and
        /// label's maximum widths. Example: a current tab width of 115 and a label best fit of 180
        /// gives max(115, …, 215) = 215. A 480-px label gives 515, which is capped to 500 by the
        /// 500-px maximums set in CreateTab.
        /// </summary>
        private static int GetRequiredMaxTabWidth(IxridexPanelControl tab, IxridexLabelControl tabLabel)
        {
            int tabWidth = new[] { tab.Width, tabLabel.Width + 35, tabLabel.CalcBestSize().Width + 35 }.Max();
            return new[] { tabWidth, tab.MaximumSize.Width, tabLabel.MaximumSize.Width }.Min();
        }

        /// <summary>
        /// Builds one fixed-width row of the licensing list. The label wraps vertically inside
        /// entryWidth minus the 8-px left padding, and the row panel is then pinned to whatever
        /// height the wrapped label reached.
        /// </summary>
        private static IxridexPanelControl CreateServerLicensingInfoListEntry(string text, ListEntryType listEntryType, int entryWidth)
        {
            var listEntryPanel = new IxridexPanelControl();
            var listEntryText = new IxridexLabelControl
            {
                Appearance = { Font = ControlUtils.WizardSemiboldFont },
                AutoEllipsis = false,
                AutoSizeMode = LabelAutoSizeMode.Vertical,
                Dock = DockStyle.Left,
                ForeColor = ControlUtils.NIGrayCool36,
                Name = listEntryType.ToString(),
                Padding = new Padding(8, 5, 0, 5),
                Size = new Size(entryWidth - 8, 28),
                ResourceLookupString = "Global.EmptyString",
                Text = text
            };

            // License name rows get the gray band and status rows stay white, so each name
            // visually heads the status row beneath it.
            listEntryPanel.Appearance.BackColor = (listEntryType == ListEntryType.LicenseName) ? ControlUtils.NIGrayCool92 : Color.White;
            listEntryPanel.Appearance.Options.UseBackColor = true;
            listEntryPanel.AutoSize = false;
            listEntryPanel.BorderStyle = BorderStyles.NoBorder;
            listEntryPanel.Controls.Add(listEntryText);
            listEntryPanel.Dock = DockStyle.Top;
            // Setting both the minimum and maximum to the label's height fixes the row to the
            // wrapped text height, so a long status message produces a taller row instead of being
            // clipped.
            listEntryPanel.MaximumSize = new Size(entryWidth, listEntryText.Height);
            listEntryPanel.MinimumSize = new Size(entryWidth, listEntryText.Height);
            listEntryPanel.TabStop = false;

            return listEntryPanel;
        }

        /// <summary>
        /// Maps a checkout failure to its user-facing message. Any value not listed here, including
        /// success values, falls through to the "feature not found on server" message.
        /// </summary>
        private static string GetLocalizedCheckoutResultStatus(CheckoutResult checkoutResult)
        {
            switch (checkoutResult)
            {
                case CheckoutResult.VersionDowngradeRequestedButTooManyServersExist:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.BlockedPackage");
                case CheckoutResult.LicenseExpired:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.BorrowExpired");
                case CheckoutResult.TooManySecondsToBorrow:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.BorrowTooLong");
                case CheckoutResult.NotBorrowable:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.BorrowUnsupported");
                case CheckoutResult.ClockDifference:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.ClockDifference");
                case CheckoutResult.NistUnavailable:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.NetworkServerUnavailable");
                case CheckoutResult.NoPermission:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.NoPermission");
                case CheckoutResult.NoSeatsAvailable:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.NoSeatsAvailable");
                case CheckoutResult.RequestedVersionTooHigh:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.VersionRequestedTooHigh");
                default:
                    return Localizer.GetString("WizardPopupContactAdmin.CheckoutResultFailureMessage.FeatureNotFoundOnServer");
            }
        }

        /// <summary>
        /// Used by the arrow buttons. Unlike a tab click, it rebuilds the tab strip first so that
        /// the target server's tab is scrolled into view, then refreshes the admin fields and the
        /// license list.
        /// </summary>
        private void UpdateDialog(int serverIndex)
        {
            UpdateTabs(serverIndex);
            UpdateAdminInfo(popupModel.NetworkServers[serverIndex]);
            UpdateServerLicensingInfo(popupModel.NetworkServers[serverIndex]);
        }

        private void UpdateTabs(int serverIndex)
        {
            // With fewer than two servers the tab strip is hidden and nothing here runs, not even
            // UpdateSelectedTab.
            int numOfTabs = popupModel.NetworkServers.Count;
            if (numOfTabs > 1)
            {
                bool allTabsFit = true;
                DrawingControl.SuspendDrawing(pnlTabs);
                // The strip is reset to its two fixed controls. BringToFront puts pnlTabsHBorder
                // at index 0 and SendToBack puts pnlTabsTopBorder last. Because docking lays out
                // from the last index, the top border spans the strip and the HBorder ends up as
                // the leftmost left-docked item once tabs push it toward the end.
                pnlTabsContent.Controls.Clear();
                pnlTabsContent.Controls.Add(pnlTabsHBorder);
                pnlTabsContent.Controls.Add(pnlTabsTopBorder);
                pnlTabsHBorder.BringToFront();
                pnlTabsTopBorder.SendToBack();

                // Attempt to load all of the tabs into the dialog container
                for (int i = 0; i < numOfTabs; i++)
                {
                    // Example: there are 5 servers and serverIndex is 3, with room for three tabs.
                    // Tabs 0–2 are inserted. Tab 3 does not fit and 3 < 3 is false, so tab 0 is
                    // dropped and tab 3 is inserted. Tab 4 does not fit and 3 < 4, so the loop
                    // stops, leaving tabs 1–3 visible with the arrows shown.
                    IxridexPanelControl tab = CreateTab(i);
                    IxridexPanelControl tabBorder = CreateTabBorder(i);

                    // If a new tab fits inside the dialog container (i.e. the tab container can grow no larger), then place the tab inside the dialog container
                    // Otherwise, remove tabs from the beginning of the container and try again
                    if (DoesTabFit(tab, i == numOfTabs - 1))
                    {
                        InsertTabIntoDialog(tab, tabBorder);
                    }
                    else
                    {
                        allTabsFit = false;
                        if (serverIndex < i)
                        {
                            // Do not allow all tabs to fit if there is a tab whose index is greater than the index of the tab that contains the server that's being shown
                            // This ensures that when the you press the right arrow, it actually does something because it won't loop back to the beginning
                            break;
                        }
                        else
                        {
                            // Each RemoveFirstTab call frees the leftmost tab's width plus its
                            // 2-px border, repeating until the new tab passes the same fit test
                            // used above.
                            do
                            {
                                RemoveFirstTab();
                            } while (!DoesTabFit(tab, i == numOfTabs - 1));

                            InsertTabIntoDialog(tab, tabBorder);
                        }
                    }
                }

                // If all tabs could not fit into the container, then show the arrow buttons
                if (!allTabsFit)
                {
                    // The arrows appear only when at least one tab was skipped or dropped. Hiding
                    // them when everything fits is what lets the last tab borrow their width in
                    // DoesTabFit.
                    lblTabArrowButtonLeft.Visible = true;
                    lblTabArrowButtonRight.Visible = true;
                }
                else
                {
                    lblTabArrowButtonLeft.Visible = false;
                    lblTabArrowButtonRight.Visible = false;
                }

                // Highlight the tab of the server that's being shown
                UpdateSelectedTab(serverIndex);
                DrawingControl.ResumeDrawing(pnlTabs);
            }
        }

        private IxridexPanelControl CreateTab(int tabIndex)
        {
            // We need to use a ratio to help adjust heights for larger screens
            double heightRatio = pnlTabsContent.Height / 35.0;
            // The tab heights scale with the strip's actual height. At the designer height of 35
            // the ratio is 1, giving a 31-px label and a 33-px tab (35 − 2). If the strip were
            // scaled to 44, the ratio would be about 1.257, giving (int)38.97 = 38 for the label
            // and 44 − 2 = 42 for the tab.
            var tab = new IxridexPanelControl();
            var tabLabel = new IxridexLabelControl
            {
                Appearance =
                {
                    Font = ControlUtils.WizardSemiboldFont,
                    ForeColor = Color.White,
                    TextOptions = { HAlignment = HorzAlignment.Center }
                },
                AppearanceHovered =
                {
                    Font = ControlUtils.WizardSemiboldFont,
                    ForeColor = ControlUtils.NIHighlight
                },
                AppearancePressed =
                {
                    Font = ControlUtils.WizardSemiboldFont,
                    ForeColor = ControlUtils.NIHighlight
                },
                AutoSizeMode = LabelAutoSizeMode.Horizontal,
                Dock = DockStyle.Top,
                Location = new Point(0, 0),
                MaximumSize = new Size(500, (int)(31 * heightRatio)),
                MinimumSize = new Size(115, (int)(31 * heightRatio)),
                Name = lblServerName + tabIndex,
                Padding = new Padding(2, 2, 2, 4),
                ResourceLookupString = "Global.EmptyString",
                Size = new Size(115, (int)(31 * heightRatio)),
                Text = popupModel.NetworkServers[tabIndex].DisplayName
            };
            // Only the label is clickable. ServerTabClicked reads the server index back from the
            // label's name suffix, so the name set above must stay prefix + index.
            tabLabel.Click += ServerTabClicked;

            // A 2-px gray line along the bottom of each tab. UpdateSelectedTab hides it on the
            // selected tab so that tab appears open toward the content below.
            var tabUnderLine = new IxridexPanelControl
            {
                Appearance = { BackColor = ControlUtils.NIGrayCool81, Options = { UseBackColor = true } },
                BorderStyle = BorderStyles.NoBorder,
                Dock = DockStyle.Bottom,
                Location = new Point(0, 31),
                MaximumSize = new Size(500, 2),
                MinimumSize = new Size(0, 2),
                Name = pnlBorderBottomName + tabIndex,
                Size = new Size(115, 2)
            };

            tab.AutoSize = true;
            tab.BorderStyle = BorderStyles.NoBorder;
            tab.Controls.Add(tabUnderLine);
            tab.Controls.Add(tabLabel);
            tab.Dock = DockStyle.Left;
            tab.MaximumSize = new Size(500, pnlTabsContent.Height - (int)(2 * heightRatio));
            tab.MinimumSize = new Size(115, pnlTabsContent.Height - (int)(2 * heightRatio));
            tab.Name = pnlTabsServerName + tabIndex;
            tab.Size = new Size(115, pnlTabsContent.Height - (int)(2 * heightRatio));

            // Calculate max width for each tab
            int width = GetRequiredMaxTabWidth(tab, tabLabel);
            // The computed width is applied as both the minimum and the current size of the label
            // and the tab, so the AutoSize tab cannot collapse back to 115 px.
            tabLabel.MinimumSize = new Size(width, tabLabel.MinimumSize.Height);
            tabLabel.Size = new Size(width, tabLabel.Height);
            tab.MinimumSize = new Size(width, tab.MinimumSize.Height);
            tab.Size = new Size(width, tab.Height);

            return tab;
        }

        private IxridexPanelControl CreateTabBorder(int tabIndex)
        {
            // A 2-px vertical separator docked to the right of its tab. RemoveFirstTab removes it
            // together with that tab.
            var tabBorder = new IxridexPanelControl
            {
                Appearance = { BackColor = ControlUtils.NIGrayCool81, Options = { UseBackColor = true } },
                BorderStyle = BorderStyles.NoBorder,
                Dock = DockStyle.Left,
                MaximumSize = new Size(2, 100),
                MinimumSize = new Size(2, 0),
                Name = pnlTabsHBorderName + tabIndex,
                Size = new Size(2, 32)
            };

            return tabBorder;
        }

        private bool DoesTabFit(IxridexPanelControl tab, bool isLastTab)
        {
            // The label is located by its lblServer_ prefix, the same way UpdateSelectedTab finds
            // it.
            var tabLabel = tab?.Controls.Cast<Control>().FirstOrDefault(control => control.Name.Contains(lblServerName)) as IxridexLabelControl;
            if (tab == null || tabLabel == null)
            {
                Logger.LogException("Tab in Contact Admin dialog is invalid. Value: {0}", tab);
            }

            int tabWidth = GetRequiredMaxTabWidth(tab, tabLabel);
            // Free room is the content panel's maximum width (570 at designer size) minus its
            // current AutoSize width. Example: a 2-px HBorder plus two 150-px tabs, each with a
            // 2-px border, make 306 px, leaving 264 px, so a 215-px tab fits and a 270-px one does
            // not.
            int remainingWidth = pnlTabsContent.MaximumSize.Width - pnlTabsContent.Width;
            int arrowButtonWidth = lblTabArrowButtonLeft.Width + lblTabArrowButtonRight.Width;

            // The last tab may also use the width of both arrows (24 + 24 px at designer size),
            // because if it fits the arrows will be hidden. Example: with 230 px free, a 260-px
            // last tab passes, since 260 < 230 + 48, while the same tab in any other position
            // fails.
            return tabWidth < remainingWidth || (isLastTab && tabWidth < remainingWidth + arrowButtonWidth);
        }

        private void InsertTabIntoDialog(IxridexPanelControl tab, IxridexPanelControl tabBorder)
        {
            // Adding and then moving both controls to the front puts them at the lowest indexes,
            // so the last-laid-out control is the newest tab. Tabs therefore appear left to right
            // in insertion order, each followed by its border, and pnlTabsTopBorder is pushed back
            // to the end so it stays first in the docking pass.
            pnlTabsContent.Controls.Add(tab);
            pnlTabsContent.Controls.Add(tabBorder);
            tab.BringToFront();
            tabBorder.BringToFront();
            pnlTabsTopBorder.SendToBack();
        }

        /// <summary>
        /// Removes the leftmost tab and its border, which always sit just before the two fixed
        /// controls (HBorder, then TopBorder) at the end of the collection. At least four controls
        /// must be present, meaning the two fixed ones plus one tab pair; otherwise it logs and
        /// returns false.
        /// </summary>
        private bool RemoveFirstTab()
        {
            // There are 3 fixed controls that represent the first tab: the hborder, the tab itself, and the tab border. These controls are in this order in the panel controls collection
            if (pnlTabsContent.Controls.Count < 4)
            {
                Logger.LogException("There is not a tab available to be removed.");
                return false;
            }

            // Example: with two tabs the collection is [border1, tab1, border0, tab0, HBorder,
            // TopBorder], so Count is 6. The code removes index 3 and then index 2, which are the
            // first tab and its border.
            int tabStartIndex = pnlTabsContent.Controls.Count - 3;
            Control tabBorder = pnlTabsContent.Controls[tabStartIndex];
            pnlTabsContent.Controls.RemoveAt(tabStartIndex);
            // Removing a control from a collection does not dispose it, so the dynamically created
            // tab controls are disposed here explicitly.
            tabBorder.Dispose();
            Control tab = pnlTabsContent.Controls[tabStartIndex - 1];
            pnlTabsContent.Controls.RemoveAt(tabStartIndex - 1);
            tab.Dispose();
            return true;
        }

        private void AdjustLeftFieldPanelWidths()
        {
            // Gives both caption columns one shared width so the admin values and the user values
            // line up. The current panel widths are included, so this never narrows a column.
            // Example: the widest caption measures 140 px, so the width becomes 175; a 290-px
            // caption gives 325, which is capped to pnlAdminInfoLeft's 300-px maximum.
            int leftFieldMaxWidth = new[] {
                lblAdminName.CalcBestSize().Width,
                lblAdminEmail.CalcBestSize().Width,
                lblAdminPhone.CalcBestSize().Width,
                lblAdminUrl.CalcBestSize().Width,
                lblYourUserName.CalcBestSize().Width,
                lblYourComputerName.CalcBestSize().Width,
                pnlAdminInfoLeft.Width,
                pnlYourInfoLeft.Width
                }.Max() + 35;
            leftFieldMaxWidth = Math.Min(leftFieldMaxWidth, pnlAdminInfoLeft.MaximumSize.Width);
            pnlAdminInfoLeft.MinimumSize = new Size(leftFieldMaxWidth, pnlAdminInfoLeft.MinimumSize.Height);
            pnlYourInfoLeft.MinimumSize = new Size(leftFieldMaxWidth, pnlYourInfoLeft.MinimumSize.Height);
            pnlAdminInfoLeft.Size = new Size(leftFieldMaxWidth, pnlAdminInfoLeft.Height);
            pnlYourInfoLeft.Size = new Size(leftFieldMaxWidth, pnlYourInfoLeft.Height);
        }

        /// <summary>
        /// A null server leaves the fields showing whatever server was displayed before.
        /// </summary>
        private void UpdateAdminInfo(IServer networkServer)
        {
            if (networkServer != null)
            {
                DrawingControl.SuspendDrawing(pnlAdminInfo);
                string name = networkServer.AdminInfo?.Name;
                string email = networkServer.AdminInfo?.Email;
                string phone = networkServer.AdminInfo?.Phone;
                string url = networkServer.AdminInfo?.Url;

                // If server info is empty and there used to be a valid server info, use cached data.
                if (string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(email) && string.IsNullOrWhiteSpace(phone) && string.IsNullOrWhiteSpace(url) && networkServer.CachedAdminInfo != null)
                {
                    // Use Cached Info
                    name = networkServer.CachedAdminInfo.Name;
                    // The cached contact details are used only when all four live fields are
                    // blank; one non-blank field is enough to keep the live set, with its blanks
                    // hidden.
                    email = networkServer.CachedAdminInfo.Email;
                    phone = networkServer.CachedAdminInfo.Phone;
                    url = networkServer.CachedAdminInfo.Url;
                }

                // A blank value hides only its value label. Its caption is made visible when a
                // value exists and is otherwise left in whatever state it already had.
                if (string.IsNullOrWhiteSpace(name))
                {
                    lblAdminNameValue.Visible = false;
                }
                else
                {
                    lblAdminName.Visible = true;
                    lblAdminNameValue.Visible = true;
                    lblAdminNameValue.Text = name;
                }

                if (string.IsNullOrWhiteSpace(email))
                {
                    lblAdminEmailValue.Visible = false;
                }
                else
                {
                    lblAdminEmail.Visible = true;
                    lblAdminEmailValue.Visible = true;
                    lblAdminEmailValue.Text = email;
                }

                if (string.IsNullOrWhiteSpace(phone))
                {
                    lblAdminPhoneValue.Visible = false;
                }
                else
                {
                    lblAdminPhone.Visible = true;
                    lblAdminPhoneValue.Visible = true;
                    lblAdminPhoneValue.Text = phone;
                }

                if (string.IsNullOrWhiteSpace(url))
                {
                    lblAdminUrlValue.Visible = false;
                }
                else
                {
                    lblAdminUrl.Visible = true;
                    lblAdminUrlValue.Visible = true;
                    lblAdminUrlValue.Text = url;
                }

                DrawingControl.ResumeDrawing(pnlAdminInfo);
            }
        }

        private void UpdateServerLicensingInfo(IServer networkServer)
        {
            DrawingControl.SuspendDrawing(pnlServerLicenses);
            // The children are copied to a list before Clear, because Clear empties the collection
            // without disposing anything; each old row is disposed afterward.
            var oldEntries = scrollableControl.Controls.Cast<Control>().ToList();
            scrollableControl.Controls.Clear();
            foreach (var oldEntry in oldEntries)
            {
                oldEntry.Dispose();
            }
            // The on-screen rows come from the popup model's own pairing for this server, not from
            // GetCheckoutResultToLicenseDisplayNamePairs, which only feeds the clipboard text.
            foreach (var licenseDisplayNameToCheckoutResult in popupModel.GetLicenseDisplayNameToCheckoutResultPairs(networkServer))
            {
                var licensingInfoNameEntry = CreateServerLicensingInfoListEntry(licenseDisplayNameToCheckoutResult.Key, ListEntryType.LicenseName, scrollableControl.Width);
                var licensingInfoStatusEntry = CreateServerLicensingInfoListEntry(GetLocalizedCheckoutResultStatus(licenseDisplayNameToCheckoutResult.Value), ListEntryType.LicenseStatus, scrollableControl.Width);
                // Rows dock to the top, and the control added last is laid out first. Adding the
                // status before the name therefore places each license name directly above its
                // status row.
                scrollableControl.Controls.Add(licensingInfoStatusEntry);
                scrollableControl.Controls.Add(licensingInfoNameEntry);
            }

            DrawingControl.ResumeDrawing(pnlServerLicenses);
        }

        /// <summary>
        /// For every wizard license, collects the checkout failures reported by the server whose
        /// DisplayName matches, across all of the license's components. It keeps the numerically
        /// smallest failure other than ServerListDownloadFailed. Example: the failures
        /// [NoSeatsAvailable, ServerListDownloadFailed, ClockDifference] yield whichever of
        /// NoSeatsAvailable and ClockDifference has the lower enum value. With no matching failures
        /// the result stays ServerListDownloadFailed.
        /// </summary>
        private Dictionary<string, CheckoutResult> GetCheckoutResultToLicenseDisplayNamePairs(IServer networkServer)
        {
            var results = new Dictionary<string, CheckoutResult>();
            foreach (var wizardLicenseInfo in wizardModel.WizardLicenseInfos)
            {
                var highestCheckoutResult = CheckoutResult.ServerListDownloadFailed;
                var checkoutResult = highestCheckoutResult;
                var checkoutResults = new List<CheckoutResult>();
                foreach (var component in wizardLicenseInfo.ComponentList)
                {
                    var checkoutRequest = new ClientInteraction.CheckoutRequest(component.Item1, new ClientInteraction.Version(component.Item2));
                    foreach (var serverFailure in wizardModel.CheckoutResults.GetServerCheckoutFailures(checkoutRequest))
                    {
                        // Failures are matched to this server by display name, so two servers
                        // sharing a DisplayName would pool their failures.
                        if (serverFailure.Key == networkServer.DisplayName)
                        {
                            checkoutResults.Add(serverFailure.Value);
                        }
                    }
                }

                // If the license was checkouteable on the server, highestCheckoutResult will never change
                // If the license for the current server was found in another server, highestCheckoutResult will not change
                // If the license for the current server was not found in another server, and no other failures occur, the lowest possible checkoutResult is used
                // If more than one checkoutResult for the license exist, highestCheckoutResult picks the checkoutResult with the smallest value
                if (checkoutResults.Count > 0)
                {
                    foreach (var boBResult in checkoutResults)
                    {
                        if (boBResult != highestCheckoutResult && boBResult < checkoutResult)
                        {
                            checkoutResult = boBResult;
                        }
                    }
                }

                // License display names must be unique, because Dictionary.Add throws when a key
                // repeats.
                results.Add(wizardLicenseInfo.LicenseDisplayName, checkoutResult);
            }

            return results;
        }

        /// <summary>
        /// Bolds the label of the selected server's tab and un-bolds every other tab label. It only
        /// styles tabs currently in the strip; tabs dropped by UpdateTabs are not touched.
        /// </summary>
        private void UpdateSelectedTab(int serverIndex)
        {
            DrawingControl.SuspendDrawing(pnlTabs);
            foreach (Control tabControl in pnlTabsContent.Controls.Cast<Control>().Where(control => control.Name.Contains(pnlTabsServerName)))
            {
                foreach (IxridexLabelControl label in tabControl.Controls.Cast<Control>().Where(control => control.Name.Contains(lblServerName)))
                {
                    // The suffix after the first '_' is compared as text with the index formatted
                    // in the invariant culture; for example, "lblServer_3" matches serverIndex 3.
                    if (label.Name.Substring(label.Name.IndexOf('_') + 1) == serverIndex.ToString(CultureInfo.InvariantCulture))
                    {
                        label.Appearance.FontStyleDelta = System.Drawing.FontStyle.Bold;
                        label.AppearanceHovered.FontStyleDelta = System.Drawing.FontStyle.Bold;
                    }
                    else
                    {
                        label.Appearance.FontStyleDelta = System.Drawing.FontStyle.Regular;
                        label.AppearanceHovered.FontStyleDelta = System.Drawing.FontStyle.Regular;
                    }
                }

                foreach (IxridexPanelControl underLine in tabControl.Controls.Cast<Control>().Where(control => control.Name.Contains(pnlBorderBottomName)))
                {
                    if (underLine.Name.Substring(underLine.Name.IndexOf('_') + 1) == serverIndex.ToString(CultureInfo.InvariantCulture))
                    {
                        // Hiding the underline on the selected tab and showing it on all others is
                        // what visually marks the active tab, alongside the bold text.
                        underLine.Visible = false;
                    }
                    else
                    {
                        underLine.Visible = true;
                    }
                }
            }

            DrawingControl.ResumeDrawing(pnlTabs);
            // This is the only assignment of currentServerIndex, so every server switch must pass
            // through here for the arrows and the copy button to stay in step.
            currentServerIndex = serverIndex;
        }

        /// <summary>
        /// Replaces the whole content area with a centered "no server found" message and returns
        /// how much the caller should shrink the form. The designer controls inside pnlContent are
        /// disposed, so later code must not rely on them being on screen.
        /// </summary>
        private int AdjustDialogForNoNetworkServers()
        {
            // The snapshot from ToList is needed because disposing a control removes it from its
            // parent's Controls, which would otherwise shift the collection while it is being
            // iterated.
            foreach (Control control in pnlContent.Controls.Cast<Control>().ToList())
            {
                control.Dispose();
            }

            pnlContent.Controls.Clear();

            var lblNoServerFound = new IxridexLabelControl
            {
                Appearance = { Font = ControlUtils.WizardSemiboldFont, ForeColor = Color.White, TextOptions = { HAlignment = HorzAlignment.Center, VAlignment = VertAlignment.Center } },
                AutoSizeMode = LabelAutoSizeMode.Vertical,
                Dock = DockStyle.Fill,
                Padding = new Padding(16),
                ResourceLookupString = "WizardPopupContactAdmin.NoServerFound",
                Text = Localizer.GetString("WizardPopupContactAdmin.NoServerFound")
            };

            pnlContent.Controls.Add(lblNoServerFound);
            // The shrink amount is the current form height minus the message label's height; the
            // constructor subtracts it from both the overlay and the form.
            int heightToRemove = Height - lblNoServerFound.Height;
            var contentMinSize = new Size(pnlContent.MinimumSize.Width, lblNoServerFound.Height + 46);
            pnlContent.MinimumSize = contentMinSize;
            pnlContent.Size = contentMinSize;
            // The same minimum size goes to the content panel, the background overlay and the
            // form, so none of them can be resized smaller than the message area.
            ctrlBackgroundOverlay.MinimumSize = contentMinSize;
            MinimumSize = contentMinSize;
            return heightToRemove;
        }

        /// <summary>
        /// Runs once when the form loads: it builds the tab strip with server 0 selected, fills in
        /// the user's own details, aligns the caption columns, and then shows the first server if
        /// one exists.
        /// </summary>
        private void WizardPopupContactAdmin_Load(object sender, EventArgs e)
        {
            // Update tabs (If there are fewer than 2 NetworkServers, this code will do nothing)
            UpdateTabs(0);

            // Update user and compute info
            lblYourUserNameValue.Text = Engine.SystemInformation.Username;
            lblYourComputerNameValue.Text = Engine.SystemInformation.ComputerName;
            // Runs after Localizer.LocalizeForm in the constructor, so the caption widths it
            // measures are those of the translated text.
            AdjustLeftFieldPanelWidths();

            // With zero servers the content was already replaced by the message, so no server
            // fields are filled.
            if (popupModel.NetworkServers.Count > 0)
            {
                UpdateAdminInfo(popupModel.NetworkServers[0]);
                UpdateServerLicensingInfo(popupModel.NetworkServers[0]);
            }
        }

        /// <summary>
        /// The tab strip is not rebuilt on a click because the clicked tab is already visible; only
        /// the highlighting and the server content change.
        /// </summary>
        private void ServerTabClicked(object sender, EventArgs e)
        {
            var lbl = sender as IxridexLabelControl;
            if (lbl == null)
            {
                Logger.LogException("Unexpected object invoking ServerTabClicked event handler. Details: {0}", sender);
                return;
            }

            var serverIndex = -1;
            // Rejects names whose suffix is not a number or is outside the server list. For
            // example, "lblServer_7" with five servers is logged and ignored, so the dialog keeps
            // its current state.
            if (!int.TryParse(lbl.Name.Substring(lbl.Name.IndexOf('_') + 1), out serverIndex) || serverIndex == -1 || serverIndex >= popupModel.NetworkServers.Count)
            {
                Logger.LogException("Invalid label name sent to ServerTabClicked event handler. Name: {0}", lbl.Name);
                return;
            }

            UpdateSelectedTab(serverIndex);
            UpdateAdminInfo(popupModel.NetworkServers[serverIndex]);
            UpdateServerLicensingInfo(popupModel.NetworkServers[serverIndex]);
        }

        private void BtnCopyInfo_Click(object sender, EventArgs e)
        {
            // The clipboard text is built for currentServerIndex, which is 0 whenever tabs are not
            // shown, and it uses the wizard model's checkout results rather than the rows on
            // screen.
            Clipboard.SetText(GetFormattedString(lblYourUserNameValue.Text, lblYourComputerNameValue.Text, popupModel.NetworkServers[currentServerIndex].DisplayName, GetCheckoutResultToLicenseDisplayNamePairs(popupModel.NetworkServers[currentServerIndex])));
        }

        private void LblAdminEmailValue_Click(object sender, EventArgs e)
        {
            try
            {
                // The label's text is used as the mailto target, and any failure to start the mail
                // handler is logged rather than shown to the user.
                System.Diagnostics.Process.Start("mailto:" + (sender as IxridexLabelControl).Text);
            }
            catch (System.Exception ex)
            {
                Logger.LogException("Failed to open email client. Details: {0}", ex);
            }
        }

        private void LblAdminUrlValue_Click(object sender, EventArgs e)
        {
            try
            {
                string url = (sender as IxridexLabelControl).Text;
                // The label's text is opened only after GetWebUri accepts it as an http or https
                // address; anything else is logged and ignored.
                Uri webUri = GetWebUri(url);
                if (webUri == null)
                {
                    Logger.LogException("Failed to open url, it is not a web address. Value: {0}", url);
                    return;
                }

                System.Diagnostics.Process.Start(webUri.AbsoluteUri);
            }
            catch (System.Exception ex)
            {
                Logger.LogException("Failed to open url. Details: {0}", ex);
            }
        }

        private static Uri GetWebUri(string text)
        {
            string value = text?.Trim();
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            if (!value.Contains(Uri.SchemeDelimiter))
            {
                value = Uri.UriSchemeHttp + Uri.SchemeDelimiter + value;
            }

            Uri uri;
            if (Uri.TryCreate(value, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return uri;
            }

            return null;
        }

        private void LblTabArrowButtonLeft_Click(object sender, EventArgs e)
        {
            // Stops at the first server; pressing left at index 0 does nothing.
            if (currentServerIndex > 0)
            {
                UpdateDialog(currentServerIndex - 1);
            }
        }

        private void LblTabArrowButtonRight_Click(object sender, EventArgs e)
        {
            // Stops at the last server; pressing right at the final index does nothing.
            if (currentServerIndex < popupModel.NetworkServers.Count - 1)
            {
                UpdateDialog(currentServerIndex + 1);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// disposes itself and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and nests the static layout: the tab strip above the content area, with the
        /// admin, user and licensing sections stacked top-docked in reverse add order. It also
        /// wires Load and the click handlers for copy, e-mail, URL and the arrows. The sizes set
        /// here are the baseline that the constructor and AdjustDialogForNoNetworkServers shrink
        /// from.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPopupContactAdmin));
			this.lblServerLicensingInfo = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.pnlContent = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlButtons = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.btnCopyInfo = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
			this.pnlServerLicenses = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.scrollableControl = new NationalInstruments.LicenseManagement.UI.Controls.IxridexScrollableControl();
			this.pnlServerLicensesBorderRight = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlServerLicensesBorderLeft = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlServerLicensesBorderBottom = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlServerLicensesBorderTop = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlYourInfo = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlYourInfoRight = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.lblYourComputerNameValue = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblYourUserNameValue = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.pnlYourInfoLeft = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.lblYourComputerName = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblYourUserName = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblStep2 = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.pnlAdminInfo = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlAdminInfoRight = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.lblAdminUrlValue = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblAdminPhoneValue = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblAdminEmailValue = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblAdminNameValue = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.pnlAdminInfoLeft = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.lblAdminUrl = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblAdminPhone = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblAdminEmail = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblAdminName = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblStep1 = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.pnlTabs = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlTabsRight = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.lblTabArrowButtonLeft = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.lblTabArrowButtonRight = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
			this.pnlTabsRightBorder = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlTabsContent = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlTabsHBorder = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlTabsTopBorder = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlTabsLeft = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlTabsLeftBorder = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.pnlTabsSpacerTop = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
			this.ctrlBackgroundOverlay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
			this.pnlBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
			this.pnlContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnCopyInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicenses)).BeginInit();
			this.pnlServerLicenses.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicensesBorderRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicensesBorderLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicensesBorderBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicensesBorderTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlYourInfo)).BeginInit();
			this.pnlYourInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlYourInfoRight)).BeginInit();
			this.pnlYourInfoRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlYourInfoLeft)).BeginInit();
			this.pnlYourInfoLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdminInfo)).BeginInit();
			this.pnlAdminInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdminInfoRight)).BeginInit();
			this.pnlAdminInfoRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdminInfoLeft)).BeginInit();
			this.pnlAdminInfoLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabs)).BeginInit();
			this.pnlTabs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsRight)).BeginInit();
			this.pnlTabsRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsRightBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsContent)).BeginInit();
			this.pnlTabsContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsHBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsTopBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsLeft)).BeginInit();
			this.pnlTabsLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsLeftBorder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsSpacerTop)).BeginInit();
			this.SuspendLayout();
			// 
			// ctrlBackgroundOverlay
			// 
			this.ctrlBackgroundOverlay.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.ctrlBackgroundOverlay.Appearance.Options.UseBackColor = true;
			this.ctrlBackgroundOverlay.Controls.Add(this.pnlContent);
			this.ctrlBackgroundOverlay.Controls.Add(this.pnlTabs);
			this.ctrlBackgroundOverlay.MinimumSize = new System.Drawing.Size(500, 100);
			this.ctrlBackgroundOverlay.Size = new System.Drawing.Size(590, 526);
			// 
			// pnlBackground
			// 
			this.pnlBackground.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlBackground.Appearance.Options.UseBackColor = true;
			this.pnlBackground.ContentImage = ((System.Drawing.Image)(resources.GetObject("pnlBackground.ContentImage")));
			this.pnlBackground.Size = new System.Drawing.Size(590, 526);
			// 
			// lblServerLicensingInfo
			// 
			this.lblServerLicensingInfo.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblServerLicensingInfo.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblServerLicensingInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblServerLicensingInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblServerLicensingInfo.Location = new System.Drawing.Point(25, 218);
			this.lblServerLicensingInfo.Name = "lblServerLicensingInfo";
			this.lblServerLicensingInfo.Padding = new System.Windows.Forms.Padding(0, 25, 0, 6);
			this.lblServerLicensingInfo.ResourceLookupString = "WizardPopupContactAdmin.lblServerLicensingInfo";
			this.lblServerLicensingInfo.Size = new System.Drawing.Size(540, 52);
			this.lblServerLicensingInfo.TabIndex = 6;
			this.lblServerLicensingInfo.Text = "lblServerLicensingInfo";
			// 
			// pnlContent
			// 
			this.pnlContent.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlContent.Appearance.Options.UseBackColor = true;
			this.pnlContent.AutoSize = true;
			this.pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlContent.Controls.Add(this.pnlButtons);
			this.pnlContent.Controls.Add(this.pnlServerLicenses);
			this.pnlContent.Controls.Add(this.lblServerLicensingInfo);
			this.pnlContent.Controls.Add(this.pnlYourInfo);
			this.pnlContent.Controls.Add(this.lblStep2);
			this.pnlContent.Controls.Add(this.pnlAdminInfo);
			this.pnlContent.Controls.Add(this.lblStep1);
			this.pnlContent.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlContent.Location = new System.Drawing.Point(0, 60);
			this.pnlContent.MinimumSize = new System.Drawing.Size(500, 300);
			this.pnlContent.Name = "pnlContent";
			this.pnlContent.Padding = new System.Windows.Forms.Padding(25);
			this.pnlContent.Size = new System.Drawing.Size(590, 466);
			this.pnlContent.TabIndex = 2;
			// 
			// pnlButtons
			// 
			this.pnlButtons.AutoSize = true;
			this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlButtons.Controls.Add(this.btnCopyInfo);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.Location = new System.Drawing.Point(25, 394);
			this.pnlButtons.MinimumSize = new System.Drawing.Size(0, 47);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.pnlButtons.Size = new System.Drawing.Size(540, 47);
			this.pnlButtons.TabIndex = 13;
			// 
			// btnCopyInfo
			// 
			this.btnCopyInfo.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.btnCopyInfo.Appearance.Options.UseBackColor = true;
			this.btnCopyInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
			this.btnCopyInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.btnCopyInfo.BtnMinimumSize = new System.Drawing.Size(150, 35);
			this.btnCopyInfo.BtnSize = new System.Drawing.Size(150, 35);
			this.btnCopyInfo.Disabled = false;
			this.btnCopyInfo.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCopyInfo.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
			this.btnCopyInfo.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
			this.btnCopyInfo.DownTextColor = System.Drawing.Color.White;
			this.btnCopyInfo.FillColor = System.Drawing.Color.Transparent;
			this.btnCopyInfo.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
			this.btnCopyInfo.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnCopyInfo.HoverTextColor = System.Drawing.Color.White;
			this.btnCopyInfo.Image = null;
			this.btnCopyInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
			this.btnCopyInfo.Location = new System.Drawing.Point(390, 12);
			this.btnCopyInfo.MaximumSize = new System.Drawing.Size(450, 35);
			this.btnCopyInfo.MinimumSize = new System.Drawing.Size(150, 35);
			this.btnCopyInfo.Name = "btnCopyInfo";
			this.btnCopyInfo.ResourceLookupString = "WizardPopupContactAdmin.btnCopyInfo";
			this.btnCopyInfo.Size = new System.Drawing.Size(150, 35);
			this.btnCopyInfo.TabIndex = 12;
			this.btnCopyInfo.TextColor = System.Drawing.Color.White;
			this.btnCopyInfo.Click += new System.EventHandler(this.BtnCopyInfo_Click);
			// 
			// pnlServerLicenses
			// 
			this.pnlServerLicenses.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlServerLicenses.Controls.Add(this.scrollableControl);
			this.pnlServerLicenses.Controls.Add(this.pnlServerLicensesBorderRight);
			this.pnlServerLicenses.Controls.Add(this.pnlServerLicensesBorderLeft);
			this.pnlServerLicenses.Controls.Add(this.pnlServerLicensesBorderBottom);
			this.pnlServerLicenses.Controls.Add(this.pnlServerLicensesBorderTop);
			this.pnlServerLicenses.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlServerLicenses.Location = new System.Drawing.Point(25, 270);
			this.pnlServerLicenses.MaximumSize = new System.Drawing.Size(540, 124);
			this.pnlServerLicenses.MinimumSize = new System.Drawing.Size(540, 124);
			this.pnlServerLicenses.Name = "pnlServerLicenses";
			this.pnlServerLicenses.Size = new System.Drawing.Size(540, 124);
			this.pnlServerLicenses.TabIndex = 11;
			// 
			// scrollableControl
			// 
			this.scrollableControl.Appearance.BackColor = System.Drawing.Color.White;
			this.scrollableControl.Appearance.Options.UseBackColor = true;
			this.scrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollableControl.FireScrollEventOnMouseWheel = true;
			this.scrollableControl.Location = new System.Drawing.Point(2, 2);
			this.scrollableControl.Name = "scrollableControl";
			this.scrollableControl.Size = new System.Drawing.Size(536, 120);
			this.scrollableControl.TabIndex = 4;
			// 
			// pnlServerLicensesBorderRight
			// 
			this.pnlServerLicensesBorderRight.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlServerLicensesBorderRight.Appearance.Options.UseBackColor = true;
			this.pnlServerLicensesBorderRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlServerLicensesBorderRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlServerLicensesBorderRight.Location = new System.Drawing.Point(538, 2);
			this.pnlServerLicensesBorderRight.Name = "pnlServerLicensesBorderRight";
			this.pnlServerLicensesBorderRight.Size = new System.Drawing.Size(2, 120);
			this.pnlServerLicensesBorderRight.TabIndex = 3;
			// 
			// pnlServerLicensesBorderLeft
			// 
			this.pnlServerLicensesBorderLeft.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlServerLicensesBorderLeft.Appearance.Options.UseBackColor = true;
			this.pnlServerLicensesBorderLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlServerLicensesBorderLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlServerLicensesBorderLeft.Location = new System.Drawing.Point(0, 2);
			this.pnlServerLicensesBorderLeft.Name = "pnlServerLicensesBorderLeft";
			this.pnlServerLicensesBorderLeft.Size = new System.Drawing.Size(2, 120);
			this.pnlServerLicensesBorderLeft.TabIndex = 2;
			// 
			// pnlServerLicensesBorderBottom
			// 
			this.pnlServerLicensesBorderBottom.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlServerLicensesBorderBottom.Appearance.Options.UseBackColor = true;
			this.pnlServerLicensesBorderBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlServerLicensesBorderBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlServerLicensesBorderBottom.Location = new System.Drawing.Point(0, 122);
			this.pnlServerLicensesBorderBottom.Name = "pnlServerLicensesBorderBottom";
			this.pnlServerLicensesBorderBottom.Size = new System.Drawing.Size(540, 2);
			this.pnlServerLicensesBorderBottom.TabIndex = 1;
			// 
			// pnlServerLicensesBorderTop
			// 
			this.pnlServerLicensesBorderTop.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlServerLicensesBorderTop.Appearance.Options.UseBackColor = true;
			this.pnlServerLicensesBorderTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlServerLicensesBorderTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlServerLicensesBorderTop.Location = new System.Drawing.Point(0, 0);
			this.pnlServerLicensesBorderTop.Name = "pnlServerLicensesBorderTop";
			this.pnlServerLicensesBorderTop.Size = new System.Drawing.Size(540, 2);
			this.pnlServerLicensesBorderTop.TabIndex = 0;
			// 
			// pnlYourInfo
			// 
			this.pnlYourInfo.AutoSize = true;
			this.pnlYourInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlYourInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlYourInfo.Controls.Add(this.pnlYourInfoRight);
			this.pnlYourInfo.Controls.Add(this.pnlYourInfoLeft);
			this.pnlYourInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlYourInfo.Location = new System.Drawing.Point(25, 176);
			this.pnlYourInfo.Name = "pnlYourInfo";
			this.pnlYourInfo.Size = new System.Drawing.Size(540, 42);
			this.pnlYourInfo.TabIndex = 10;
			// 
			// pnlYourInfoRight
			// 
			this.pnlYourInfoRight.AutoSize = true;
			this.pnlYourInfoRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlYourInfoRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlYourInfoRight.Controls.Add(this.lblYourComputerNameValue);
			this.pnlYourInfoRight.Controls.Add(this.lblYourUserNameValue);
			this.pnlYourInfoRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlYourInfoRight.Location = new System.Drawing.Point(50, 0);
			this.pnlYourInfoRight.MinimumSize = new System.Drawing.Size(300, 0);
			this.pnlYourInfoRight.Name = "pnlYourInfoRight";
			this.pnlYourInfoRight.Size = new System.Drawing.Size(490, 42);
			this.pnlYourInfoRight.TabIndex = 0;
			// 
			// lblYourComputerNameValue
			// 
			this.lblYourComputerNameValue.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblYourComputerNameValue.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblYourComputerNameValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblYourComputerNameValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblYourComputerNameValue.Location = new System.Drawing.Point(0, 21);
			this.lblYourComputerNameValue.Name = "lblYourComputerNameValue";
			this.lblYourComputerNameValue.ResourceLookupString = "Global.EmptyString";
			this.lblYourComputerNameValue.Size = new System.Drawing.Size(201, 21);
			this.lblYourComputerNameValue.TabIndex = 4;
			this.lblYourComputerNameValue.Text = "lblYourComputerNameValue";
			// 
			// lblYourUserNameValue
			// 
			this.lblYourUserNameValue.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblYourUserNameValue.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblYourUserNameValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblYourUserNameValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblYourUserNameValue.Location = new System.Drawing.Point(0, 0);
			this.lblYourUserNameValue.Name = "lblYourUserNameValue";
			this.lblYourUserNameValue.ResourceLookupString = "Global.EmptyString";
			this.lblYourUserNameValue.Size = new System.Drawing.Size(163, 21);
			this.lblYourUserNameValue.TabIndex = 2;
			this.lblYourUserNameValue.Text = "lblYourUserNameValue";
			// 
			// pnlYourInfoLeft
			// 
			this.pnlYourInfoLeft.AutoSize = true;
			this.pnlYourInfoLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlYourInfoLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlYourInfoLeft.Controls.Add(this.lblYourComputerName);
			this.pnlYourInfoLeft.Controls.Add(this.lblYourUserName);
			this.pnlYourInfoLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlYourInfoLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlYourInfoLeft.MaximumSize = new System.Drawing.Size(300, 0);
			this.pnlYourInfoLeft.MinimumSize = new System.Drawing.Size(50, 0);
			this.pnlYourInfoLeft.Name = "pnlYourInfoLeft";
			this.pnlYourInfoLeft.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
			this.pnlYourInfoLeft.Size = new System.Drawing.Size(50, 42);
			this.pnlYourInfoLeft.TabIndex = 5;
			// 
			// lblYourComputerName
			// 
			this.lblYourComputerName.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblYourComputerName.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblYourComputerName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblYourComputerName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblYourComputerName.Location = new System.Drawing.Point(0, 21);
			this.lblYourComputerName.Name = "lblYourComputerName";
			this.lblYourComputerName.ResourceLookupString = "WizardPopupContactAdmin.lblYourComputerName";
			this.lblYourComputerName.Size = new System.Drawing.Size(162, 21);
			this.lblYourComputerName.TabIndex = 3;
			this.lblYourComputerName.Text = "lblYourComputerName";
			// 
			// lblYourUserName
			// 
			this.lblYourUserName.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblYourUserName.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblYourUserName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblYourUserName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblYourUserName.Location = new System.Drawing.Point(0, 0);
			this.lblYourUserName.Name = "lblYourUserName";
			this.lblYourUserName.ResourceLookupString = "WizardPopupContactAdmin.lblYourUserName";
			this.lblYourUserName.Size = new System.Drawing.Size(124, 21);
			this.lblYourUserName.TabIndex = 1;
			this.lblYourUserName.Text = "lblYourUserName";
			// 
			// lblStep2
			// 
			this.lblStep2.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep2.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblStep2.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblStep2.Location = new System.Drawing.Point(25, 130);
			this.lblStep2.Name = "lblStep2";
			this.lblStep2.Padding = new System.Windows.Forms.Padding(0, 25, 0, 0);
			this.lblStep2.ResourceLookupString = "WizardPopupContactAdmin.lblStep2";
			this.lblStep2.Size = new System.Drawing.Size(61, 46);
			this.lblStep2.TabIndex = 9;
			this.lblStep2.Text = "lblStep2";
			// 
			// pnlAdminInfo
			// 
			this.pnlAdminInfo.AutoSize = true;
			this.pnlAdminInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlAdminInfo.Controls.Add(this.pnlAdminInfoRight);
			this.pnlAdminInfo.Controls.Add(this.pnlAdminInfoLeft);
			this.pnlAdminInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlAdminInfo.Location = new System.Drawing.Point(25, 46);
			this.pnlAdminInfo.MaximumSize = new System.Drawing.Size(540, 84);
			this.pnlAdminInfo.MinimumSize = new System.Drawing.Size(540, 84);
			this.pnlAdminInfo.Name = "pnlAdminInfo";
			this.pnlAdminInfo.Size = new System.Drawing.Size(540, 84);
			this.pnlAdminInfo.TabIndex = 8;
			// 
			// pnlAdminInfoRight
			// 
			this.pnlAdminInfoRight.AutoSize = true;
			this.pnlAdminInfoRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlAdminInfoRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlAdminInfoRight.Controls.Add(this.lblAdminUrlValue);
			this.pnlAdminInfoRight.Controls.Add(this.lblAdminPhoneValue);
			this.pnlAdminInfoRight.Controls.Add(this.lblAdminEmailValue);
			this.pnlAdminInfoRight.Controls.Add(this.lblAdminNameValue);
			this.pnlAdminInfoRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAdminInfoRight.Location = new System.Drawing.Point(50, 0);
			this.pnlAdminInfoRight.MinimumSize = new System.Drawing.Size(300, 84);
			this.pnlAdminInfoRight.Name = "pnlAdminInfoRight";
			this.pnlAdminInfoRight.Size = new System.Drawing.Size(490, 84);
			this.pnlAdminInfoRight.TabIndex = 0;
			// 
			// lblAdminUrlValue
			// 
			this.lblAdminUrlValue.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblAdminUrlValue.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblAdminUrlValue.AppearanceHovered.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline);
			this.lblAdminUrlValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblAdminUrlValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAdminUrlValue.Location = new System.Drawing.Point(0, 63);
			this.lblAdminUrlValue.Name = "lblAdminUrlValue";
			this.lblAdminUrlValue.ResourceLookupString = "Global.EmptyString";
			this.lblAdminUrlValue.Size = new System.Drawing.Size(123, 21);
			this.lblAdminUrlValue.TabIndex = 3;
			this.lblAdminUrlValue.Text = "lblAdminUrlValue";
			this.lblAdminUrlValue.Click += new System.EventHandler(this.LblAdminUrlValue_Click);
			// 
			// lblAdminPhoneValue
			// 
			this.lblAdminPhoneValue.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblAdminPhoneValue.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblAdminPhoneValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblAdminPhoneValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAdminPhoneValue.Location = new System.Drawing.Point(0, 42);
			this.lblAdminPhoneValue.Name = "lblAdminPhoneValue";
			this.lblAdminPhoneValue.ResourceLookupString = "Global.EmptyString";
			this.lblAdminPhoneValue.Size = new System.Drawing.Size(146, 21);
			this.lblAdminPhoneValue.TabIndex = 2;
			this.lblAdminPhoneValue.Text = "lblAdminPhoneValue";
			// 
			// lblAdminEmailValue
			// 
			this.lblAdminEmailValue.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblAdminEmailValue.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblAdminEmailValue.AppearanceHovered.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline);
			this.lblAdminEmailValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblAdminEmailValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAdminEmailValue.Location = new System.Drawing.Point(0, 21);
			this.lblAdminEmailValue.Name = "lblAdminEmailValue";
			this.lblAdminEmailValue.ResourceLookupString = "Global.EmptyString";
			this.lblAdminEmailValue.Size = new System.Drawing.Size(140, 21);
			this.lblAdminEmailValue.TabIndex = 1;
			this.lblAdminEmailValue.Text = "lblAdminEmailValue";
			this.lblAdminEmailValue.Click += new System.EventHandler(this.LblAdminEmailValue_Click);
			// 
			// lblAdminNameValue
			// 
			this.lblAdminNameValue.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblAdminNameValue.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblAdminNameValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblAdminNameValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAdminNameValue.Location = new System.Drawing.Point(0, 0);
			this.lblAdminNameValue.Name = "lblAdminNameValue";
			this.lblAdminNameValue.ResourceLookupString = "Global.EmptyString";
			this.lblAdminNameValue.Size = new System.Drawing.Size(144, 21);
			this.lblAdminNameValue.TabIndex = 0;
			this.lblAdminNameValue.Text = "lblAdminNameValue";
			// 
			// pnlAdminInfoLeft
			// 
			this.pnlAdminInfoLeft.AutoSize = true;
			this.pnlAdminInfoLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlAdminInfoLeft.Controls.Add(this.lblAdminUrl);
			this.pnlAdminInfoLeft.Controls.Add(this.lblAdminPhone);
			this.pnlAdminInfoLeft.Controls.Add(this.lblAdminEmail);
			this.pnlAdminInfoLeft.Controls.Add(this.lblAdminName);
			this.pnlAdminInfoLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlAdminInfoLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlAdminInfoLeft.MaximumSize = new System.Drawing.Size(300, 84);
			this.pnlAdminInfoLeft.MinimumSize = new System.Drawing.Size(50, 84);
			this.pnlAdminInfoLeft.Name = "pnlAdminInfoLeft";
			this.pnlAdminInfoLeft.Padding = new System.Windows.Forms.Padding(0, 0, 35, 0);
			this.pnlAdminInfoLeft.Size = new System.Drawing.Size(50, 84);
			this.pnlAdminInfoLeft.TabIndex = 5;
			// 
			// lblAdminUrl
			// 
			this.lblAdminUrl.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblAdminUrl.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblAdminUrl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblAdminUrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAdminUrl.Location = new System.Drawing.Point(0, 63);
			this.lblAdminUrl.MinimumSize = new System.Drawing.Size(0, 21);
			this.lblAdminUrl.Name = "lblAdminUrl";
			this.lblAdminUrl.ResourceLookupString = "WizardPopupContactAdmin.lblAdminUrl";
			this.lblAdminUrl.Size = new System.Drawing.Size(84, 21);
			this.lblAdminUrl.TabIndex = 4;
			this.lblAdminUrl.Text = "lblAdminUrl";
			// 
			// lblAdminPhone
			// 
			this.lblAdminPhone.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblAdminPhone.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblAdminPhone.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblAdminPhone.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAdminPhone.Location = new System.Drawing.Point(0, 42);
			this.lblAdminPhone.MinimumSize = new System.Drawing.Size(0, 21);
			this.lblAdminPhone.Name = "lblAdminPhone";
			this.lblAdminPhone.ResourceLookupString = "WizardPopupContactAdmin.lblAdminPhone";
			this.lblAdminPhone.Size = new System.Drawing.Size(107, 21);
			this.lblAdminPhone.TabIndex = 3;
			this.lblAdminPhone.Text = "lblAdminPhone";
			// 
			// lblAdminEmail
			// 
			this.lblAdminEmail.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblAdminEmail.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblAdminEmail.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblAdminEmail.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAdminEmail.Location = new System.Drawing.Point(0, 21);
			this.lblAdminEmail.MinimumSize = new System.Drawing.Size(0, 21);
			this.lblAdminEmail.Name = "lblAdminEmail";
			this.lblAdminEmail.ResourceLookupString = "WizardPopupContactAdmin.lblAdminEmail";
			this.lblAdminEmail.Size = new System.Drawing.Size(101, 21);
			this.lblAdminEmail.TabIndex = 2;
			this.lblAdminEmail.Text = "lblAdminEmail";
			// 
			// lblAdminName
			// 
			this.lblAdminName.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
			this.lblAdminName.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblAdminName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lblAdminName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAdminName.Location = new System.Drawing.Point(0, 0);
			this.lblAdminName.MinimumSize = new System.Drawing.Size(0, 21);
			this.lblAdminName.Name = "lblAdminName";
			this.lblAdminName.ResourceLookupString = "WizardPopupContactAdmin.lblAdminName";
			this.lblAdminName.Size = new System.Drawing.Size(105, 21);
			this.lblAdminName.TabIndex = 1;
			this.lblAdminName.Text = "lblAdminName";
			// 
			// lblStep1
			// 
			this.lblStep1.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStep1.Appearance.ForeColor = System.Drawing.Color.White;
			this.lblStep1.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblStep1.Location = new System.Drawing.Point(25, 25);
			this.lblStep1.Name = "lblStep1";
			this.lblStep1.ResourceLookupString = "WizardPopupContactAdmin.lblStep1";
			this.lblStep1.Size = new System.Drawing.Size(61, 21);
			this.lblStep1.TabIndex = 7;
			this.lblStep1.Text = "lblStep1";
			// 
			// pnlTabs
			// 
			this.pnlTabs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabs.Controls.Add(this.pnlTabsRight);
			this.pnlTabs.Controls.Add(this.pnlTabsContent);
			this.pnlTabs.Controls.Add(this.pnlTabsLeft);
			this.pnlTabs.Controls.Add(this.pnlTabsSpacerTop);
			this.pnlTabs.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTabs.Location = new System.Drawing.Point(0, 0);
			this.pnlTabs.MaximumSize = new System.Drawing.Size(590, 60);
			this.pnlTabs.MinimumSize = new System.Drawing.Size(590, 60);
			this.pnlTabs.Name = "pnlTabs";
			this.pnlTabs.Size = new System.Drawing.Size(590, 60);
			this.pnlTabs.TabIndex = 14;
			// 
			// pnlTabsRight
			// 
			this.pnlTabsRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabsRight.Controls.Add(this.lblTabArrowButtonLeft);
			this.pnlTabsRight.Controls.Add(this.lblTabArrowButtonRight);
			this.pnlTabsRight.Controls.Add(this.pnlTabsRightBorder);
			this.pnlTabsRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTabsRight.Location = new System.Drawing.Point(135, 25);
			this.pnlTabsRight.MaximumSize = new System.Drawing.Size(600, 35);
			this.pnlTabsRight.MinimumSize = new System.Drawing.Size(20, 35);
			this.pnlTabsRight.Name = "pnlTabsRight";
			this.pnlTabsRight.Size = new System.Drawing.Size(455, 35);
			this.pnlTabsRight.TabIndex = 2;
			// 
			// lblTabArrowButtonLeft
			// 
			this.lblTabArrowButtonLeft.Appearance.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.WizardArrow;
			this.lblTabArrowButtonLeft.AppearanceHovered.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.WizardArrow_Hover;
			this.lblTabArrowButtonLeft.AppearancePressed.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.WizardArrow_Down;
			this.lblTabArrowButtonLeft.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblTabArrowButtonLeft.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.lblTabArrowButtonLeft.Location = new System.Drawing.Point(407, 0);
			this.lblTabArrowButtonLeft.MaximumSize = new System.Drawing.Size(33, 33);
			this.lblTabArrowButtonLeft.MinimumSize = new System.Drawing.Size(0, 33);
			this.lblTabArrowButtonLeft.Name = "lblTabArrowButtonLeft";
			this.lblTabArrowButtonLeft.ResourceLookupString = "Global.EmptyString";
			this.lblTabArrowButtonLeft.Size = new System.Drawing.Size(24, 33);
			this.lblTabArrowButtonLeft.TabIndex = 2;
			this.lblTabArrowButtonLeft.Click += new System.EventHandler(this.LblTabArrowButtonLeft_Click);
			// 
			// lblTabArrowButtonRight
			// 
			this.lblTabArrowButtonRight.Appearance.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.WizardArrow;
			this.lblTabArrowButtonRight.AppearanceHovered.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.WizardArrow_Hover;
			this.lblTabArrowButtonRight.AppearancePressed.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.WizardArrow_Down;
			this.lblTabArrowButtonRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblTabArrowButtonRight.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.lblTabArrowButtonRight.Location = new System.Drawing.Point(431, 0);
			this.lblTabArrowButtonRight.MaximumSize = new System.Drawing.Size(33, 33);
			this.lblTabArrowButtonRight.MinimumSize = new System.Drawing.Size(0, 33);
			this.lblTabArrowButtonRight.Name = "lblTabArrowButtonRight";
			this.lblTabArrowButtonRight.ResourceLookupString = "Global.EmptyString";
			this.lblTabArrowButtonRight.Size = new System.Drawing.Size(24, 33);
			this.lblTabArrowButtonRight.TabIndex = 1;
			this.lblTabArrowButtonRight.Click += new System.EventHandler(this.LblTabArrowButtonRight_Click);
			// 
			// pnlTabsRightBorder
			// 
			this.pnlTabsRightBorder.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlTabsRightBorder.Appearance.Options.UseBackColor = true;
			this.pnlTabsRightBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabsRightBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTabsRightBorder.Location = new System.Drawing.Point(0, 33);
			this.pnlTabsRightBorder.MaximumSize = new System.Drawing.Size(600, 2);
			this.pnlTabsRightBorder.MinimumSize = new System.Drawing.Size(0, 2);
			this.pnlTabsRightBorder.Name = "pnlTabsRightBorder";
			this.pnlTabsRightBorder.Size = new System.Drawing.Size(455, 2);
			this.pnlTabsRightBorder.TabIndex = 0;
			// 
			// pnlTabsContent
			// 
			this.pnlTabsContent.AutoSize = true;
			this.pnlTabsContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabsContent.Controls.Add(this.pnlTabsHBorder);
			this.pnlTabsContent.Controls.Add(this.pnlTabsTopBorder);
			this.pnlTabsContent.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTabsContent.Location = new System.Drawing.Point(20, 25);
			this.pnlTabsContent.MaximumSize = new System.Drawing.Size(570, 35);
			this.pnlTabsContent.MinimumSize = new System.Drawing.Size(115, 35);
			this.pnlTabsContent.Name = "pnlTabsContent";
			this.pnlTabsContent.Size = new System.Drawing.Size(115, 35);
			this.pnlTabsContent.TabIndex = 1;
			// 
			// pnlTabsHBorder
			// 
			this.pnlTabsHBorder.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlTabsHBorder.Appearance.Options.UseBackColor = true;
			this.pnlTabsHBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabsHBorder.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTabsHBorder.Location = new System.Drawing.Point(0, 2);
			this.pnlTabsHBorder.MaximumSize = new System.Drawing.Size(2, 33);
			this.pnlTabsHBorder.MinimumSize = new System.Drawing.Size(2, 33);
			this.pnlTabsHBorder.Name = "pnlTabsHBorder";
			this.pnlTabsHBorder.Size = new System.Drawing.Size(2, 33);
			this.pnlTabsHBorder.TabIndex = 2;
			// 
			// pnlTabsTopBorder
			// 
			this.pnlTabsTopBorder.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlTabsTopBorder.Appearance.Options.UseBackColor = true;
			this.pnlTabsTopBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabsTopBorder.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTabsTopBorder.Location = new System.Drawing.Point(0, 0);
			this.pnlTabsTopBorder.MaximumSize = new System.Drawing.Size(600, 2);
			this.pnlTabsTopBorder.MinimumSize = new System.Drawing.Size(0, 2);
			this.pnlTabsTopBorder.Name = "pnlTabsTopBorder";
			this.pnlTabsTopBorder.Size = new System.Drawing.Size(115, 2);
			this.pnlTabsTopBorder.TabIndex = 1;
			// 
			// pnlTabsLeft
			// 
			this.pnlTabsLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabsLeft.Controls.Add(this.pnlTabsLeftBorder);
			this.pnlTabsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTabsLeft.Location = new System.Drawing.Point(0, 25);
			this.pnlTabsLeft.MaximumSize = new System.Drawing.Size(20, 35);
			this.pnlTabsLeft.MinimumSize = new System.Drawing.Size(20, 35);
			this.pnlTabsLeft.Name = "pnlTabsLeft";
			this.pnlTabsLeft.Size = new System.Drawing.Size(20, 35);
			this.pnlTabsLeft.TabIndex = 0;
			// 
			// pnlTabsLeftBorder
			// 
			this.pnlTabsLeftBorder.Appearance.BackColor = System.Drawing.Color.White;
			this.pnlTabsLeftBorder.Appearance.Options.UseBackColor = true;
			this.pnlTabsLeftBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabsLeftBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlTabsLeftBorder.Location = new System.Drawing.Point(0, 33);
			this.pnlTabsLeftBorder.MaximumSize = new System.Drawing.Size(600, 2);
			this.pnlTabsLeftBorder.MinimumSize = new System.Drawing.Size(0, 2);
			this.pnlTabsLeftBorder.Name = "pnlTabsLeftBorder";
			this.pnlTabsLeftBorder.Size = new System.Drawing.Size(20, 2);
			this.pnlTabsLeftBorder.TabIndex = 0;
			// 
			// pnlTabsSpacerTop
			// 
			this.pnlTabsSpacerTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlTabsSpacerTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTabsSpacerTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTabsSpacerTop.MaximumSize = new System.Drawing.Size(590, 25);
			this.pnlTabsSpacerTop.MinimumSize = new System.Drawing.Size(0, 25);
			this.pnlTabsSpacerTop.Name = "pnlTabsSpacerTop";
			this.pnlTabsSpacerTop.Size = new System.Drawing.Size(590, 25);
			this.pnlTabsSpacerTop.TabIndex = 1;
			// 
			// WizardPopupContactAdmin
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.ClientSize = new System.Drawing.Size(600, 571);
			this.Name = "WizardPopupContactAdmin";
			this.Load += new System.EventHandler(this.WizardPopupContactAdmin_Load);
			this.ctrlBackgroundOverlay.ResumeLayout(false);
			this.ctrlBackgroundOverlay.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
			this.pnlBackground.ResumeLayout(false);
			this.pnlBackground.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
			this.pnlContent.ResumeLayout(false);
			this.pnlContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnCopyInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicenses)).EndInit();
			this.pnlServerLicenses.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicensesBorderRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicensesBorderLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicensesBorderBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlServerLicensesBorderTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlYourInfo)).EndInit();
			this.pnlYourInfo.ResumeLayout(false);
			this.pnlYourInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlYourInfoRight)).EndInit();
			this.pnlYourInfoRight.ResumeLayout(false);
			this.pnlYourInfoRight.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlYourInfoLeft)).EndInit();
			this.pnlYourInfoLeft.ResumeLayout(false);
			this.pnlYourInfoLeft.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdminInfo)).EndInit();
			this.pnlAdminInfo.ResumeLayout(false);
			this.pnlAdminInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdminInfoRight)).EndInit();
			this.pnlAdminInfoRight.ResumeLayout(false);
			this.pnlAdminInfoRight.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlAdminInfoLeft)).EndInit();
			this.pnlAdminInfoLeft.ResumeLayout(false);
			this.pnlAdminInfoLeft.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabs)).EndInit();
			this.pnlTabs.ResumeLayout(false);
			this.pnlTabs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsRight)).EndInit();
			this.pnlTabsRight.ResumeLayout(false);
			this.pnlTabsRight.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsRightBorder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsContent)).EndInit();
			this.pnlTabsContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsHBorder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsTopBorder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsLeft)).EndInit();
			this.pnlTabsLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsLeftBorder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlTabsSpacerTop)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        /// <summary>
        /// Marks a licensing list row as a name or a status. CreateServerLicensingInfoListEntry
        /// uses it both as the row label's Name and to choose the row's background color.
        /// </summary>
        private enum ListEntryType
        {
            LicenseName,
            LicenseStatus
        }
    }
}
