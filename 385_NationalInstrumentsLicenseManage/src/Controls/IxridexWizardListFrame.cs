/*
 * Builds a fixed-size, bordered, scrollable list of license rows for the activation wizard
 * screens. A public fill method chooses the row kind through ListType. The private FillWithEntries
 * then disposes the old rows and builds new row controls through IxridexWizardListComponents. It
 * inserts them with spacers and alternating colors, pads the leftover height with blank rows, and
 * finally adds a vertical scrollbar that is enabled only when the rows overflow. listHeight is
 * shared state: the NeedsAttention constructor shrinks it before InitializeComponent sizes the
 * panels from it, and the other two public fill methods reset it to the control's current Height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Model;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Outer panel with 15 pixel side padding around an inner panel whose 1 pixel padding shows its
    /// back color as a border around scrollableControl, where all rows, spacers, blank rows and the
    /// scrollbar live.
    /// </summary>
    [ToolboxItem(true)]
    internal class IxridexWizardListFrame : IxridexPanelControl
    {
        #region Type Declarations
        /// <summary>
        /// Each value selects one row builder in the private FillWithEntries; any other value
        /// yields no rows and raises an assertion.
        /// </summary>
        public enum ListType
        {
            EnterSerialNumbers,
            ResolveConflicts,
            ActivationResults,
            ExtendedEvaluationResults,
            NeedsAttention
        }
        #endregion

        #region Instance Variables
        private IxridexPanelControl pnlListInner;
        private IxridexScrollableControl scrollableControl;
        private Color borderColor = ControlUtils.BorderGray;
        /// <summary>
        /// Pixel height used by InitializeComponent and AddScrollbar;
        /// FillWithConflictResolutionEntries and the public FillWithEntries replace it with the
        /// control's actual Height.
        /// </summary>
        private int listHeight = 334;
        /// <summary>
        /// Unscaled height of one row, used to size the blank rows that pad the list; it is
        /// multiplied by VerticalScalingFactorForEntries before use.
        /// </summary>
        private int listEntryHeight = 36;
        /// <summary>
        /// Total width on the right for the scrollbar (one pixel less) plus its one pixel border
        /// panel.
        /// </summary>
        private int scrollbarWidth = 18;
        private readonly float defaultDpiY = 96; //This is true for resolution scalling at 100%, but changes for the other scalings we support.
        #endregion

        #region Constructors
        public IxridexWizardListFrame()
        {
            InitializeComponent();
        }

        public IxridexWizardListFrame(ListType listType) //used by needs attention list
        {
            // Must run before InitializeComponent, because the panel sizes are taken from
            // listHeight there: 334 - 2 * (36 + 1) = 260.
            if (listType == ListType.NeedsAttention)
            {
                listHeight -= 2 * (listEntryHeight + 1);
            }

            InitializeComponent();

            if (listType == ListType.NeedsAttention)
            {
                // The header is 920 wide, matching the inner list panel.
                IxridexPanelControl headerControl = IxridexWizardListComponents.NeedsAttentionHeader(BorderColor, 920);
                Controls.Add(headerControl);
                // The list panel is moved to child index 0 so that it docks last and fills the space
                // left beside the header instead of lying under it.
                Controls.SetChildIndex(pnlListInner, 0);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting this recolors the inner panel, i.e. the visible 1 pixel border. Needs-attention
        /// rows receive the Color value current at fill time, so a later change does not reach rows
        /// already built.
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                pnlListInner.BackColor = value;
            }
        }

        /// <summary>
        /// Counts every child of scrollableControl, including spacers, blank rows and the scrollbar
        /// parts, not just entries.
        /// </summary>
        public bool IsEmpty
        {
            get { return scrollableControl.Controls.Count == 0; }
        }

        /// <summary>
        /// Live collection of scrollableControl's children in child-index order, which, because Add
        /// inserts at index 0, is the reverse of insertion order.
        /// </summary>
        public Control.ControlCollection Entries
        {
            get { return scrollableControl.Controls; }
        }

        /// <summary>
        /// Ratio of the screen's vertical DPI to 96, e.g. 144 / 96 = 1.5 at 150% scaling; a
        /// Graphics object is created and disposed on every read, and the builders read it once per
        /// row.
        /// </summary>
        private double VerticalScalingFactorForEntries
        {
            get
            {
                using (Graphics graphics = CreateGraphics())
                {
                    return graphics.DpiY / defaultDpiY;
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Keeps the current listHeight, unlike the other fill methods, so the constructor's
        /// reduced height stays in effect.
        /// </summary>
        public void FillWithNeedsAttentionEntries(IList<WizardLicenseInfo> wizardLicenseInfos)
        {
            FillWithEntries(wizardLicenseInfos, null, ListType.NeedsAttention, false);
        }

        public void FillWithConflictResolutionEntries(IConflictResolutionModel conflictResolutionModel)
        {
            // Setting scrollableControl's height before filling matters because
            // AddBlankControlsIfNeeded and AddScrollbarIfNeeded compare the row heights against
            // it.
            listHeight = Height; //to ensure proper size per screen resolution

            scrollableControl.Height = listHeight; //to resize automatically

            FillWithEntries(null, conflictResolutionModel, ListType.ResolveConflicts, false);
        }

        public void FillWithEntries(IList<WizardLicenseInfo> wizardLicenseInfos, ListType listType, bool invalidateEmptySerialNumbers)
        {
            listHeight = Height; //to ensure proper size per screen resolution

            scrollableControl.Height = listHeight; //to resize automatically

            FillWithEntries(wizardLicenseInfos, null, listType, invalidateEmptySerialNumbers);
        }

        /// <summary>
        /// A non-blank serial is valid when it matches either serial number pattern; a null, empty
        /// or whitespace-only serial is valid only when invalidateEmptySerialNumbers is false.
        /// </summary>
        private static bool IsSerialNumberValid(string serialNumber, bool invalidateEmptySerialNumbers)
        {
            return !string.IsNullOrWhiteSpace(serialNumber)
                ? Constants.SoftwareSerialNumberRegex.IsMatch(serialNumber) ||
                  Constants.TopLevelSerialNumberRegex.IsMatch(serialNumber)
                : !invalidateEmptySerialNumbers;
        }

        /// <summary>
        /// Entry indices start at 1, so the first row is white, the second GalleRen, the third
        /// white, and so on.
        /// </summary>
        private static Color GetBackColorForEntry(int entryIndex)
        {
            return (entryIndex % 2 == 0) ? ControlUtils.GalleRen : Color.White;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Sizes derive from listHeight at call time: the inner panel is 920 x listHeight,
        /// scrollableControl 918 x (listHeight - 2) inside its 1 pixel padding, and the outer panel
        /// 950 wide, which is 920 plus 15 padding on each side.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlListInner = new IxridexPanelControl();
            this.scrollableControl = new IxridexScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlListInner)).BeginInit();
            this.pnlListInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlListInner
            // 
            this.pnlListInner.Appearance.BackColor = this.borderColor;
            this.pnlListInner.Appearance.Options.UseBackColor = true;
            this.pnlListInner.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlListInner.Controls.Add(this.scrollableControl);
            this.pnlListInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListInner.FireScrollEventOnMouseWheel = true;
            this.pnlListInner.Location = new System.Drawing.Point(15, 0);
            this.pnlListInner.Margin = new System.Windows.Forms.Padding(0);
            this.pnlListInner.Name = "pnlListInner";
            this.pnlListInner.Padding = new System.Windows.Forms.Padding(1);
            this.pnlListInner.Size = new System.Drawing.Size(920, listHeight);
            this.pnlListInner.TabIndex = 0;
            this.pnlListInner.TabStop = false;
            // 
            // scrollableControl
            // 
            this.scrollableControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.scrollableControl.Appearance.Options.UseBackColor = true;
            this.scrollableControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.scrollableControl.Location = new System.Drawing.Point(1, 1);
            this.scrollableControl.Margin = new System.Windows.Forms.Padding(0);
            this.scrollableControl.Name = "scrollableControl";
            this.scrollableControl.Size = new System.Drawing.Size(918, listHeight - 2);
            this.scrollableControl.TabIndex = 0;
            this.scrollableControl.TabStop = false;
            // 
            // pnlListOuter
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Controls.Add(this.pnlListInner);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Location = new System.Drawing.Point(0, 75);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "pnlListOuter";
            this.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.Size = new System.Drawing.Size(950, listHeight);
            this.TabIndex = 1;
            this.TabStop = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlListInner)).EndInit();
            this.pnlListInner.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Only the argument that matches listType is read: conflictResolutionModel for
        /// ResolveConflicts, wizardLicenseInfos for the rest.
        /// </summary>
        private void FillWithEntries(IList<WizardLicenseInfo> wizardLicenseInfos, IConflictResolutionModel conflictResolutionModel, ListType listType, bool invalidateEmptySerialNumbers)
        {
            // Disposes every previous child, including the old scrollbar and border panel, so each
            // fill starts from an empty scrollableControl.
            Clear();

            IEnumerable<IxridexPanelControl> controlsToAdd;

            switch (listType)
            {
                case ListType.EnterSerialNumbers:
                    controlsToAdd = GetControlsForEnterSerialNumbers(wizardLicenseInfos, invalidateEmptySerialNumbers);
                    break;
                case ListType.ResolveConflicts:
                    controlsToAdd = GetControlsForConflictResolution(conflictResolutionModel);
                    break;
                case ListType.ActivationResults:
                    controlsToAdd = GetControlsForActivationResults(wizardLicenseInfos);
                    break;
                case ListType.ExtendedEvaluationResults:
                    controlsToAdd = GetControlsForExtendEvaluationResults(wizardLicenseInfos);
                    break;
                case ListType.NeedsAttention:
                    controlsToAdd = GetControlsForNeedsAttention(wizardLicenseInfos);
                    break;
                default:
                    controlsToAdd = Enumerable.Empty<IxridexPanelControl>();
                    Logger.AssertMessage("Invalid list type");
                    break;
            }

            // Order matters: blank rows are sized from the height the real rows leave over, and
            // the scrollbar decision needs the final total height.
            AddControlsWithSpacersToFrame(controlsToAdd);
            AddBlankControlsIfNeeded();
            AddScrollbarIfNeeded();
        }

        private List<IxridexPanelControl> GetControlsForEnterSerialNumbers(IEnumerable<WizardLicenseInfo> wizardLicenseInfos, bool invalidateEmptySerialNumbers)
        {
            // The final argument is true for a serial that fails IsSerialNumberValid, the same
            // flag GetControlsForActivationResults sets for malformed or incorrect serials.
            return wizardLicenseInfos.Select(wizardLicenseInfo => IxridexWizardListComponents.ListEntrySerialNumber(wizardLicenseInfo.PackageActivationRequest, wizardLicenseInfo.LicenseDisplayName, wizardLicenseInfo.PackageActivationRequest.SerialNumber, scrollableControl.Width, VerticalScalingFactorForEntries, !IsSerialNumberValid(wizardLicenseInfo.PackageActivationRequest.SerialNumber, invalidateEmptySerialNumbers))).ToList();
        }

        private List<IxridexPanelControl> GetControlsForActivationResults(IEnumerable<WizardLicenseInfo> wizardLicenseInfos)
        {
            List<IxridexPanelControl> controls = new List<IxridexPanelControl>();

            // Licenses with no result status are left out of the list.
            foreach (var wizardLicenseInfo in wizardLicenseInfos.Where(wizardLicenseInfo => wizardLicenseInfo.PackageActivationResultStatus != null))
            {
                var packageActivationResultStatus = wizardLicenseInfo.PackageActivationResultStatus.Value;

                // A malformed or incorrect serial gets an editable serial number row instead of a
                // plain result row.
                if (packageActivationResultStatus == Activation.PackageActivationResultStatus.SerialNumberMalformed || packageActivationResultStatus == Activation.PackageActivationResultStatus.IncorrectSerialNumber)
                {
                    controls.Add(IxridexWizardListComponents.ListEntrySerialNumber(wizardLicenseInfo.PackageActivationRequest, wizardLicenseInfo.LicenseDisplayName, wizardLicenseInfo.PackageActivationRequest.SerialNumber, scrollableControl.Width, VerticalScalingFactorForEntries, true));
                }
                else
                {
                    controls.Add(IxridexWizardListComponents.ListEntryActivationResult(wizardLicenseInfo.LicenseDisplayName, packageActivationResultStatus, false, scrollableControl.Width, VerticalScalingFactorForEntries));
                }
            }

            return controls;
        }

        private List<IxridexPanelControl> GetControlsForConflictResolution(IConflictResolutionModel conflictResolutionModel)
        {
            // Only licenses whose activation request is a key in Conflicts get a row, in the order
            // of WizardLicenseInfos.
            return conflictResolutionModel.WizardLicenseInfos.Where(wizardLicenseInfo => conflictResolutionModel.Conflicts.ContainsKey(wizardLicenseInfo.PackageActivationRequest)).Select(wizardLicenseInfo => IxridexWizardListComponents.ListEntryConflictResolution(conflictResolutionModel, wizardLicenseInfo, scrollableControl.Width, VerticalScalingFactorForEntries)).ToList();
        }

        private List<IxridexPanelControl> GetControlsForExtendEvaluationResults(IEnumerable<WizardLicenseInfo> wizardLicenseInfos)
        {
            // Same as the non-serial branch of GetControlsForActivationResults, except the third
            // argument is true.
            return wizardLicenseInfos.Where(wizardLicenseInfo => wizardLicenseInfo.PackageActivationResultStatus != null).Select(wizardLicenseInfo => IxridexWizardListComponents.ListEntryActivationResult(wizardLicenseInfo.LicenseDisplayName, wizardLicenseInfo.PackageActivationResultStatus.Value, true, scrollableControl.Width, VerticalScalingFactorForEntries)).ToList();
        }

        private List<IxridexPanelControl> GetControlsForNeedsAttention(IEnumerable<WizardLicenseInfo> wizardLicenseInfos)
        {
            return wizardLicenseInfos.Select(wizardLicenseInfo => IxridexWizardListComponents.ListEntryNeedsAttention(BorderColor, wizardLicenseInfo, scrollableControl.Width, VerticalScalingFactorForEntries)).ToList();
        }

        private void AddControlsWithSpacersToFrame(IEnumerable<IxridexPanelControl> controls)
        {
            //add controls
            int entryIndex = GetNextEntryIndex();
            foreach (var control in controls)
            {
                // A spacer goes before every entry except the very first child, so n entries yield
                // n - 1 spacers.
                if (scrollableControl.Controls.Count != 0)
                {
                    //add spacer
                    var spacerControl = IxridexWizardListComponents.ListEntrySpacer();
                    Add(spacerControl);
                }

                // The entry index sets both the tab order and the alternating color.
                control.TabIndex = entryIndex;
                control.BackColor = GetBackColorForEntry(entryIndex);

                Add(control);
                entryIndex++;
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Object is handed off and disposed of elsewhere")]
        private void AddBlankControlsIfNeeded()
        {
            int entryIndex = GetNextEntryIndex();

            int entriesHeight = GetEntriesHeight();
            // Each pass adds a spacer and then, if height remains, a blank row capped at one
            // scaled row height. E.g. at scale 1 with 20 pixels left after the spacer, the blank
            // row is 20 high and the loop ends.
            while (scrollableControl.Height > entriesHeight)
            {
                //add spacer
                var spacerControl = IxridexWizardListComponents.ListEntrySpacer();
                Add(spacerControl);
                entriesHeight += spacerControl.Size.Height;

                //add blank
                var heightDifference = scrollableControl.Height - entriesHeight;
                if (heightDifference > 0)
                {
                    // The cap is listEntryHeight scaled by DPI, e.g. 36 * 1.5 = 54 pixels at 144
                    // DPI.
                    var blankEntryHeight = heightDifference > (int)(listEntryHeight * VerticalScalingFactorForEntries) ? (int)(listEntryHeight * VerticalScalingFactorForEntries) : heightDifference;
                    IxridexPanelControl blankEntryControl = new IxridexPanelControl();
                    IxridexWizardListComponents.ListEntryBlank(blankEntryControl, scrollableControl.Width, blankEntryHeight);
                    blankEntryControl.BackColor = GetBackColorForEntry(entryIndex);

                    Add(blankEntryControl);
                    entriesHeight += blankEntryControl.Size.Height;
                }

                // Incremented even when no blank row was added, which happens only on the pass
                // that ends the loop.
                entryIndex++;
            }
        }

        private void AddScrollbarIfNeeded()
        {
            // With blank rows filling the gap, the total can exceed the height only when the real
            // rows or the last spacer overshoot it.
            int entriesHeight = GetEntriesHeight(); //must be calculated after AddBlankControlsIfNeeded is run
            var scrollBarEnabled = (entriesHeight > scrollableControl.Height);
            AddScrollbar(scrollBarEnabled);
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Prefer method")]
        private int GetEntriesHeight()
        {
            // Sums only IxridexPanelControl children, so the DevExpress scrollbar never counts
            // toward the height.
            return (scrollableControl.Controls.OfType<IxridexPanelControl>().Sum(control => control.Size.Height));
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Prefer method")]
        private int GetNextEntryIndex()
        {
            // After n entries and n - 1 spacers the count is 2n - 1, and (2n - 1) / 2 + 2 = n + 1.
            // E.g. 3 entries and 2 spacers give 5 / 2 + 2 = 4.
            return scrollableControl.Controls.Count == 0 ? 1 : scrollableControl.Controls.Count / 2 + 2;
        }

        private void Add(Control control)
        {
            scrollableControl.Controls.Add(control); //is painted in reverse
            // Moving each new control to index 0 is what makes the collection hold children newest
            // first.
            scrollableControl.Controls.SetChildIndex(control, 0);
        }

        private void Clear()
        {
            // Copied to a list first, because the collection is emptied before the controls are
            // disposed.
            var oldControls = scrollableControl.Controls.Cast<Control>().ToList();
            scrollableControl.Controls.Clear();
            foreach (var oldControl in oldControls)
            {
                oldControl.Dispose();
            }
        }

        /// <summary>
        /// Both the scrollbar and the border panel are added even when scrolling is off, so the
        /// rows always have the same width beside them; the scrollbar is then only disabled.
        /// </summary>
        private void AddScrollbar(bool scrollBarEnabled)
        {
            DevExpress.XtraEditors.VScrollBar vScrollBar = new DevExpress.XtraEditors.VScrollBar();
            vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            vScrollBar.Location = new System.Drawing.Point(672, 0);
            vScrollBar.MaximumSize = new System.Drawing.Size(scrollbarWidth - 1, scrollableControl.Height);
            vScrollBar.MinimumSize = new System.Drawing.Size(scrollbarWidth - 1, scrollableControl.Height);
            vScrollBar.Name = "vScrollBar";
            vScrollBar.Size = new System.Drawing.Size(scrollbarWidth - 1, listHeight);
            vScrollBar.TabStop = false;
            vScrollBar.Enabled = scrollBarEnabled;

            IxridexPanelControl pnlListScrollbarLeftBorder = new IxridexPanelControl();
            pnlListScrollbarLeftBorder.Appearance.BackColor = Color.Transparent;
            pnlListScrollbarLeftBorder.Appearance.Options.UseBackColor = true;
            pnlListScrollbarLeftBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlListScrollbarLeftBorder.Dock = System.Windows.Forms.DockStyle.Right;
            pnlListScrollbarLeftBorder.Location = new System.Drawing.Point(901, 0);
            pnlListScrollbarLeftBorder.MaximumSize = new System.Drawing.Size(1, listHeight);
            pnlListScrollbarLeftBorder.MinimumSize = new System.Drawing.Size(1, listHeight);
            pnlListScrollbarLeftBorder.Name = "pnlListScrollbarLeftBorder";
            pnlListScrollbarLeftBorder.Size = new System.Drawing.Size(1, listHeight);
            pnlListScrollbarLeftBorder.TabStop = false;

            // The two branches add the same two right-docked controls in opposite order, which
            // swaps their docking order on the right edge.
            if (scrollBarEnabled)
            {
                scrollableControl.Controls.Add(vScrollBar);
                scrollableControl.Controls.Add(pnlListScrollbarLeftBorder);
            }
            else
            {
                scrollableControl.Controls.Add(pnlListScrollbarLeftBorder);
                scrollableControl.Controls.Add(vScrollBar);
            }
        }
        #endregion
    }
}
