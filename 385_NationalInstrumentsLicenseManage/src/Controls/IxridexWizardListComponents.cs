/*
 * Builds the rows and the column header shown in the wizard's scrollable license lists: a
 * serial-number entry row, a conflict-resolution row with a dropdown, an activation-result row, a
 * needs-attention row with its header, and a one-pixel spacer. Each builder creates a new tree of
 * panels and labels, sizes it from the entry width, the static layout constants at the end of the
 * class and a vertical scaling factor, and returns the outer panel for the caller to place. Two
 * rows write back into caller-owned objects through event handlers: the serial-number box sets the
 * request's serial number when it loses focus, and the dropdown updates the conflict model's
 * resolved conflicts. The private helpers map activation and licensing statuses to localized text,
 * tooltip descriptions and text colors.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Model;
using NationalInstruments.LicenseManagement.UI.Properties;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Stateless factory. Every public method returns a fresh control tree and keeps no reference
    /// to it, so the only shared state is the static layout values and the default text, which are
    /// read but never changed here.
    /// </summary>
    internal static class IxridexWizardListComponents
    {
        /// <summary>
        /// Applies the common frame for a list row to an existing panel: white background, no
        /// border, top docking and a fixed height. ListEntrySerialNumber and
        /// ListEntryConflictResolution call it last, once their inner panels are sized, so that
        /// entryHeight can be the taller of the label and editor panels.
        /// </summary>
        public static void ListEntryBlank(IxridexPanelControl entry, int entryWidth, int entryHeight)
        {
            entry.AutoSize = false;
            entry.AutoSizeMode = AutoSizeMode.GrowOnly;
            entry.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point);
            entry.Appearance.BackColor = System.Drawing.Color.White;
            entry.Appearance.Options.UseBackColor = true;
            entry.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            entry.Dock = DockStyle.Top;
            entry.Location = new Point(0, 0);
            entry.Margin = new Padding(0);
            // Minimum and maximum sizes are equal, which pins the row's width and height. The
            // width leaves room for the list's vertical scrollbar; with entryWidth 900 the row is
            // held at 882 by 36 when entryHeight is 36.
            entry.MinimumSize = new System.Drawing.Size(entryWidth - scrollbarWidth, entryHeight);
            entry.MaximumSize = new System.Drawing.Size(entryWidth - scrollbarWidth, entryHeight);
            // The requested width is the full entryWidth, but the minimum and maximum sizes set
            // above bound the final size, so the row still ends up entryWidth minus scrollbarWidth
            // wide.
            entry.Size = new System.Drawing.Size(entryWidth, entryHeight);
            entry.TabIndex = 0;
            entry.TabStop = false;
        }

        /// <summary>
        /// Returns a one-pixel-high, transparent, top-docked panel that callers can place between
        /// rows as a thin gap. Its width comes from the static listEntryWidth, not from a
        /// caller-supplied width.
        /// </summary>
        public static IxridexPanelControl ListEntrySpacer()
        {
            // Equal minimum and maximum sizes keep the spacer at exactly listEntryWidth by 1
            // pixel, however the parent lays it out.
            IxridexPanelControl spacer = new IxridexPanelControl()
            {
                Appearance = { BackColor = System.Drawing.Color.Transparent, Options = { UseBackColor = true } },
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder,
                Dock = DockStyle.Top,
                Location = new Point(0, 0),
                MaximumSize = new System.Drawing.Size(listEntryWidth, 1),
                MinimumSize = new System.Drawing.Size(listEntryWidth, 1),
                Size = new System.Drawing.Size(listEntryWidth, 1),
                TabIndex = 0,
                TabStop = false
            };
            return spacer;
        }

        /// <summary>
        /// Builds a row with the license name on the left and a serial-number text box on the
        /// right, which writes the typed value into request.SerialNumber when focus leaves it. When
        /// invalidSerialNumber is true the box gets an error border, an error icon appears beside
        /// it, and an error tooltip is attached to every control in the row. A null request still
        /// yields the full row, but nothing is written back. The returned panel is named
        /// listEntryEnterSerialNumber.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "entryWidth*3", Justification = "Operands will never cause the arithmetic operation to overflow")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Object is handed off and disposed of elsewhere")]
        public static IxridexPanelControl ListEntrySerialNumber(PackageActivationRequest request,
                                                             string licenseDisplayName,
                                                             string serialNumber,
                                                             int entryWidth,
                                                             double verticalScalingFactor,
                                                             bool invalidSerialNumber = false)
        {
            IxridexPanelControl panelEntry = new IxridexPanelControl();
            IxridexPanelControl pnlEntryTextBox = new IxridexPanelControl();
            IxridexPanelControl pnlEntryLabel = new IxridexPanelControl();
            IxridexLabelControl lblEntry = new IxridexLabelControl();
            IxridexTextEdit textEditEntry = new IxridexTextEdit();
            IxridexLabelControl lblInvalidSerialNumber = new IxridexLabelControl();
            ToolTip toolTipError = new ToolTip();
            // An empty or null serial number means the box shows the placeholder text in a regular
            // font; a supplied one is shown in the semibold face instead, so a prefilled value
            // stands out from the placeholder.
            bool isSerialNumberAvailable = !string.IsNullOrEmpty(serialNumber);

            // The editor column takes 30 percent of the row, using integer arithmetic: an
            // entryWidth of 900 gives 270 pixels, of which the text box itself uses 245.
            int wdtEntry2 = entryWidth * 3 / 10;

            // These flags and DefaultText work together: the placeholder is cleared when the box
            // gains focus and restored when it loses focus with no input, so the LostFocus handler
            // below has to recognize and ignore the placeholder.
            textEditEntry.GotFocusClearsDefaultText = true;
            textEditEntry.DefaultText = textEditDefaultText;
            textEditEntry.Font = new System.Drawing.Font(isSerialNumberAvailable ? "Segoe UI Semibold" : "Segoe UI",
                12F,
                FontStyle.Regular,
                GraphicsUnit.Point);
            textEditEntry.ForeColor = ControlUtils.NIGrayCool36;
            textEditEntry.Name = "textEditEntry";
            textEditEntry.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            textEditEntry.Properties.CharacterCasing = CharacterCasing.Upper;
            // Height scales with the display: 30 pixels at a factor of 1.0, 45 at 1.5, truncated
            // toward zero by the int cast.
            textEditEntry.Size = new System.Drawing.Size(wdtEntry2 - 25, (int)(30 * verticalScalingFactor));
            textEditEntry.TabStop = true;
            // Prefills either the given serial number or the placeholder, matching the font choice
            // above.
            textEditEntry.Text = isSerialNumberAvailable ? serialNumber : textEditDefaultText;
            textEditEntry.LostFocusResetsDefaultText = true;
            // The closure captures request and the text box, so every later loss of focus
            // overwrites request.SerialNumber with the current contents, not just the first one.
            textEditEntry.LostFocus += (sender, args) =>
            {
                // With no request the box still works for display and editing, but nothing is
                // stored.
                if (request != null)
                {
                    string serialNumberInput = textEditEntry.Text.Trim();
                    // Cleared first so that an empty box, a whitespace-only box or one still
                    // showing the example serial number leaves SerialNumber null rather than
                    // holding an earlier entry.
                    request.SerialNumber = null;
                    if (!string.IsNullOrEmpty(serialNumberInput) && serialNumberInput != Localizer.GetString("WizardGlobal.ExampleSerialNumber"))
                    {
                        // Stored trimmed and upper-cased with the invariant culture, so the value
                        // does not depend on the user's culture: typing " ab12cd " stores
                        // "AB12CD".
                        request.SerialNumber = serialNumberInput.ToUpper(CultureInfo.InvariantCulture);
                    }
                }
            };

            // Only the invalid case configures the error label and tooltips; otherwise the label
            // is still added to the editor panel below but keeps its default settings.
            if (invalidSerialNumber)
            {
                string serialNumberErrorText = Localizer.GetString("WizardGlobal.InvalidSerialNumber");
                // A simple border is needed for the border color to show, and it is drawn in the
                // error color to mark the rejected serial number.
                textEditEntry.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
                textEditEntry.Properties.Appearance.BorderColor = ControlUtils.NIError;

                // The label carries only the 16-pixel error image and no text; it docks to the
                // right inside the editor panel, next to the text box.
                lblInvalidSerialNumber.Appearance.Image = Resources.ErrorExclamationPoint_16;
                lblInvalidSerialNumber.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblInvalidSerialNumber.AutoSizeMode = LabelAutoSizeMode.Horizontal;
                lblInvalidSerialNumber.Dock = DockStyle.Right;
                lblInvalidSerialNumber.Location = new Point(256, pnlLabelPadding);
                lblInvalidSerialNumber.Margin = new Padding(0);
                lblInvalidSerialNumber.MinimumSize = new System.Drawing.Size(16, 24);
                lblInvalidSerialNumber.Name = "lblInvalidSerialNumber";
                lblInvalidSerialNumber.Padding = new Padding(0);
                lblInvalidSerialNumber.ResourceLookupString = "Global.EmptyString";
                lblInvalidSerialNumber.Size = new System.Drawing.Size(16, 24);
                lblInvalidSerialNumber.TabIndex = 0;
                lblInvalidSerialNumber.Text = string.Empty;
                lblInvalidSerialNumber.Visible = invalidSerialNumber;

                toolTipError.ForeColor = ControlUtils.NIGrayCool36;
                // The same message is attached to all six controls, so hovering anywhere over the
                // row, including the gaps between child controls, shows why the serial number was
                // rejected.
                toolTipError.SetToolTip(lblInvalidSerialNumber, serialNumberErrorText);
                toolTipError.SetToolTip(textEditEntry, serialNumberErrorText);
                toolTipError.SetToolTip(pnlEntryTextBox, serialNumberErrorText);
                toolTipError.SetToolTip(pnlEntryLabel, serialNumberErrorText);
                toolTipError.SetToolTip(lblEntry, serialNumberErrorText);
                toolTipError.SetToolTip(panelEntry, serialNumberErrorText);
            }

            pnlEntryTextBox.Appearance.BackColor = System.Drawing.Color.Transparent;
            pnlEntryTextBox.Appearance.Options.UseBackColor = true;
            pnlEntryTextBox.AutoSize = false;
            pnlEntryTextBox.AutoSizeMode = AutoSizeMode.GrowOnly;
            pnlEntryTextBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // Both the text box and the error label live in this right-docked panel; the text box
            // keeps its explicit location, while the label docks to the panel's right edge.
            pnlEntryTextBox.Controls.Add(textEditEntry);
            pnlEntryTextBox.Controls.Add(lblInvalidSerialNumber);
            pnlEntryTextBox.Dock = DockStyle.Right;
            pnlEntryTextBox.Name = "pnlEntryTextBox";
            pnlEntryTextBox.Padding = new Padding(3);
            // The panel height is the row height scaled: 36 at 1.0, 54 at 1.5. The text box
            // position below depends on this height, so this size must be set first.
            pnlEntryTextBox.Size = new System.Drawing.Size(wdtEntry2, (int)(listEntryHeight * verticalScalingFactor));
            pnlEntryTextBox.TabIndex = 0;
            pnlEntryTextBox.TabStop = false;

            // Centers the text box vertically in its panel: at a factor of 1.0 that is (36 - 30) /
            // 2 = 3 pixels from the top, matching the 3-pixel left offset and panel padding.
            textEditEntry.Location = new Point(3, (pnlEntryTextBox.Height - textEditEntry.Height) / 2);

            lblEntry.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblEntry.AutoEllipsis = true;
            lblEntry.AutoSizeMode = LabelAutoSizeMode.None;
            lblEntry.Dock = DockStyle.Top;
            lblEntry.ForeColor = ControlUtils.NIGrayCool36;
            lblEntry.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblEntry.Margin = new Padding(0);
            lblEntry.MinimumSize = new System.Drawing.Size(0, 24);
            lblEntry.Name = "lblEntry";
            lblEntry.Padding = new Padding(0);
            lblEntry.ResourceLookupString = licenseDisplayName;
            // The label fills what the editor column leaves, less the label panel's padding on
            // both sides: 900 - 270 - 12 = 618 pixels for an entryWidth of 900. AutoEllipsis
            // truncates names that do not fit.
            lblEntry.Size = new System.Drawing.Size(entryWidth - pnlEntryTextBox.Width - (2 * pnlLabelPadding),
                (int)(listEntryLabelHeight * verticalScalingFactor));
            lblEntry.TabIndex = 0;
            lblEntry.Text = licenseDisplayName;

            pnlEntryLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            pnlEntryLabel.Appearance.Options.UseBackColor = true;
            pnlEntryLabel.AutoSize = false;
            pnlEntryLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlEntryLabel.Dock = DockStyle.Left;
            pnlEntryLabel.Location = new Point(0, 0);
            pnlEntryLabel.Margin = new Padding(0);
            pnlEntryLabel.Name = "pnlEntryLabel";
            pnlEntryLabel.Padding = new Padding(pnlLabelPadding);
            // The label panel is pinned to the label height plus top and bottom padding, 24 + 12 =
            // 36 at a factor of 1.0, and to the width left of the editor column.
            pnlEntryLabel.MinimumSize = new System.Drawing.Size(entryWidth - pnlEntryTextBox.Width,
                lblEntry.Height + (2 * pnlLabelPadding));
            pnlEntryLabel.MaximumSize = new System.Drawing.Size(entryWidth - pnlEntryTextBox.Width,
                lblEntry.Height + (2 * pnlLabelPadding));
            pnlEntryLabel.Size = new System.Drawing.Size(entryWidth - pnlEntryTextBox.Width,
                lblEntry.Height + (2 * pnlLabelPadding));
            pnlEntryLabel.TabIndex = 0;
            pnlEntryLabel.TabStop = false;
            pnlEntryLabel.Controls.Add(lblEntry);

            // The row height is whichever inner panel is taller, so a scaling factor that makes
            // the editor panel taller than the label panel still fits both.
            ListEntryBlank(panelEntry, entryWidth, Math.Max(pnlEntryLabel.Height, pnlEntryTextBox.Height));

            // WinForms docks the last-added control first, so the left-docked label panel takes
            // the left edge and the right-docked editor panel then takes the right edge.
            panelEntry.Controls.Add(pnlEntryTextBox);
            panelEntry.Controls.Add(pnlEntryLabel);
            panelEntry.Name = "listEntryEnterSerialNumber";

            return panelEntry;
        }

        /// <summary>
        /// Builds a row with the license name on the left and a dropdown on the right listing the
        /// display strings of the conflicting responses for this license's activation request,
        /// followed by a "do not activate" choice. Selecting an entry stores the matching response
        /// in conflictResolutionModel.ResolvedConflicts under the request, and selecting "do not
        /// activate" removes the request from it. The Conflicts lookup is done once when the list
        /// is built and again on each selection, so the request's entry in Conflicts must stay in
        /// place while the row is shown.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "entryWidth*35", Justification = "Operands will never cause the arithmetic operation to overflow")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "To be evaluated")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Object is handed off and disposed of elsewhere")]
        public static IxridexPanelControl ListEntryConflictResolution(IConflictResolutionModel conflictResolutionModel, WizardLicenseInfo wizardLicenseInfo,
            int entryWidth, double verticalScalingFactor)
        {
            IxridexPanelControl panelEntry = new IxridexPanelControl();
            IxridexPanelControl pnlEntryComboBox = new IxridexPanelControl();
            IxridexPanelControl pnlEntryLabel = new IxridexPanelControl();
            IxridexLabelControl lblEntry = new IxridexLabelControl();
            IxridexComboBoxEdit comboBoxEdit = new IxridexComboBoxEdit();

            // Set the width of the combobox control
            int wdtEntry = entryWidth * 35 / 100;

            // Set up the entries
            AutoCompleteStringCollection entries = new AutoCompleteStringCollection();
            // Each conflicting response contributes its EntitlementDisplayString, in the order
            // Conflicts yields them; duplicate strings are kept as separate items.
            entries.AddRange(
                conflictResolutionModel.Conflicts[wizardLicenseInfo.PackageActivationRequest].Select(response => response.EntitlementDisplayString).ToArray());
            // The opt-out choice is always appended last, which the initial selection below relies
            // on.
            entries.Add(Localizer.GetString("WizardEmbConflictResolution.DoNotActivate"));

            comboBoxEdit.Name = "comboBoxEditEntry";
            comboBoxEdit.Size = new System.Drawing.Size(wdtEntry - 6, (int)(30 * verticalScalingFactor));
            // The dropdown is filled after its width is set: an entryWidth of 900 gives a
            // 315-pixel column and a 309-pixel dropdown.
            comboBoxEdit.Properties.Items.AddRange(entries);
            // The handler reads the dropdown's current text rather than the index, and resolves it
            // back to a response by display string.
            comboBoxEdit.SelectedIndexChanged += (sender, e) =>
            {
                // Ordinal comparison against the localized opt-out text, fetched again on each
                // change.
                if (comboBoxEdit.Text.Equals(Localizer.GetString("WizardEmbConflictResolution.DoNotActivate"), StringComparison.Ordinal))
                {
                    // Removing the key means this request has no chosen resolution; removing a key
                    // that is not present is harmless for a dictionary.
                    conflictResolutionModel.ResolvedConflicts.Remove(wizardLicenseInfo.PackageActivationRequest);
                }
                else
                {
                    // The first response whose display string equals the selected text is stored,
                    // so duplicate strings always resolve to the earliest one. If none matches,
                    // FirstOrDefault stores null under the request instead of removing it.
                    conflictResolutionModel.ResolvedConflicts[wizardLicenseInfo.PackageActivationRequest] =
                        conflictResolutionModel.Conflicts[wizardLicenseInfo.PackageActivationRequest].FirstOrDefault(
                            response => response.EntitlementDisplayString.Equals(comboBoxEdit.Text));
                }
            };
            // Starts on the last item, the opt-out choice, so the default is to leave the license
            // unresolved. The handler is attached before this line, so the change to this index is
            // handled by it and no stale resolution for the request remains.
            comboBoxEdit.SelectedIndex = comboBoxEdit.Properties.Items.Count - 1;

            pnlEntryComboBox.Appearance.BackColor = System.Drawing.Color.Transparent;
            pnlEntryComboBox.Appearance.Options.UseBackColor = true;
            pnlEntryComboBox.AutoSize = false;
            pnlEntryComboBox.AutoSizeMode = AutoSizeMode.GrowOnly;
            pnlEntryComboBox.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlEntryComboBox.Controls.Add(comboBoxEdit);
            pnlEntryComboBox.Dock = DockStyle.Right;
            pnlEntryComboBox.Name = "pnlEntryComboBox";
            pnlEntryComboBox.Padding = new Padding(3);
            pnlEntryComboBox.Size = new System.Drawing.Size(wdtEntry,
                (int)(listEntryHeight * verticalScalingFactor));
            pnlEntryComboBox.TabIndex = 0;
            pnlEntryComboBox.TabStop = false;

            // Centers the dropdown vertically in its panel once the panel height is known: (36 -
            // dropdown height) / 2 at a factor of 1.0.
            comboBoxEdit.Location = new Point(3, (pnlEntryComboBox.Height - comboBoxEdit.Height) / 2);

            lblEntry.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblEntry.AutoEllipsis = true;
            lblEntry.AutoSizeMode = LabelAutoSizeMode.None;
            lblEntry.Dock = DockStyle.Top;
            lblEntry.ForeColor = ControlUtils.NIGrayCool36;
            lblEntry.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblEntry.Margin = new Padding(0);
            lblEntry.MinimumSize = new System.Drawing.Size(0, 24);
            lblEntry.Name = "lblEntry";
            lblEntry.Padding = new Padding(0);
            // Label width is what the dropdown column leaves, less both paddings: 900 - 315 - 12 =
            // 573 for an entryWidth of 900.
            lblEntry.Size = new System.Drawing.Size(entryWidth - pnlEntryComboBox.Width - (2 * pnlLabelPadding),
                (int)(listEntryLabelHeight * verticalScalingFactor));
            lblEntry.TabIndex = 0;
            lblEntry.Text = wizardLicenseInfo.LicenseDisplayName;

            pnlEntryLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            pnlEntryLabel.Appearance.Options.UseBackColor = true;
            pnlEntryLabel.AutoSize = false;
            pnlEntryLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlEntryLabel.Dock = DockStyle.Left;
            pnlEntryLabel.Location = new Point(0, 0);
            pnlEntryLabel.Margin = new Padding(0);
            pnlEntryLabel.Name = "pnlEntryLabel";
            pnlEntryLabel.Padding = new Padding(pnlLabelPadding);
            pnlEntryLabel.MinimumSize = new System.Drawing.Size(entryWidth - pnlEntryComboBox.Width,
                lblEntry.Height + (2 * pnlLabelPadding));
            pnlEntryLabel.MaximumSize = new System.Drawing.Size(entryWidth - pnlEntryComboBox.Width,
                lblEntry.Height + (2 * pnlLabelPadding));
            pnlEntryLabel.Size = new System.Drawing.Size(entryWidth - pnlEntryComboBox.Width,
                lblEntry.Height + (2 * pnlLabelPadding));
            pnlEntryLabel.TabIndex = 0;
            pnlEntryLabel.TabStop = false;
            pnlEntryLabel.Controls.Add(lblEntry);

            // As in the serial-number row, the frame height is the taller of the two inner panels.
            ListEntryBlank(panelEntry, entryWidth, Math.Max(pnlEntryLabel.Height, pnlEntryComboBox.Height));

            panelEntry.Controls.Add(pnlEntryComboBox);
            panelEntry.Controls.Add(pnlEntryLabel);
            panelEntry.Name = "listEntryConflictResolution";

            return panelEntry;
        }

        /// <summary>
        /// Builds a result row with the license name on the left and a colored status word on the
        /// right, where the word, its color and a longer description depend on the activation
        /// result. isExtendingEvaluation selects the wording for evaluation extensions instead of
        /// activations. The description becomes a tooltip on every control in the row, and the row
        /// is sized from the static listEntryWidth, not from entryWidth.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Object is handed off and disposed of elsewhere")]
        public static IxridexPanelControl ListEntryActivationResult(string licenseDisplayName,
            PackageActivationResultStatus status, bool isExtendingEvaluation, int entryWidth, double verticalScalingFactor)
        {
            IxridexPanelControl panelEntry = new IxridexPanelControl();
            IxridexPanelControl pnlEntryStatus = new IxridexPanelControl();
            IxridexPanelControl pnlEntryLabel = new IxridexPanelControl();
            IxridexLabelControl lblEntry = new IxridexLabelControl();
            IxridexLabelControl lblStatus = new IxridexLabelControl();

            // The color depends only on the status, not on isExtendingEvaluation, so both wordings
            // share the same color scheme.
            Color textColor = GetActivationResultStatusTextColor(status);

            ToolTip toolTipStatus = new ToolTip();

            string statusTextName;
            string localizedDescription;
            // Both helpers return the short status text and set the description through the out
            // parameter. The activation helper leaves both null for a status it does not list; the
            // extension helper falls back to generic warning text.
            if (isExtendingEvaluation)
            {
                statusTextName = GetExtendedEvaluationResultStatusLocalizedText(status, out localizedDescription);
            }
            else
            {
                statusTextName = GetActivationResultStatusLocalizedText(status, out localizedDescription);
            }

            toolTipStatus.ForeColor = ControlUtils.NIGrayCool36;
            // The description is attached to the outer panel, both inner panels and both labels,
            // so hovering anywhere in the row shows it.
            toolTipStatus.SetToolTip(panelEntry, localizedDescription);
            toolTipStatus.SetToolTip(pnlEntryStatus, localizedDescription);
            toolTipStatus.SetToolTip(pnlEntryLabel, localizedDescription);
            toolTipStatus.SetToolTip(lblEntry, localizedDescription);
            toolTipStatus.SetToolTip(lblStatus, localizedDescription);

            // The name column takes 70 percent and the status column the rest: 630 and 270 pixels
            // for an entryWidth of 900.
            int containerWidth = entryWidth * 7 / 10;
            int statusWidth = entryWidth - containerWidth;

            lblStatus.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            lblStatus.AutoSizeMode = LabelAutoSizeMode.None;
            lblStatus.Dock = DockStyle.Top;
            lblStatus.ForeColor = textColor;
            lblStatus.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblStatus.Margin = new Padding(0);
            // The status label gets the status column minus padding on both sides, 270 - 12 = 258
            // pixels, and at least the scaled label height.
            lblStatus.MinimumSize = new Size(statusWidth - (2 * pnlLabelPadding),
                (int)(listEntryLabelHeight * verticalScalingFactor));
            lblStatus.Name = "lblStatus";
            lblStatus.Padding = new Padding(0);
            // Builds a lookup key from the label name and the enum name, for example
            // "lblStatus.Success".
            lblStatus.ResourceLookupString = string.Join(".", lblStatus.Name, status.ToString());
            // The zero height is lifted to the minimum set above, so the label ends up 24 pixels
            // tall at a factor of 1.0, and the status panel below is sized from that height.
            lblStatus.Size = new Size(statusWidth - (2 * pnlLabelPadding), 0);
            lblStatus.TabIndex = 0;
            lblStatus.Text = statusTextName;

            pnlEntryStatus.Appearance.BackColor = System.Drawing.Color.Transparent;
            pnlEntryStatus.Appearance.Options.UseBackColor = true;
            pnlEntryStatus.AutoSize = false;
            pnlEntryStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlEntryStatus.Dock = DockStyle.Right;
            // The status panel is pinned to the label height plus both paddings, 24 + 12 = 36 at a
            // factor of 1.0, and that height also becomes the row height further down.
            pnlEntryStatus.MaximumSize = new Size(statusWidth, lblStatus.Height + (2 * pnlLabelPadding));
            pnlEntryStatus.MinimumSize = new Size(statusWidth, lblStatus.Height + (2 * pnlLabelPadding));
            pnlEntryStatus.Name = "pnlEntryStatus";
            pnlEntryStatus.Padding = new Padding(pnlLabelPadding);
            pnlEntryStatus.Size = new Size(statusWidth, lblStatus.Height + (2 * pnlLabelPadding));
            pnlEntryStatus.TabIndex = 0;
            pnlEntryStatus.TabStop = false;
            pnlEntryStatus.Controls.Add(lblStatus);

            lblEntry.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblEntry.AutoEllipsis = true;
            // The name label grows vertically to fit its text at a fixed width, and its
            // auto-sizing parent panel grows with it.
            lblEntry.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblEntry.Dock = DockStyle.Top;
            lblEntry.ForeColor = ControlUtils.NIGrayCool36;
            lblEntry.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblEntry.Margin = new Padding(0);
            // Minimum width is the name column less both paddings and the scrollbar allowance: 630
            // - 12 - 18 = 600 pixels for an entryWidth of 900.
            lblEntry.MinimumSize = new Size((containerWidth - (2 * pnlLabelPadding)) - scrollbarWidth,
                (int)(listEntryLabelHeight * verticalScalingFactor));
            lblEntry.Name = "lblEntry";
            lblEntry.Padding = new Padding(0, 0, 15, 0);
            lblEntry.ResourceLookupString = "Global.EmptyString";
            lblEntry.Size = new Size((containerWidth - (2 * pnlLabelPadding)) - scrollbarWidth,
                0);
            lblEntry.TabIndex = 0;
            lblEntry.Text = licenseDisplayName;

            pnlEntryLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            pnlEntryLabel.Appearance.Options.UseBackColor = true;
            // Unlike the status panel, the name panel auto-sizes, so it can grow taller than its
            // minimum of the scaled row height when a long name wraps.
            pnlEntryLabel.AutoSize = true;
            pnlEntryLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlEntryLabel.Controls.Add(lblEntry);
            pnlEntryLabel.Dock = DockStyle.Left;
            pnlEntryLabel.Location = new Point(0, 0);
            pnlEntryLabel.Margin = new Padding(0);
            pnlEntryLabel.MinimumSize = new Size((containerWidth - scrollbarWidth),
                (int)(listEntryHeight * verticalScalingFactor));
            pnlEntryLabel.Name = "pnlEntryLabel";
            pnlEntryLabel.Padding = new Padding(pnlLabelPadding);
            // Starts at the name column minus the scrollbar allowance and the status width, 630 -
            // 18 - 270 = 342, with zero height; the minimum size and auto-sizing then set the
            // final size.
            pnlEntryLabel.Size = new Size((containerWidth - scrollbarWidth) -
                                          pnlEntryStatus.Width, 0);
            pnlEntryLabel.TabIndex = 0;
            pnlEntryLabel.TabStop = false;

            panelEntry.AutoSize = false;
            panelEntry.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelEntry.Controls.Add(pnlEntryStatus);
            panelEntry.Controls.Add(pnlEntryLabel);
            panelEntry.Dock = DockStyle.Top;
            panelEntry.Location = new Point(0, 0);
            panelEntry.Margin = new Padding(0);
            // The row's minimum height is the scaled row height, 36 at 1.0, and its width is fixed
            // at listEntryWidth whatever entryWidth was passed.
            panelEntry.MinimumSize = new Size(listEntryWidth, (int)(listEntryHeight * verticalScalingFactor));
            panelEntry.Name = "listEntryActivationResult";
            panelEntry.Padding = new Padding(0);
            // Sized to the status panel's height; the minimum height above still applies if that
            // panel is shorter.
            panelEntry.Size = new Size(listEntryWidth, pnlEntryStatus.Height);
            panelEntry.TabStop = false;

            return panelEntry;
        }

        /// <summary>
        /// Builds the dark column header for the needs-attention list: white License, Status and
        /// Expiration captions separated by one-pixel vertical dividers in frameBorderColor. It
        /// uses fixed, unscaled heights and no scaling factor, and its column widths use the same
        /// 60, 20 and 20 percent split as ListEntryNeedsAttention so the captions line up over the
        /// row columns.
        /// </summary>
        public static IxridexPanelControl NeedsAttentionHeader(Color frameBorderColor, int headerWidth)
        {
            IxridexPanelControl panelHeader = new IxridexPanelControl();
            IxridexPanelControl pnlLblLicense = new IxridexPanelControl();
            IxridexLabelControl lblLicense = new IxridexLabelControl();
            IxridexPanelControl pnlSpacer1 = new IxridexPanelControl();
            IxridexPanelControl pnlLblStatus = new IxridexPanelControl();
            IxridexLabelControl lblStatus = new IxridexLabelControl();
            IxridexPanelControl pnlSpacer2 = new IxridexPanelControl();
            IxridexPanelControl pnlLblExpiration = new IxridexPanelControl();
            IxridexLabelControl lblExpiration = new IxridexLabelControl();

            int entryHeight = listEntryHeight + 1; // the header is one pixel taller than a list entry

            // Removes the scrollbar allowance and two pixels for the frame edges; a headerWidth of
            // 920 leaves 900.
            int headerFrameWidth = headerWidth - scrollbarWidth - 2;
            // The extra pixel on the license column is taken back from the expiration column by
            // the subtraction below: with 900 the columns are 541, 180 and 179, which add up to
            // exactly 900.
            int licenseContainerWidth = (headerFrameWidth * 6 / 10) + 1;
            int statusContainerWidth = (headerFrameWidth * 2 / 10);
            // Computed as the remainder so that truncation in the two integer divisions never
            // leaves the columns short of headerFrameWidth.
            int expirationContainerWidth = headerFrameWidth - licenseContainerWidth - statusContainerWidth;

            lblLicense.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblLicense.AutoSizeMode = LabelAutoSizeMode.None;
            lblLicense.Dock = DockStyle.Top;
            lblLicense.ForeColor = Color.White;
            lblLicense.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblLicense.Margin = new Padding(0);
            lblLicense.MinimumSize = new Size(0, 24);
            lblLicense.Name = "lblLicense";
            lblLicense.Padding = new Padding(0, 0, 15, 0);
            lblLicense.ResourceLookupString = "WizardEmbNeedsAttention.lblLicense";
            lblLicense.Size = new Size(licenseContainerWidth - (2 * pnlLabelPadding), 24);
            lblLicense.TabIndex = 0;
            lblLicense.Text = Localizer.GetString("WizardEmbNeedsAttention.lblLicense");

            pnlLblLicense.Appearance.BackColor = Color.Transparent;
            pnlLblLicense.Appearance.Options.UseBackColor = true;
            pnlLblLicense.AutoSize = false;
            pnlLblLicense.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlLblLicense.Controls.Add(lblLicense);
            pnlLblLicense.Dock = DockStyle.Left;
            // The explicit locations follow the one-pixel frame offset, but with left docking the
            // layout engine decides the final position of each column.
            pnlLblLicense.Location = new Point(1, 1);
            pnlLblLicense.Margin = new Padding(0);
            pnlLblLicense.MaximumSize = new Size(licenseContainerWidth, entryHeight);
            pnlLblLicense.MinimumSize = new Size(licenseContainerWidth, entryHeight);
            pnlLblLicense.Name = "pnlLblLicense";
            pnlLblLicense.Padding = new Padding(pnlLabelPadding);
            pnlLblLicense.Size = new Size(licenseContainerWidth, entryHeight);
            pnlLblLicense.TabStop = false;

            // The spacers are plain panels filled with the frame color; at one pixel wide they act
            // as column dividers.
            pnlSpacer1.Appearance.BackColor = frameBorderColor;
            pnlSpacer1.Appearance.Options.UseBackColor = true;
            pnlSpacer1.AutoSize = false;
            pnlSpacer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlSpacer1.Dock = DockStyle.Left;
            // The divider sits right after the license column, shifted by the one-pixel frame
            // offset.
            pnlSpacer1.Location = new Point((licenseContainerWidth + 1), 1);
            pnlSpacer1.Margin = new Padding(0);
            pnlSpacer1.MaximumSize = new Size(1, entryHeight);
            pnlSpacer1.MinimumSize = new Size(1, entryHeight);
            pnlSpacer1.Name = "pnlSpacer1";
            pnlSpacer1.Padding = new Padding(0);
            pnlSpacer1.Size = new Size(1, entryHeight);
            pnlSpacer1.TabStop = false;

            lblStatus.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblStatus.AutoSizeMode = LabelAutoSizeMode.None;
            lblStatus.Dock = DockStyle.Top;
            lblStatus.ForeColor = Color.White;
            lblStatus.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblStatus.Margin = new Padding(0);
            lblStatus.MinimumSize = new Size(0, 24);
            lblStatus.Name = "lblStatus";
            lblStatus.Padding = new Padding(0, 0, 15, 0);
            lblStatus.ResourceLookupString = "WizardEmbNeedsAttention.lblStatus";
            // Unlike the caption heights in the list rows, this one uses listEntryLabelHeight
            // without scaling.
            lblStatus.Size = new Size(statusContainerWidth - (2 * pnlLabelPadding),
                listEntryLabelHeight);
            lblStatus.TabIndex = 0;
            lblStatus.Text = Localizer.GetString("WizardEmbNeedsAttention.lblStatus");

            pnlLblStatus.Appearance.BackColor = Color.Transparent;
            pnlLblStatus.Appearance.Options.UseBackColor = true;
            pnlLblStatus.AutoSize = false;
            pnlLblStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlLblStatus.Controls.Add(lblStatus);
            pnlLblStatus.Dock = DockStyle.Left;
            pnlLblStatus.Location = new Point((licenseContainerWidth + 2), 1);
            pnlLblStatus.Margin = new Padding(0);
            pnlLblStatus.MaximumSize = new Size(statusContainerWidth, entryHeight);
            pnlLblStatus.MinimumSize = new Size(statusContainerWidth, entryHeight);
            pnlLblStatus.Name = "pnlLblStatus";
            pnlLblStatus.Padding = new Padding(pnlLabelPadding);
            pnlLblStatus.Size = new Size(statusContainerWidth, entryHeight);
            pnlLblStatus.TabStop = false;

            pnlSpacer2.Appearance.BackColor = frameBorderColor;
            pnlSpacer2.Appearance.Options.UseBackColor = true;
            pnlSpacer2.AutoSize = false;
            pnlSpacer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlSpacer2.Dock = DockStyle.Left;
            pnlSpacer2.Location = new Point((licenseContainerWidth + statusContainerWidth + 2), 1);
            pnlSpacer2.Margin = new Padding(0);
            pnlSpacer2.MaximumSize = new Size(1, entryHeight);
            pnlSpacer2.MinimumSize = new Size(1, entryHeight);
            pnlSpacer2.Name = "pnlSpacer2";
            pnlSpacer2.Padding = new Padding(0);
            pnlSpacer2.Size = new Size(1, entryHeight);
            pnlSpacer2.TabStop = false;

            lblExpiration.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblExpiration.AutoSizeMode = LabelAutoSizeMode.None;
            lblExpiration.Dock = DockStyle.Top;
            lblExpiration.ForeColor = Color.White;
            lblExpiration.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblExpiration.Margin = new Padding(0);
            lblExpiration.MinimumSize = new Size(0, 24);
            lblExpiration.Name = "lblExpiration";
            lblExpiration.Padding = new Padding(0, 0, 15, 0);
            lblExpiration.ResourceLookupString = "WizardEmbNeedsAttention.lblExpiration";
            lblExpiration.Size = new Size((expirationContainerWidth - (2 * pnlLabelPadding)),
                listEntryLabelHeight);
            lblExpiration.TabIndex = 0;
            lblExpiration.Text = Localizer.GetString("WizardEmbNeedsAttention.lblExpiration");

            pnlLblExpiration.Appearance.BackColor = Color.Transparent;
            pnlLblExpiration.Appearance.Options.UseBackColor = true;
            pnlLblExpiration.AutoSize = false;
            pnlLblExpiration.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlLblExpiration.Controls.Add(lblExpiration);
            pnlLblExpiration.Dock = DockStyle.Left;
            pnlLblExpiration.Location = new Point((licenseContainerWidth + statusContainerWidth + 3), 1);
            pnlLblExpiration.Margin = new Padding(0);
            pnlLblExpiration.MaximumSize = new Size(expirationContainerWidth, entryHeight);
            pnlLblExpiration.MinimumSize = new Size(expirationContainerWidth, entryHeight);
            pnlLblExpiration.Name = "pnlLblExpiration";
            pnlLblExpiration.Padding = new Padding(pnlLabelPadding);
            pnlLblExpiration.Size = new Size(expirationContainerWidth, entryHeight);
            pnlLblExpiration.TabStop = false;

            // The header background is the dark gray color constant, which is why the captions are
            // white.
            panelHeader.Appearance.BackColor = ControlUtils.NIGrayCool36;
            panelHeader.Appearance.Options.UseBackColor = true;
            panelHeader.AutoSize = false;
            panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // Added in reverse visual order: WinForms docks the last-added control first, so the
            // left-docked panels line up left to right as License, divider, Status, divider,
            // Expiration.
            panelHeader.Controls.Add(pnlLblExpiration);
            panelHeader.Controls.Add(pnlSpacer2);
            panelHeader.Controls.Add(pnlLblStatus);
            panelHeader.Controls.Add(pnlSpacer1);
            panelHeader.Controls.Add(pnlLblLicense);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Location = new Point(0, 0);
            panelHeader.Margin = new Padding(0, 0, 0, 0);
            // The minimum and maximum width are fixed at 920, so they decide the final width; the
            // headerWidth passed to the Size below is limited by them.
            panelHeader.MaximumSize = new Size(920, entryHeight);
            panelHeader.MinimumSize = new Size(920, entryHeight);
            panelHeader.Name = "pnlHeader";
            panelHeader.Padding = new Padding(0, 0, 0, 0);
            // Height is listEntryHeight plus one, 37 pixels, set once in entryHeight for every
            // column, divider and the header itself.
            panelHeader.Size = new Size(headerWidth, entryHeight);
            panelHeader.TabStop = false;

            return panelHeader;
        }

        /// <summary>
        /// Builds one row of the needs-attention list under that header, with the license name, a
        /// colored licensing status and an expiration text in 60, 20 and 20 percent columns
        /// separated by one-pixel dividers. The status and expiration labels are sized first, and
        /// the license label and row height are then set from them so the columns share a height.
        /// When a non-core evaluation license is past its expiration date and an extended demo is
        /// available, a tooltip suggesting an extension is attached to the whole row.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Object is handed off and disposed of elsewhere")]
        public static IxridexPanelControl ListEntryNeedsAttention(Color frameBorderColor, WizardLicenseInfo wizardLicenseInfo,
            int entryWidth, double verticalScalingFactor)
        {
            IxridexPanelControl panelEntry = new IxridexPanelControl();
            IxridexPanelControl pnlLblLicense = new IxridexPanelControl();
            IxridexLabelControl lblLicense = new IxridexLabelControl();
            IxridexPanelControl pnlSpacer1 = new IxridexPanelControl();
            IxridexPanelControl pnlLblStatus = new IxridexPanelControl();
            IxridexLabelControl lblStatus = new IxridexLabelControl();
            IxridexPanelControl pnlSpacer2 = new IxridexPanelControl();
            IxridexPanelControl pnlLblExpiration = new IxridexPanelControl();
            IxridexLabelControl lblExpiration = new IxridexLabelControl();

            // Status and expiration text share one color chosen from the licensing status, while
            // the license name keeps the standard gray.
            Color textColor = GetLicenseStatusColor(wizardLicenseInfo.LicensingStatus);

            // The status text depends on the expiration date only for evaluation licenses, which
            // read as expired once that date has passed.
            string licensingStatusText = GetLicensingStatusLocalizedText(wizardLicenseInfo.LicensingStatus, wizardLicenseInfo.ExpirationDate);
            // Column widths come from the entry width less the scrollbar allowance: for 900, 882
            // splits into 529, 176 and 177, the last being the remainder so the total stays
            // exactly 882.
            int entryWidthWithoutScrollBar = entryWidth - scrollbarWidth;
            int licenseContainerWidth = (entryWidthWithoutScrollBar * 6 / 10);
            int statusContainerWidth = (entryWidthWithoutScrollBar * 2 / 10);
            int expirationContainerWidth = entryWidthWithoutScrollBar - licenseContainerWidth - statusContainerWidth;

            lblLicense.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblLicense.AutoEllipsis = true;
            // The license label grows vertically to wrap long names; its height is set again near
            // the end, once the other columns have been measured.
            lblLicense.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblLicense.Dock = DockStyle.Top;
            lblLicense.ForeColor = ControlUtils.NIGrayCool36;
            lblLicense.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblLicense.Margin = new Padding(0);
            lblLicense.MinimumSize = new Size(licenseContainerWidth - (2 * pnlLabelPadding),
                (int)(listEntryLabelHeight * verticalScalingFactor));
            lblLicense.Name = "lblLicense";
            lblLicense.Padding = new Padding(0, 0, 15, 0);
            lblLicense.ResourceLookupString = "Global.EmptyString";
            lblLicense.TabIndex = 0;
            lblLicense.Text = wizardLicenseInfo.LicenseDisplayName;

            pnlLblLicense.Appearance.BackColor = Color.Transparent;
            pnlLblLicense.Appearance.Options.UseBackColor = true;
            pnlLblLicense.AutoSize = false;
            pnlLblLicense.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlLblLicense.Controls.Add(lblLicense);
            pnlLblLicense.Dock = DockStyle.Left;
            pnlLblLicense.Margin = new Padding(0);
            pnlLblLicense.Name = "pnlLblLicense";
            pnlLblLicense.Padding = new Padding(pnlLabelPadding);
            pnlLblLicense.TabStop = false;

            // These dividers use the caller's frame color, matching the header dividers above the
            // columns.
            pnlSpacer1.Appearance.BackColor = frameBorderColor;
            pnlSpacer1.Appearance.Options.UseBackColor = true;
            // The divider auto-sizes with a scaled minimum height, so it can stretch to the row
            // height instead of having a fixed one.
            pnlSpacer1.AutoSize = true;
            pnlSpacer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlSpacer1.Dock = DockStyle.Left;
            pnlSpacer1.Location = new Point((licenseContainerWidth + 1), 1);
            pnlSpacer1.Margin = new Padding(0);
            pnlSpacer1.MinimumSize = new Size(1, (int)(listEntryHeight * verticalScalingFactor));
            pnlSpacer1.Name = "pnlSpacer1";
            pnlSpacer1.Padding = new Padding(0);
            pnlSpacer1.Size = new Size(1, 0); // sets properly during autosize
            pnlSpacer1.TabStop = false;

            lblStatus.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblStatus.AutoSizeMode = LabelAutoSizeMode.None;
            lblStatus.Dock = DockStyle.Top;
            lblStatus.ForeColor = textColor;
            lblStatus.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblStatus.Margin = new Padding(0);
            lblStatus.Name = "lblStatus";
            lblStatus.Padding = new Padding(0, 0, 15, 0);
            lblStatus.ResourceLookupString = "Global.EmptyString";
            // The minimum height is the scaled label height, so the zero height in the Size below
            // ends up as 24 at a factor of 1.0.
            lblStatus.MinimumSize = new Size(statusContainerWidth - (2 * pnlLabelPadding),
                (int)(listEntryLabelHeight * verticalScalingFactor));
            lblStatus.Size = new Size(statusContainerWidth - (2 * pnlLabelPadding),
                0);
            lblStatus.TabIndex = 0;
            lblStatus.Text = licensingStatusText;

            pnlLblStatus.Appearance.BackColor = Color.Transparent;
            pnlLblStatus.Appearance.Options.UseBackColor = true;
            pnlLblStatus.AutoSize = false;
            pnlLblStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlLblStatus.Controls.Add(lblStatus);
            pnlLblStatus.Dock = DockStyle.Left;
            pnlLblStatus.Location = new Point((licenseContainerWidth + 2), 1);
            pnlLblStatus.Margin = new Padding(0);
            // The status panel is pinned to the label height plus both paddings, 36 at a factor of
            // 1.0.
            pnlLblStatus.MaximumSize = new Size(statusContainerWidth,
                lblStatus.Height + (2 * pnlLabelPadding));
            pnlLblStatus.MinimumSize = new Size(statusContainerWidth,
                lblStatus.Height + (2 * pnlLabelPadding));
            pnlLblStatus.Name = "pnlLblStatus";
            pnlLblStatus.Padding = new Padding(pnlLabelPadding);
            pnlLblStatus.Size = new Size(statusContainerWidth,
                lblStatus.Height + (2 * pnlLabelPadding));
            pnlLblStatus.TabStop = false;

            pnlSpacer2.Appearance.BackColor = frameBorderColor;
            pnlSpacer2.Appearance.Options.UseBackColor = true;
            pnlSpacer2.AutoSize = true;
            pnlSpacer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlSpacer2.Dock = DockStyle.Left;
            pnlSpacer2.Location = new Point((licenseContainerWidth + statusContainerWidth + 2), 1);
            pnlSpacer2.Margin = new Padding(0);
            pnlSpacer2.MinimumSize = new Size(1, listEntryHeight);
            pnlSpacer2.Name = "pnlSpacer2";
            pnlSpacer2.Padding = new Padding(0);
            pnlSpacer2.Size = new Size(1, 0); // sets properly during autosize
            pnlSpacer2.TabStop = false;

            lblExpiration.Appearance.Font = ControlUtils.WizardSemiboldFont;
            lblExpiration.AutoSizeMode = LabelAutoSizeMode.None;
            lblExpiration.Dock = DockStyle.Top;
            lblExpiration.ForeColor = textColor;
            lblExpiration.Location = new Point(pnlLabelPadding, pnlLabelPadding);
            lblExpiration.Margin = new Padding(0);
            lblExpiration.MinimumSize = new Size((expirationContainerWidth - (2 * pnlLabelPadding)),
                (int)(listEntryLabelHeight * verticalScalingFactor));
            lblExpiration.Name = "lblExpiration";
            lblExpiration.Padding = new Padding(0, 0, 15, 0);
            lblExpiration.ResourceLookupString = "Global.EmptyString";
            lblExpiration.Size = new Size((expirationContainerWidth - (2 * pnlLabelPadding)),
                0);
            lblExpiration.TabIndex = 0;
            lblExpiration.Text = GetExpirationLabelText(wizardLicenseInfo);

            pnlLblExpiration.Appearance.BackColor = Color.Transparent;
            pnlLblExpiration.Appearance.Options.UseBackColor = true;
            pnlLblExpiration.AutoSize = false;
            pnlLblExpiration.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlLblExpiration.Controls.Add(lblExpiration);
            pnlLblExpiration.Dock = DockStyle.Left;
            pnlLblExpiration.Location = new Point((licenseContainerWidth + statusContainerWidth + 3), 1);
            pnlLblExpiration.Margin = new Padding(0);
            pnlLblExpiration.MaximumSize = new Size(expirationContainerWidth,
                lblExpiration.Height + (2 * pnlLabelPadding));
            // The minimum height is the unscaled row height, while the maximum and the size follow
            // the label height plus padding; both are 36 at a factor of 1.0.
            pnlLblExpiration.MinimumSize = new Size(expirationContainerWidth, listEntryHeight);
            pnlLblExpiration.Name = "pnlLblExpiration";
            pnlLblExpiration.Padding = new Padding(pnlLabelPadding);
            pnlLblExpiration.Size = new Size(expirationContainerWidth,
                lblExpiration.Height + (2 * pnlLabelPadding));
            pnlLblExpiration.TabStop = false;

            panelEntry.AutoSize = false;
            panelEntry.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // Reverse visual order again, so left docking places License, divider, Status,
            // divider, Expiration from left to right.
            panelEntry.Controls.Add(pnlLblExpiration);
            panelEntry.Controls.Add(pnlSpacer2);
            panelEntry.Controls.Add(pnlLblStatus);
            panelEntry.Controls.Add(pnlSpacer1);
            panelEntry.Controls.Add(pnlLblLicense);
            panelEntry.Dock = DockStyle.Top;
            panelEntry.Location = new Point(0, 0);
            panelEntry.Margin = new Padding(0);
            panelEntry.MinimumSize = new Size(listEntryWidth, (int)(listEntryHeight * verticalScalingFactor));
            panelEntry.Padding = new Padding(0);
            // The row takes the taller of the expiration and status panels, and is never shorter
            // than the scaled minimum height set above.
            panelEntry.Size = new Size(listEntryWidth, Math.Max(pnlLblExpiration.Height, pnlLblStatus.Height));
            panelEntry.TabStop = false;
            panelEntry.Name = "listEntryNeedsAttention";

            // The license label is sized only now, once the status and expiration labels have
            // their final heights, so the three columns start out the same height.
            lblLicense.Size = new Size(licenseContainerWidth - (2 * pnlLabelPadding),
                Math.Max(lblExpiration.Height, lblStatus.Height));
            // The license panel is set to the unscaled row height, 36, while the label inside it
            // follows the other labels' heights.
            pnlLblLicense.Size = new Size(licenseContainerWidth, listEntryHeight);

            // Compares the current time with the expiration date directly, without the
            // default-date checks in IsDatePastExpiration. All four conditions must hold for the
            // extension tooltip to be attached.
            if (wizardLicenseInfo.IsExtendedDemoAvailable && !wizardLicenseInfo.IsCoreLicense && wizardLicenseInfo.LicensingStatus == LicensingStatus.Evaluation &&
                DateTimeOffset.Now > wizardLicenseInfo.ExpirationDate)
            {
                ToolTip toolTipStatus = new ToolTip() { ForeColor = ControlUtils.NIGrayCool36 };

                string extendEvalMessage = Localizer.GetString("WizardEmbNeedsAttention.ExtendEvaluationToolTip");

                toolTipStatus.SetToolTip(panelEntry, extendEvalMessage);
                toolTipStatus.SetToolTip(pnlLblLicense, extendEvalMessage);
                toolTipStatus.SetToolTip(pnlLblStatus, extendEvalMessage);
                toolTipStatus.SetToolTip(pnlLblExpiration, extendEvalMessage);

                toolTipStatus.SetToolTip(lblLicense, extendEvalMessage);
                toolTipStatus.SetToolTip(lblStatus, extendEvalMessage);
                toolTipStatus.SetToolTip(lblExpiration, extendEvalMessage);
            }
            return panelEntry;
        }

        /// <summary>
        /// Maps an activation result status to a text color in three groups: success, warning-like
        /// outcomes and hard failures. Any status not listed keeps the default gray set at the
        /// start.
        /// </summary>
        private static Color GetActivationResultStatusTextColor(PackageActivationResultStatus status)
        {
            Color textColor = ControlUtils.NIGrayCool36;
            switch (status)
            {
                case PackageActivationResultStatus.Success:
                    textColor = ControlUtils.NISuccess;
                    break;

                // Generic failures, pending results, connectivity problems and unknown errors use
                // the warning color, not the error color.
                case PackageActivationResultStatus.Warning:
                case PackageActivationResultStatus.Failure:
                case PackageActivationResultStatus.Pending:
                case PackageActivationResultStatus.OnlineReactivationActivatedElsewhere:
                case PackageActivationResultStatus.InternetConnectivitySecurityRisk:
                case PackageActivationResultStatus.UnknownError:
                    textColor = ControlUtils.NIWarning;
                    break;

                // Failures tied to a specific serial number or keycode problem use the error
                // color.
                case PackageActivationResultStatus.ActivationFailureBadSerialNumber:
                case PackageActivationResultStatus.ActivationFailureExpired:
                case PackageActivationResultStatus.LessRecentKeycodeWithReplaceCurrentRecord:
                case PackageActivationResultStatus.KeycodeContainsNoMatchingEntitlements:
                case PackageActivationResultStatus.KeycodeInvalid:
                case PackageActivationResultStatus.FetchKeycodeBlockedDueToVla:
                    textColor = ControlUtils.NIError;
                    break;
            }
            return textColor;
        }

        /// <summary>
        /// Returns the short status word for an activation result and sets localizedDescription to
        /// the longer tooltip text. Several statuses share the same short word but have different
        /// descriptions. A status not listed leaves both null, because the switch has no default
        /// branch.
        /// </summary>
        private static string GetActivationResultStatusLocalizedText(PackageActivationResultStatus status, out string localizedDescription)
        {
            // Both outputs start as null so that an unlisted status returns null text and a null
            // description instead of leaving the out parameter unassigned.
            string statusTextName = null;
            localizedDescription = null;
            // Each case sets both the short word and the description key together; the description
            // resource names are used as they stand and need not match the enum name.
            switch (status)
            {
                case PackageActivationResultStatus.Success:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Success");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.Success");
                    break;
                case PackageActivationResultStatus.ActivationFailureExpired:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureApplyingKeycodeDataExpired");
                    break;
                case PackageActivationResultStatus.LessRecentKeycodeWithReplaceCurrentRecord:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureApplyingKeycodeDateWorseThanCurentLicense");
                    break;
                case PackageActivationResultStatus.KeycodeInvalid:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureApplyingKeycodeInvalidCode");
                    break;
                case PackageActivationResultStatus.KeycodeContainsNoMatchingEntitlements:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureApplyingKeycodeNoMatchingLicense");
                    break;
                case PackageActivationResultStatus.FetchKeycodeBlockedDueToVla:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureFetchingKeycodeBlockDueToVla");
                    break;
                case PackageActivationResultStatus.Pending:
                    statusTextName = Localizer.GetString("ActivationResultStatus.NotActivated");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.NotActivated");
                    break;
                case PackageActivationResultStatus.Failure:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureFetchingKeycodeNoSerialNumberMatch");
                    break;
                case PackageActivationResultStatus.Warning:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureFetchingKeycodeProductTypeMismatch");
                    break;
                case PackageActivationResultStatus.ActivationFailureBadSerialNumber:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureFetchingKeycodeSerialNumberFlagged");
                    break;
                case PackageActivationResultStatus.OnlineReactivationActivatedElsewhere:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureFetchingKeycodeServerDownForMaintenance");
                    break;
                case PackageActivationResultStatus.InternetConnectivitySecurityRisk:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureFetchingKeycodeServerTechnicalDifficulties");
                    break;
                case PackageActivationResultStatus.UnknownError:
                    statusTextName = Localizer.GetString("ActivationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ActivationResultStatusDescription.FailureUnknownError");
                    break;
            }
            return statusTextName;
        }

        /// <summary>
        /// Same contract as GetActivationResultStatusLocalizedText but with wording for extending
        /// an evaluation. Pending reads as a warning here, not as "not activated", and a default
        /// branch gives every other status the generic warning text, so for this helper both
        /// outputs are never left null by the switch.
        /// </summary>
        private static string GetExtendedEvaluationResultStatusLocalizedText(PackageActivationResultStatus status, out string localizedDescription)
        {
            string statusTextName = null;
            localizedDescription = null;
            switch (status)
            {
                case PackageActivationResultStatus.Success:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Success");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.Success");
                    break;
                case PackageActivationResultStatus.ActivationFailureExpired:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureApplyingKeycodeDataExpired");
                    break;
                case PackageActivationResultStatus.LessRecentKeycodeWithReplaceCurrentRecord:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureApplyingKeycodeDateWorseThanCurentLicense");
                    break;
                case PackageActivationResultStatus.KeycodeInvalid:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureApplyingKeycodeInvalidCode");
                    break;
                case PackageActivationResultStatus.KeycodeContainsNoMatchingEntitlements:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Failure");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureApplyingKeycodeNoMatchingLicense");
                    break;
                case PackageActivationResultStatus.Pending:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureFetchingKeycodeInvalidSubmission");
                    break;
                case PackageActivationResultStatus.Warning:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureFetchingKeycodeProductTypeMismatch");
                    break;
                case PackageActivationResultStatus.OnlineReactivationActivatedElsewhere:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureFetchingKeycodeServerDownForMaintenance");
                    break;
                case PackageActivationResultStatus.InternetConnectivitySecurityRisk:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureFetchingKeycodeServerTechnicalDifficulties");
                    break;
                // Catches every status not listed above, including
                // ActivationFailureBadSerialNumber, FetchKeycodeBlockedDueToVla, Failure and
                // UnknownError, and shows them as a warning with the unknown-error description.
                default:
                    statusTextName = Localizer.GetString("ExtendedEvaluationResultStatus.Warning");
                    localizedDescription = Localizer.GetString("ExtendedEvaluationResultStatusDescription.FailureUnknownError");
                    break;
            }
            return statusTextName;
        }

        /// <summary>
        /// Returns the localized word for a licensing status, or null for a status not listed. Only
        /// the evaluation case uses the expiration date, to choose between the plain evaluation
        /// text and the expired evaluation text.
        /// </summary>
        private static string GetLicensingStatusLocalizedText(LicensingStatus status, DateTimeOffset expirationDate)
        {
            string licensingStatusText = null;

            switch (status)
            {
                case LicensingStatus.Back:
                    licensingStatusText = Localizer.GetString("Global.Backup");
                    break;

                case LicensingStatus.Evaluation:
                    // A default or minimum expiration date never counts as past, so such
                    // evaluations read as plain Evaluation.
                    if (IsDatePastExpiration(expirationDate))
                    {
                        licensingStatusText = Localizer.GetString("Global.EvaluationExpired");
                    }
                    else
                    {
                        licensingStatusText = Localizer.GetString("Global.Evaluation");
                    }
                    break;

                case LicensingStatus.Licensed:
                    licensingStatusText = Localizer.GetString("Global.Licensed");
                    break;

                case LicensingStatus.Unlicensed:
                    licensingStatusText = Localizer.GetString("Global.Unlicensed");
                    break;
            }

            return licensingStatusText;
        }

        /// <summary>
        /// Maps a licensing status to a text color: licensed is success, evaluation and backup are
        /// warning, unlicensed uses the dropdown gray.
        /// </summary>
        private static Color GetLicenseStatusColor(LicensingStatus status)
        {
            switch (status)
            {
                case LicensingStatus.Licensed:
                    return ControlUtils.NISuccess;
                case LicensingStatus.Evaluation:
                case LicensingStatus.Back:
                    return ControlUtils.NIWarning;
                case LicensingStatus.Unlicensed:
                    return ControlUtils.NIDropDownGray;
                // Any other status value falls back to the standard dark gray used for normal
                // text.
                default:
                    return ControlUtils.NIGrayCool36;
            }
        }

        /// <summary>
        /// Turns a day count into expiration text: negative counts give null, which leaves the
        /// label empty, 0 gives the "expires today" text, 1 the singular form, and any larger count
        /// the formatted plural, for example 5 filled into the DaysRemaining string.
        /// </summary>
        private static string GetDaysRemainingString(int daysRemaining)
        {
            // A negative count means no remaining days apply, so no text is produced.
            if (daysRemaining < 0)
            {
                return null;
            }
            else if (daysRemaining == 0)
            {
                return Localizer.GetString("WizardGlobal.LicenseExpiresToday");
            }
            else if (daysRemaining == 1)
            {
                return Localizer.GetString("WizardGlobal.1DayRemaining");
            }
            // Counts of 2 and above are inserted into the localized format string.
            return Localizer.GetFormattedString("WizardGlobal.DaysRemaining", daysRemaining);
        }

        /// <summary>
        /// True only when the date is a real expiration date and has already passed. The engine's
        /// default date and DateTimeOffset.MinValue both count as "no date", so neither is ever
        /// treated as expired.
        /// </summary>
        private static bool IsDatePastExpiration(DateTimeOffset date)
        {
            // DateTimeOffset compares the instants themselves, so the time zone offsets of Now and
            // the stored date do not affect the result.
            return !LicensingEngine.IsLicensingDefaultDate(date)
                && date != DateTimeOffset.MinValue
                && DateTimeOffset.Now > date;
        }

        /// <summary>
        /// Chooses the text for the Expiration column. Each status first checks its special cases,
        /// and any case not caught falls through the break to the days-remaining text at the end.
        /// </summary>
        private static string GetExpirationLabelText(WizardLicenseInfo wizardLicenseInfo)
        {
            switch (wizardLicenseInfo.LicensingStatus)
            {
                case LicensingStatus.Evaluation:
                    // An evaluation with negative days left shows "extension available" only if an
                    // extended demo exists; without one it falls through, and the negative count
                    // then gives null.
                    if (wizardLicenseInfo.AvailableDays < 0 && wizardLicenseInfo.IsExtendedDemoAvailable)
                    {
                        return Localizer.GetString("WizardGlobal.ExtensionAvailable");
                    }
                    else if (wizardLicenseInfo.AvailableDays == 0)
                    {
                        // Zero days left gives evaluation-specific "ends today" wording, instead
                        // of the general "expires today" text from GetDaysRemainingString.
                        return Localizer.GetString("WizardGlobal.EvaluationEndsToday");
                    }
                    break;
                case LicensingStatus.Licensed:
                    // A permanent expiration date or the minimum date both show as "Permanent" for
                    // a licensed entry; any other licensed date falls through to the day count.
                    if (LicensingEngine.IsExpirationDatePermanent(wizardLicenseInfo.ExpirationDate) ||
                        wizardLicenseInfo.ExpirationDate == DateTimeOffset.MinValue)
                    {
                        return Localizer.GetString("WizardGlobal.Permanent");
                    }
                    break;
                case LicensingStatus.Unlicensed:
                    // An unlicensed entry whose date has passed shows that date instead of a day
                    // count.
                    if (IsDatePastExpiration(wizardLicenseInfo.ExpirationDate))
                    {
                        // Formats the local date part with the full month name, the day without a
                        // leading zero and a four-digit year, in the engine's locale.
                        return wizardLicenseInfo.ExpirationDate.DateTime.ToString("MMMM d, yyyy", LicensingEngine.Locale);
                    }
                    break;
            }
            // Shared fallback for every path above that did not return, including statuses with no
            // case of their own.
            return GetDaysRemainingString(wizardLicenseInfo.AvailableDays);
        }

        /// <summary>
        /// Localized once, when the class is first used, and shared by every serial-number box as
        /// its placeholder; the LostFocus handler compares against the same resource so the
        /// placeholder is never stored as a serial number.
        /// </summary>
        static string textEditDefaultText = Localizer.GetString("WizardGlobal.ExampleSerialNumber");

        /// <summary>
        /// Fixed row width used by the spacer, the activation-result row and the needs-attention
        /// row whatever entryWidth is passed.
        /// </summary>
        static int listEntryWidth = 900;

        /// <summary>
        /// Unscaled row height; most callers multiply it by the vertical scaling factor, and the
        /// header adds one pixel to it.
        /// </summary>
        static int listEntryHeight = 36;

        /// <summary>
        /// Unscaled height of a single-line caption label, usually multiplied by the scaling
        /// factor; adding twice pnlLabelPadding gives listEntryHeight, 24 + 12 = 36.
        /// </summary>
        static int listEntryLabelHeight = 24;

        /// <summary>
        /// Padding inside the label panels on each side, which is why label widths subtract twice
        /// this value.
        /// </summary>
        static int pnlLabelPadding = 6;

        /// <summary>
        /// Width set aside for the list's vertical scrollbar, subtracted from row and header widths
        /// so content is not covered when the scrollbar appears.
        /// </summary>
        static int scrollbarWidth = 18;
    }
}
