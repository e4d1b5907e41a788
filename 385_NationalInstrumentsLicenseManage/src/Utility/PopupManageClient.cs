/*
 * Shows a dialog where the current user and computer edit their custom field values and pick
 * server groups to request membership of, then sends those requests through IServer. On load, the
 * server's user and computer fields are cloned into userInfo and computerInfo. Each server group
 * is wrapped in a DisplayGroup whose InternalMembershipStatus holds the local choice, and these
 * three lists become the grids' data sources. Clicks on the group grid toggle a group between
 * NotMember and RequestMembership, and two unbound columns render that state. The send button
 * posts pending edits and checks mandatory fields, then SendRequestsToServer compares the edited
 * fields with the server's and sends one request per group type.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SystemInformation = NationalInstruments.LicenseManagement.Engine.SystemInformation;

namespace NationalInstruments.LicenseManagement.UI.Utility
{
   /// <summary>
   /// The popup option manage which either adds or removes the client from the server group
   /// </summary>
   internal class PopupManageClient : IxridexSimpleForm
   {
      /// <summary>
      /// The possible group membership status for a user or computer
      /// </summary>
      public enum InternalGroupMembershipStatus
      {
         /// <summary>
         /// Not a member
         /// </summary>
         NotMember,

         /// <summary>
         /// Member of the group
         /// </summary>
         Member,

         /// <summary>
         /// Request for group membership was sent but the approval was not received from the server
         /// </summary>
         Pending,

         /// <summary>
         /// Group selected to send request for membership
         /// </summary>
         RequestMembership
      }

      /// <summary>
      /// Forwards every IGroup member to the wrapped group, read on each get, and adds a settable
      /// local status that the dialog changes without touching the server's group. Browsable(false)
      /// keeps a property out of the columns the grid builds from the data source, so GroupName and
      /// Description are the bound columns Load looks up by name.
      /// </summary>
      private class DisplayGroup : IGroup
      {
         private IGroup group;
         public DisplayGroup(IGroup group)
         {
            this.group = group;
            // The local status is seeded once here from the wrapped group, so later changes to the
            // server group's status do not reach it.
            InternalMembershipStatus = GroupStatusToInterGroupStatusConverter(MembershipStatus);
         }

         [System.ComponentModel.Browsable(false)]
         public InternalGroupMembershipStatus InternalMembershipStatus
         {
            get;
            set;
         }

         [System.ComponentModel.Browsable(false)]
         public string GroupId
         {
            get { return group.GroupId; }
         }

         public string GroupName
         {
            get { return group.GroupName; }
         }

         public string Description
         {
             get { return group.Description; }
         }

         [System.ComponentModel.Browsable(false)]
         public GroupType GroupType
         {
            get { return group.GroupType; }
         }

         [System.ComponentModel.Browsable(false)]
         public GroupMembershipStatus MembershipStatus
         {
            get { return group.MembershipStatus; }
         }

         /// <summary>
         /// Unmatched values fall to NotMember. RequestMembership is never produced here; only a
         /// click in the group grid sets it.
         /// </summary>
         private static InternalGroupMembershipStatus GroupStatusToInterGroupStatusConverter(GroupMembershipStatus groupMembershipStatus)
         {
            switch (groupMembershipStatus)
            {
               case GroupMembershipStatus.Member:
                  return InternalGroupMembershipStatus.Member;

               case GroupMembershipStatus.Pending:
                  return InternalGroupMembershipStatus.Pending;

               case GroupMembershipStatus.NotMember:
                  return InternalGroupMembershipStatus.NotMember;

               default:
                  return InternalGroupMembershipStatus.NotMember;
            }
         }
      }

      /// <summary>
      /// -1 means "not computed". The getters below treat any value of zero or less as not computed
      /// and recalculate on every read until a positive height results.
      /// </summary>
      private int viewUserLastRowHeight = -1;
      private int viewComputerLastRowHeight = -1;
      private IServer server;
      /// <summary>
      /// Clones edited in place by the grids. server.UserInfo and server.ComputerInfo stay
      /// untouched and serve as the baseline that HasInfoChanged compares against.
      /// </summary>
      private IList<ICustomField> userInfo;
      private IList<ICustomField> computerInfo;
      /// <summary>
      /// Indexed by the grid's list-source row index, so its order must stay the order it has as
      /// gridGroups' data source.
      /// </summary>
      private IList<DisplayGroup> groupInfo;

      private System.ComponentModel.IContainer components = null;
      private IxridexLabelControl lblTitle;
      private IxridexPanelControl pnlButtons;
      private IxridexPanelControl pnlSpaceBuffer1;
      private IxridexLayoutControl layoutManageClient;
      private IxridexLayoutControl.IxridexLayoutControlGroup layoutControl_Root;
      private IxridexLabelControl lblUserName;
      private IxridexGridControl gridUser;
      private IxridexGridView viewUser;
      private IxridexGridControl gridComputer;
      private IxridexGridView viewComputer;
      private IxridexGridControl gridGroups;
      private IxridexGridView viewGroups;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_gridGroup;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_gridComputer;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_gridUser;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_lblUserName;
      private DevExpress.XtraLayout.EmptySpaceItem layoutControl_spaceHorizontal;
      private DevExpress.XtraLayout.EmptySpaceItem layoutControl_spaceVertical;
      private IxridexLabelControl lblComputerName;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_lblComputerName;
      private IxridexLabelControl lblGroups;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_lblGroups;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
      private IxridexSimpleButtonUltraFlat btnSendRequest;
      private IxridexSimpleButtonUltraFlat btnCancel;
      private IxridexCheckEdit checkEditCopyToUser;
      private IxridexCheckEdit checkEditCopyToComputer;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_checkEditCopyToComputer;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_checkEditCopyToUser;
      private IxridexPanelControl pnlSpaceBuffer2;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_pnlSpaceBuffer2;
      private IxridexPanelControl pnlSpaceBuffer3;
      private IxridexLayoutControl.IxridexLayoutControlItem layoutControl_pnlSpaceBuffer3;

      /// <summary>
      /// Public constructor which initializes the popup under manage client with server interface
      /// The membership of the computer or user associated to the server will be manipulated by this popup
      /// </summary>
      /// <param name="server">Server which allows the computer to send group request or remove user or computer from the group</param>
      public PopupManageClient(IServer server)
      {
         // Stored before InitializeComponent, but first read in the Load handler.
         this.server = server;
         InitializeComponent();
      }

      private int ViewUserLastRowHeight
      {
         // For example, if the last calculation gave -3, every read of this property runs the
         // calculation again.
         get { return viewUserLastRowHeight <= 0 ? CalculateViewUserLastRowHeight() : viewUserLastRowHeight; }
      }

      private int ViewComputerLastRowHeight
      {
         get { return viewComputerLastRowHeight <= 0 ? CalculateViewComputerLastRowHeight() : viewComputerLastRowHeight; }
      }

      /// <summary>
      /// Returns true as soon as a field in the actual list has a counterpart with the same Id in
      /// the new list whose Value differs by !=. Fields present in only one list are ignored, and
      /// an empty actual list gives false. Example: actual {A:"x", B:"y"} against new {A:"x",
      /// B:"z"} gives true at B; against new {A:"x"} it gives false.
      /// </summary>
      private static bool HasInfoChanged(IEnumerable<ICustomField> actualClientInfo, IEnumerable<ICustomField> newClientInfo)
      {
         foreach (ICustomField actualFieldInfo in actualClientInfo)
         {
            ICustomField newFieldInfo = newClientInfo.FirstOrDefault(info => info.Id == actualFieldInfo.Id);
            if (newFieldInfo != null)
            {
               if (newFieldInfo.Value != actualFieldInfo.Value)
               {
                  return true;
               }
            }
         }
         return false;
      }

      /// <summary>
      /// Runs after InitializeComponent. The bound columns exist only once DataSource is set, so
      /// the name lookups on Columns must stay after those assignments.
      /// </summary>
      private void PopupManageClient_Load(object sender, EventArgs e)
      {
         /* center the title */
         lblTitle.Location = new Point((this.ClientSize.Width - lblTitle.Width) / 2, lblTitle.Location.Y);

         /* fill out the name of the client and computer */
         lblUserName.Text = Localizer.GetFormattedString("PopupManageClient.UserLabel", SystemInformation.Username);
         lblComputerName.Text = Localizer.GetFormattedString("PopupManageClient.ComputerLabel", SystemInformation.ComputerName);

         // Retrieve a copy of the server client info so that we can refresh the window or go back to the info on the server if the user canceled
         userInfo = server.UserInfo.Select(info => info.Clone() as ICustomField).ToList();
         computerInfo = server.ComputerInfo.Select(info => info.Clone() as ICustomField).ToList();

         /* fill out groups information in the grid */
         groupInfo = server.Groups.Select(group => new DisplayGroup(group)).ToList();

         // Set the grids data source
         gridUser.DataSource = userInfo;
         gridComputer.DataSource = computerInfo;
         gridGroups.DataSource = groupInfo;

         // Make fields of "display name" column to be read only
         viewUser.Columns["DisplayName"].OptionsColumn.AllowEdit = false;
         viewComputer.Columns["DisplayName"].OptionsColumn.AllowEdit = false;

         viewUser.Columns["DisplayName"].AppearanceCell.BackColor = ControlUtils.NIWhite;
         viewComputer.Columns["DisplayName"].AppearanceCell.BackColor = ControlUtils.NIWhite;
         viewGroups.Appearance.HeaderPanel.BackColor = ControlUtils.NIWhite;

         // Add the unbound columns of the group table
         GridColumn checkBoxColumn = viewGroups.Columns.AddField("CheckBoxGroupStatus");
         checkBoxColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
         checkBoxColumn.VisibleIndex = 0;
         GridColumn membershipStatusColumn = viewGroups.Columns.AddField("GroupMembershipStatus");
         membershipStatusColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
         membershipStatusColumn.VisibleIndex = 1;
         viewGroups.CustomUnboundColumnData += ViewGroups_CustomUnboundColumnData;

         viewGroups.Columns["CheckBoxGroupStatus"].Caption = " ";
         viewGroups.Columns["GroupMembershipStatus"].Caption = Localizer.GetString("PopupManageClient.MembershipStatus");
         viewGroups.Columns["GroupName"].Caption = Localizer.GetString("PopupManageClient.GroupName");
         viewGroups.Columns["Description"].Caption = Localizer.GetString("PopupManageClient.GroupDescription");

         // Make the first column of the group table 32px wide
         viewGroups.Columns["CheckBoxGroupStatus"].MinWidth = 32;
         viewGroups.Columns["CheckBoxGroupStatus"].MaxWidth = 32;

         // Make the membership status column 130px wide
         viewGroups.Columns["GroupMembershipStatus"].MaxWidth = 130;

         // Prevent rows from being selected on this form
         viewGroups.ClearSelection();
      }

      /// <summary>
      /// Fill out the group box unbound columns with appropriate data
      /// </summary>
      private void ViewGroups_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
      {
         // Any column other than GroupMembershipStatus is treated as the check box column. The
         // only unbound columns this view gets are the two added in Load.
         if (e.Column.FieldName == "GroupMembershipStatus")
         {
            // ListSourceRowIndex indexes groupInfo directly, which holds because groupInfo is the
            // grid's data source.
            switch (groupInfo[e.ListSourceRowIndex].InternalMembershipStatus)
            {
               case InternalGroupMembershipStatus.Member:
                  e.Value = Localizer.GetString("InternalGroupMembershipStatus.Member");
                  break;

               case InternalGroupMembershipStatus.Pending:
                  e.Value = Localizer.GetString("InternalGroupMembershipStatus.Pending");
                  break;

               case InternalGroupMembershipStatus.RequestMembership:
                  e.Value = Localizer.GetString("InternalGroupMembershipStatus.RequestMembership");
                  break;

               case InternalGroupMembershipStatus.NotMember:
               default:
                  e.Value = Localizer.GetString("InternalGroupMembershipStatus.NotMember");
                  break;
            }
         }
         else
         {
            // The box is ticked for Member and RequestMembership, and unticked for Pending and
            // NotMember. For example, a click that moves a NotMember row to RequestMembership
            // shows it ticked after the refresh.
            e.Value = groupInfo[e.ListSourceRowIndex].InternalMembershipStatus == InternalGroupMembershipStatus.Member
                      || groupInfo[e.ListSourceRowIndex].InternalMembershipStatus == InternalGroupMembershipStatus.RequestMembership;
         }
      }

      /// <summary>
      /// Validates that the user has no fields that are empty (excluding optional fields) and sends the request to server if all mandatory
      /// fields are filled
      /// </summary>
      private void BtnSendRequest_Click(object sender, EventArgs e)
      {
         // commit changes from the editor to the grid  or else the information might not be sent to the server
         viewComputer.PostEditor();
         viewUser.PostEditor();
         // When copy to user is ticked, user fields are skipped because computerInfo is sent in
         // their place; the reverse holds for copy to computer. A field fails if it is not
         // optional and its value is null, empty or whitespace. Example: with copy to computer
         // ticked and a blank mandatory computer field, sending still proceeds if every mandatory
         // user field is filled.
         if ((checkEditCopyToUser.Checked == false && userInfo.Any(item => item.IsOptional == false && string.IsNullOrWhiteSpace(item.Value)))
             || (checkEditCopyToComputer.Checked == false && computerInfo.Any(item => item.IsOptional == false && string.IsNullOrWhiteSpace(item.Value))))
         {
            PopupManager.PopupInformation(this, "Global.ErrorMessageCaption", "PopupManageClient.MissingMandatoryFieldsError");
         }
         else
         {
            this.SendRequestsToServer();
         }
      }

      /// <summary>
      /// The two queries are lazy. Each is enumerated by Count() and again inside
      /// SendRequestToServer, so both see groupInfo as it is at send time.
      /// </summary>
      private void SendRequestsToServer() 
      {
         // Get all the group ids where the request button was selected, seperated by device filter
         IEnumerable<string> groupsIdRequestsUser = from DisplayGroup @group in groupInfo where @group.InternalMembershipStatus == InternalGroupMembershipStatus.RequestMembership && @group.GroupType == GroupType.User select @group.GroupId;
         IEnumerable<string> groupsIdRequestsComputer = from DisplayGroup @group in groupInfo where @group.InternalMembershipStatus == InternalGroupMembershipStatus.RequestMembership && @group.GroupType == GroupType.Computer select @group.GroupId;

         // A type needs a request if groups of that type were picked or the fields to be sent
         // differ from the server's. Example: no groups picked but one user field edited sends
         // only the user request, with an empty group list.
         bool requestGroupIdRequestsUserExists = (groupsIdRequestsUser.Count() != 0 || HasInfoChanged(server.UserInfo, checkEditCopyToUser.Checked ? computerInfo : userInfo));
         bool requestGroupIdRequestsComputerExists = (groupsIdRequestsComputer.Count() != 0 || HasInfoChanged(server.ComputerInfo, checkEditCopyToComputer.Checked ? userInfo : computerInfo));

         // If nothing needs to change and no requests are to be made, just close the form
         if (!requestGroupIdRequestsUserExists && !requestGroupIdRequestsComputerExists)
         {
            Close();
            return;
         }

         // Both success flags start false. The check below pairs each flag with its Exists flag,
         // so a type that was not sent never counts as failed.
         bool requestGroupIdRequestsUserSuccess = false;
         bool requestGroupIdRequestsComputerSuccess = false;
         if (requestGroupIdRequestsUserExists)
         {
            requestGroupIdRequestsUserSuccess = server.SendRequestToServer(groupsIdRequestsUser, checkEditCopyToUser.Checked ? computerInfo : userInfo, GroupType.User);
         }
         if (requestGroupIdRequestsComputerExists)
         {
            requestGroupIdRequestsComputerSuccess = server.SendRequestToServer(groupsIdRequestsComputer, checkEditCopyToComputer.Checked ? userInfo : computerInfo, GroupType.Computer);
         }
         // If any request that was sent fails, an error is shown and the dialog stays open without
         // the success message.
         if ((requestGroupIdRequestsUserExists && !requestGroupIdRequestsUserSuccess) || (requestGroupIdRequestsComputerExists && !requestGroupIdRequestsComputerSuccess))
         {
            PopupManager.PopupInformation(this, "Global.ErrorMessageCaption", "PopupManageClient.SendRequest.ErrorMessage");
            return;
         }
         PopupManager.PopupInformation(this, "PopupManageClient.lblTitle", "PopupManageClient.SendRequest.SuccessMessage");
         Close();
      }

      private void ViewUser_CalcRowHeight(object sender, RowHeightEventArgs e)
      {
         // Only the last row gets the computed height; other rows keep the default. The > 0 guard
         // leaves the default height when the result is zero or negative.
         if (e.RowHandle == viewUser.RowCount - 1 && ViewUserLastRowHeight > 0)
         {
            e.RowHeight = ViewUserLastRowHeight;
         }
      }

      private void ViewComputer_CalcRowHeight(object sender, RowHeightEventArgs e)
      {
         if (e.RowHandle == viewComputer.RowCount - 1 && ViewComputerLastRowHeight > 0)
         {
            e.RowHeight = ViewComputerLastRowHeight;
         }
      }

      private void GridUser_SizeChanged(object sender, EventArgs e)
      {
         // Recomputing on resize replaces the cached height, which the last-row getter would
         // otherwise keep using.
         CalculateViewUserLastRowHeight();
      }

      private void GridComputer_SizeChanged(object sender, EventArgs e)
      {
         CalculateViewComputerLastRowHeight();
      }

      /// <summary>
      /// height = MaxRowsHeight - (top of last data row - top of first row) - 5. Example:
      /// MaxRowsHeight 200, first row top 0, last row top 120 gives 75. If any step throws, the
      /// fallback is MaxRowsHeight - ResultRowsHeight - 1, so 200 - 160 - 1 = 39. Without view
      /// info, the cached value is returned unchanged.
      /// </summary>
      private int CalculateViewUserLastRowHeight()
      {
         GridViewInfo viewInfo = viewUser.GetViewInfo() as GridViewInfo;
         if (viewInfo != null && viewInfo.RowsLoadInfo != null)
         {
            try
            {
               viewUserLastRowHeight = -5 + viewInfo.RowsLoadInfo.MaxRowsHeight - viewInfo.GetGridRowInfo(viewUser.DataRowCount - 1).Bounds.Top +
                                viewInfo.GetGridRowInfo(0).Bounds.Top;
            }
            catch (Exception)
            {
               viewUserLastRowHeight = viewInfo.RowsLoadInfo.MaxRowsHeight - viewInfo.RowsLoadInfo.ResultRowsHeight - 1;
            }
         }
         return viewUserLastRowHeight;
      }

      /// <summary>
      /// Same calculation as for the user grid, applied to viewComputer and stored in
      /// viewComputerLastRowHeight.
      /// </summary>
      private int CalculateViewComputerLastRowHeight()
      {
         GridViewInfo viewInfo = viewComputer.GetViewInfo() as GridViewInfo;
         if (viewInfo != null && viewInfo.RowsLoadInfo != null)
         {
            try
            {
               viewComputerLastRowHeight = -5 + viewInfo.RowsLoadInfo.MaxRowsHeight - viewInfo.GetGridRowInfo(viewComputer.DataRowCount - 1).Bounds.Top +
                                viewInfo.GetGridRowInfo(0).Bounds.Top;
            }
            catch (Exception)
            {
               viewComputerLastRowHeight = viewInfo.RowsLoadInfo.MaxRowsHeight - viewInfo.RowsLoadInfo.ResultRowsHeight - 1;
            }
         }
         return viewComputerLastRowHeight;
      }

      /// <summary>
      /// Function which handles the mouse down event located in the Group View. Depending on the state of the group when clicked, this function will change it's state.
      /// </summary>
      /// <param name="sender">C# object mouse was clicked on, a GridView</param>
      /// <param name="e">Information about the mouse</param>
      private void ViewGroups_MouseDown(object sender, MouseEventArgs e)
      {
         GridView view = sender as GridView;
         GridHitInfo info = view.CalcHitInfo(new Point(e.X, e.Y));
         // Clicks outside a row, such as on the header or on empty space, are left to the grid's
         // default handling.
         if (info != null && info.InRow)
         {
            // Load clears the selection, and only this handler selects rows, so a selected row is
            // one set to RequestMembership. Clicking it again reverts it to NotMember.
            if (view.IsRowSelected(info.RowHandle))
            {
               view.UnselectRow(info.RowHandle);
               groupInfo[view.GetDataSourceRowIndex(info.RowHandle)].InternalMembershipStatus = InternalGroupMembershipStatus.NotMember;
               gridGroups.RefreshDataSource();
            }
            else
            {
               // Rows whose status is Member or Pending do not match the name NotMember below, so
               // clicks leave them unchanged.
               object val = view.GetRowCellValue(info.RowHandle, "InternalMembershipStatus");
               String tablevalue = null;
               if (val != null)
               {
                  tablevalue = val.ToString();
               }
               if (tablevalue != null)
               {
                  if (tablevalue == GroupMembershipStatus.NotMember.ToString())
                  {
                     view.SelectRow(info.RowHandle);
                     groupInfo[view.GetDataSourceRowIndex(info.RowHandle)].InternalMembershipStatus = InternalGroupMembershipStatus.RequestMembership;
                     // RefreshDataSource makes the grid ask for unbound values again, so the check
                     // box and status text show the new state.
                     gridGroups.RefreshDataSource();
                  }
               }
            }
            // Marking the event handled stops the grid's own mouse processing from changing the
            // selection the toggle just set.
            DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
         }
      }

      /// <summary>
      /// Callback function for when the Copy to computer checkbox is checked. Enables or disables other item on the screen accordingly
      /// </summary>
      private void CheckEditCopyToComputer_CheckedChanged(object sender, EventArgs e)
      {
         // Ticking makes the computer grid read-only, greys its text and disables the other box,
         // so the two boxes cannot both be ticked. Color.Empty restores the default text colour.
         if (checkEditCopyToComputer.Checked)
         {
            viewComputer.OptionsBehavior.Editable = false;
            checkEditCopyToUser.Enabled = false;
            viewComputer.Columns["DisplayName"].AppearanceCell.ForeColor = ControlUtils.BorderGray;
            viewComputer.Columns["Value"].AppearanceCell.ForeColor = ControlUtils.BorderGray;
         }
         else
         {
            viewComputer.OptionsBehavior.Editable = true;
            checkEditCopyToUser.Enabled = true;
            viewComputer.Columns["DisplayName"].AppearanceCell.ForeColor = Color.Empty;
            viewComputer.Columns["Value"].AppearanceCell.ForeColor = Color.Empty;
         }
      }

      /// <summary>
      /// Callback function for when the Copy to user checkbox is checked. Enables or disables other item on the screen accordingly
      /// </summary>
      private void CheckEditCopyToUser_CheckedChanged(object sender, EventArgs e)
      {
         // Mirror of the computer handler: the user grid becomes read-only and grey, and copy to
         // computer is disabled while this box is ticked.
         if (checkEditCopyToUser.Checked)
         {
            viewUser.OptionsBehavior.Editable = false;
            checkEditCopyToComputer.Enabled = false;
            viewUser.Columns["DisplayName"].AppearanceCell.ForeColor = ControlUtils.BorderGray;
            viewUser.Columns["Value"].AppearanceCell.ForeColor = ControlUtils.BorderGray;
         }
         else
         {
            viewUser.OptionsBehavior.Editable = true;
            checkEditCopyToComputer.Enabled = true;
            viewUser.Columns["DisplayName"].AppearanceCell.ForeColor = Color.Empty;
            viewUser.Columns["Value"].AppearanceCell.ForeColor = Color.Empty;
         }
      }

      /// <summary>
      /// Call back function to draw the check box according to the membership status
      /// </summary>
      private void ViewGroups_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
      {
         GridView groupCheckView = sender as GridView;
         // Only the check box column is customized. Member and Pending rows are drawn disabled
         // because the click handler never changes them.
         if (e.Column.FieldName == "CheckBoxGroupStatus")
         {
            object val = groupCheckView != null ? groupCheckView.GetRowCellValue(e.RowHandle, "InternalMembershipStatus") : null;
            String tablevalue = val?.ToString();
            if (!string.IsNullOrEmpty(tablevalue))
            {
               if (tablevalue == InternalGroupMembershipStatus.Member.ToString() || tablevalue == InternalGroupMembershipStatus.Pending.ToString())
               {
                  DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo viewInfo = (e.Cell as GridCellInfo)?.ViewInfo as DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo;
                  if (viewInfo != null)
                  {
                     viewInfo.AllowOverridedState = true;
                     viewInfo.OverridedState = DevExpress.Utils.Drawing.ObjectState.Disabled;
                     // The view info is recalculated after the state override so that painting
                     // uses the disabled look.
                     viewInfo.CalcViewInfo(e.Graphics);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Callback function for the F1 button
      /// </summary>
      private void PopupManageClient_HelpRequested(object sender, HelpEventArgs e)
      {
         HelpDialog.LaunchHelp(this, "/html/network.html#groups");
         // Marked handled so the help request does not go on to parent controls.
         e.Handled = true;
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // components stays null unless the designer creates a container, hence the null check.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds and wires the controls: the Load, HelpRequested, click, CheckedChanged, resize,
      /// row-height, draw and mouse handlers are attached here. btnCancel has DialogResult.Cancel
      /// and is the form's CancelButton, so Escape closes the dialog. MultiSelect on viewGroups
      /// lets several rows stay selected, one per requested group. Setting the Fill layout to child
      /// index 0 last puts it at the front of the z-order. Because docking is laid out from the
      /// back, the bottom button panel is placed first and the layout fills what remains.
      /// </summary>
      private void InitializeComponent()
      {
         this.lblTitle = new IxridexLabelControl();
         this.pnlButtons = new IxridexPanelControl();
         this.btnSendRequest = new IxridexSimpleButtonUltraFlat();
         this.pnlSpaceBuffer1 = new IxridexPanelControl();
         this.btnCancel = new IxridexSimpleButtonUltraFlat();
         this.layoutManageClient = new IxridexLayoutControl();
         this.pnlSpaceBuffer3 = new IxridexPanelControl();
         this.pnlSpaceBuffer2 = new IxridexPanelControl();
         this.checkEditCopyToUser = new IxridexCheckEdit();
         this.checkEditCopyToComputer = new IxridexCheckEdit();
         this.lblGroups = new IxridexLabelControl();
         this.lblComputerName = new IxridexLabelControl();
         this.lblUserName = new IxridexLabelControl();
         this.gridUser = new IxridexGridControl();
         this.viewUser = new IxridexGridView();
         this.gridComputer = new IxridexGridControl();
         this.viewComputer = new IxridexGridView();
         this.gridGroups = new IxridexGridControl();
         this.viewGroups = new IxridexGridView();
         this.layoutControl_Root = new IxridexLayoutControl.IxridexLayoutControlGroup();
         this.layoutControl_gridGroup = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.layoutControl_gridComputer = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.layoutControl_gridUser = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.layoutControl_lblUserName = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.layoutControl_spaceHorizontal = new DevExpress.XtraLayout.EmptySpaceItem();
         this.layoutControl_spaceVertical = new DevExpress.XtraLayout.EmptySpaceItem();
         this.layoutControl_lblComputerName = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.layoutControl_lblGroups = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
         this.layoutControl_checkEditCopyToComputer = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.layoutControl_checkEditCopyToUser = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.layoutControl_pnlSpaceBuffer2 = new IxridexLayoutControl.IxridexLayoutControlItem();
         this.layoutControl_pnlSpaceBuffer3 = new IxridexLayoutControl.IxridexLayoutControlItem();
         ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
         this.pnlButtons.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pnlSpaceBuffer1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutManageClient)).BeginInit();
         this.layoutManageClient.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pnlSpaceBuffer3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pnlSpaceBuffer2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditCopyToUser.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditCopyToComputer.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridUser)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.viewUser)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridComputer)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.viewComputer)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridGroups)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.viewGroups)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_Root)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_gridGroup)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_gridComputer)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_gridUser)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_lblUserName)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_spaceHorizontal)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_spaceVertical)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_lblComputerName)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_lblGroups)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_checkEditCopyToComputer)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_checkEditCopyToUser)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_pnlSpaceBuffer2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_pnlSpaceBuffer3)).BeginInit();
         this.SuspendLayout();
         // 
         // lblTitle
         // 
         this.lblTitle.Appearance.Image = Resources.ManageServers_16;
         this.lblTitle.ClickThrough = true;
         this.lblTitle.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
         this.lblTitle.Location = new Point(0, 6);
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Size = new Size(57, 20);
         this.lblTitle.TabIndex = 1;
         this.lblTitle.Text = "lblTitle";
         // 
         // pnlButtons
         // 
         this.pnlButtons.AutoSize = true;
         this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.pnlButtons.Controls.Add(this.btnSendRequest);
         this.pnlButtons.Controls.Add(this.pnlSpaceBuffer1);
         this.pnlButtons.Controls.Add(this.btnCancel);
         this.pnlButtons.Dock = DockStyle.Bottom;
         this.pnlButtons.Location = new Point(0, 553);
         this.pnlButtons.Margin = new Padding(3, 8, 3, 6);
         this.pnlButtons.MinimumSize = new Size(0, 40);
         this.pnlButtons.Name = "pnlButtons";
         this.pnlButtons.Padding = new Padding(7);
         this.pnlButtons.Size = new Size(636, 40);
         this.pnlButtons.TabIndex = 2;
         // 
         // btnSendRequest
         // 
         this.btnSendRequest.AllowFocus = false;
         this.btnSendRequest.Appearance.BackColor = Color.FromArgb(168, 171, 174);
         this.btnSendRequest.Appearance.BorderColor = Color.FromArgb(168, 171, 174);
         this.btnSendRequest.Appearance.ForeColor = Color.White;
         this.btnSendRequest.Appearance.Options.UseBackColor = true;
         this.btnSendRequest.Appearance.Options.UseBorderColor = true;
         this.btnSendRequest.Appearance.Options.UseForeColor = true;
         this.btnSendRequest.AutoSize = true;
         this.btnSendRequest.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
         this.btnSendRequest.Dock = DockStyle.Right;
         this.btnSendRequest.Highlight = false;
         this.btnSendRequest.Location = new Point(391, 7);
         this.btnSendRequest.MinimumSize = new Size(84, 24);
         this.btnSendRequest.Name = "btnSendRequest";
         this.btnSendRequest.Padding = new Padding(16, 0, 16, 0);
         this.btnSendRequest.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
         this.btnSendRequest.Size = new Size(129, 26);
         this.btnSendRequest.TabIndex = 2;
         this.btnSendRequest.TabStop = false;
         this.btnSendRequest.Text = "btnSendRequest";
         this.btnSendRequest.Click += new EventHandler(this.BtnSendRequest_Click);
         // 
         // pnlSpaceBuffer1
         // 
         this.pnlSpaceBuffer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.pnlSpaceBuffer1.Dock = DockStyle.Right;
         this.pnlSpaceBuffer1.Location = new Point(520, 7);
         this.pnlSpaceBuffer1.MinimumSize = new Size(12, 0);
         this.pnlSpaceBuffer1.Name = "pnlSpaceBuffer1";
         this.pnlSpaceBuffer1.Size = new Size(12, 26);
         this.pnlSpaceBuffer1.TabIndex = 1;
         // 
         // btnCancel
         // 
         this.btnCancel.AllowFocus = false;
         this.btnCancel.Appearance.BackColor = Color.FromArgb(168, 171, 174);
         this.btnCancel.Appearance.BorderColor = Color.FromArgb(168, 171, 174);
         this.btnCancel.Appearance.ForeColor = Color.White;
         this.btnCancel.Appearance.Options.UseBackColor = true;
         this.btnCancel.Appearance.Options.UseBorderColor = true;
         this.btnCancel.Appearance.Options.UseForeColor = true;
         this.btnCancel.AutoSize = true;
         this.btnCancel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
         this.btnCancel.DialogResult = DialogResult.Cancel;
         this.btnCancel.Dock = DockStyle.Right;
         this.btnCancel.Highlight = false;
         this.btnCancel.Location = new Point(532, 7);
         this.btnCancel.MinimumSize = new Size(84, 24);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Padding = new Padding(16, 0, 16, 0);
         this.btnCancel.ResourceLookupString = "Global.Cancel";
         this.btnCancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
         this.btnCancel.Size = new Size(97, 26);
         this.btnCancel.TabIndex = 3;
         this.btnCancel.TabStop = false;
         this.btnCancel.Text = "btnCancel";
         // 
         // layoutManageClient
         // 
         this.layoutManageClient.Controls.Add(this.pnlSpaceBuffer3);
         this.layoutManageClient.Controls.Add(this.pnlSpaceBuffer2);
         this.layoutManageClient.Controls.Add(this.checkEditCopyToUser);
         this.layoutManageClient.Controls.Add(this.checkEditCopyToComputer);
         this.layoutManageClient.Controls.Add(this.lblGroups);
         this.layoutManageClient.Controls.Add(this.lblComputerName);
         this.layoutManageClient.Controls.Add(this.lblUserName);
         this.layoutManageClient.Controls.Add(this.gridUser);
         this.layoutManageClient.Controls.Add(this.gridComputer);
         this.layoutManageClient.Controls.Add(this.gridGroups);
         this.layoutManageClient.Dock = DockStyle.Fill;
         this.layoutManageClient.Location = new Point(0, 32);
         this.layoutManageClient.Name = "layoutManageClient";
         this.layoutManageClient.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(2765, 264, 353, 350);
         this.layoutManageClient.Root = this.layoutControl_Root;
         this.layoutManageClient.Size = new Size(636, 521);
         this.layoutManageClient.TabIndex = 3;
         this.layoutManageClient.Text = "ixridexLayoutControl1";
         // 
         // pnlSpaceBuffer3
         // 
         this.pnlSpaceBuffer3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.pnlSpaceBuffer3.Location = new Point(326, 256);
         this.pnlSpaceBuffer3.MaximumSize = new Size(2, 19);
         this.pnlSpaceBuffer3.MinimumSize = new Size(2, 19);
         this.pnlSpaceBuffer3.Name = "pnlSpaceBuffer3";
         this.pnlSpaceBuffer3.Size = new Size(2, 19);
         this.pnlSpaceBuffer3.TabIndex = 7;
         // 
         // pnlSpaceBuffer2
         // 
         this.pnlSpaceBuffer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.pnlSpaceBuffer2.Location = new Point(12, 256);
         this.pnlSpaceBuffer2.MaximumSize = new Size(2, 19);
         this.pnlSpaceBuffer2.MinimumSize = new Size(2, 19);
         this.pnlSpaceBuffer2.Name = "pnlSpaceBuffer2";
         this.pnlSpaceBuffer2.Size = new Size(2, 19);
         this.pnlSpaceBuffer2.TabIndex = 6;
         // 
         // checkEditCopyToUser
         // 
         this.checkEditCopyToUser.Location = new Point(332, 256);
         this.checkEditCopyToUser.Name = "checkEditCopyToUser";
         this.checkEditCopyToUser.Properties.AllowFocused = false;
         this.checkEditCopyToUser.Properties.Caption = "checkEditCopyToUser";
         this.checkEditCopyToUser.Size = new Size(292, 19);
         this.checkEditCopyToUser.StyleController = this.layoutManageClient;
         this.checkEditCopyToUser.TabIndex = 5;
         this.checkEditCopyToUser.TabStop = false;
         this.checkEditCopyToUser.CheckedChanged += new EventHandler(this.CheckEditCopyToUser_CheckedChanged);
         // 
         // checkEditCopyToComputer
         // 
         this.checkEditCopyToComputer.Location = new Point(18, 256);
         this.checkEditCopyToComputer.Name = "checkEditCopyToComputer";
         this.checkEditCopyToComputer.Properties.AllowFocused = false;
         this.checkEditCopyToComputer.Properties.Caption = "checkEditCopyToComputer";
         this.checkEditCopyToComputer.RightToLeft = RightToLeft.No;
         this.checkEditCopyToComputer.Size = new Size(292, 19);
         this.checkEditCopyToComputer.StyleController = this.layoutManageClient;
         this.checkEditCopyToComputer.TabIndex = 4;
         this.checkEditCopyToComputer.TabStop = false;
         this.checkEditCopyToComputer.CheckedChanged += new EventHandler(this.CheckEditCopyToComputer_CheckedChanged);
         // 
         // lblGroups
         // 
         this.lblGroups.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
         this.lblGroups.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Default;
         this.lblGroups.Location = new Point(18, 291);
         this.lblGroups.Name = "lblGroups";
         this.lblGroups.Size = new Size(600, 15);
         this.lblGroups.StyleController = this.layoutManageClient;
         this.lblGroups.TabIndex = 1;
         this.lblGroups.Text = "lblGroups";
         // 
         // lblComputerName
         // 
         this.lblComputerName.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
         this.lblComputerName.Appearance.Image = Resources.ComputerGray;
         this.lblComputerName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Default;
         this.lblComputerName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
         this.lblComputerName.Location = new Point(332, 22);
         this.lblComputerName.MaximumSize = new Size(286, 20);
         this.lblComputerName.MinimumSize = new Size(286, 20);
         this.lblComputerName.Name = "lblComputerName";
         this.lblComputerName.ResourceLookupString = "Global.EmptyString";
         this.lblComputerName.Size = new Size(286, 20);
         this.lblComputerName.StyleController = this.layoutManageClient;
         this.lblComputerName.TabIndex = 1;
         this.lblComputerName.Text = "lblComputerName";
         // 
         // lblUserName
         // 
         this.lblUserName.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
         this.lblUserName.Appearance.Image = Resources.UserGray;
         this.lblUserName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Default;
         this.lblUserName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
         this.lblUserName.Location = new Point(18, 22);
         this.lblUserName.MaximumSize = new Size(286, 20);
         this.lblUserName.MinimumSize = new Size(286, 20);
         this.lblUserName.Name = "lblUserName";
         this.lblUserName.ResourceLookupString = "Global.EmptyString";
         this.lblUserName.Size = new Size(286, 20);
         this.lblUserName.StyleController = this.layoutManageClient;
         this.lblUserName.TabIndex = 1;
         this.lblUserName.Text = "lblUserName";
         // 
         // gridUser
         // 
         this.gridUser.Cursor = Cursors.Default;
         this.gridUser.Location = new Point(18, 46);
         this.gridUser.MainView = this.viewUser;
         this.gridUser.Name = "gridUser";
         this.gridUser.Size = new Size(286, 206);
         this.gridUser.TabIndex = 0;
         this.gridUser.TabStop = false;
         this.gridUser.ViewCollection.AddRange(new BaseView[] { this.viewUser });
         this.gridUser.SizeChanged += new EventHandler(this.GridUser_SizeChanged);
         // 
         // viewUser
         // 
         this.viewUser.GridControl = this.gridUser;
         this.viewUser.Name = "viewUser";
         this.viewUser.OptionsBehavior.Editable = true;
         this.viewUser.OptionsView.ShowColumnHeaders = false;
         this.viewUser.CalcRowHeight += new RowHeightEventHandler(this.ViewUser_CalcRowHeight);
         // 
         // gridComputer
         // 
         this.gridComputer.Cursor = Cursors.Default;
         this.gridComputer.Location = new Point(332, 46);
         this.gridComputer.MainView = this.viewComputer;
         this.gridComputer.Name = "gridComputer";
         this.gridComputer.Size = new Size(286, 206);
         this.gridComputer.TabIndex = 2;
         this.gridComputer.TabStop = false;
         this.gridComputer.ViewCollection.AddRange(new BaseView[] { this.viewComputer });
         this.gridComputer.SizeChanged += new EventHandler(this.GridComputer_SizeChanged);
         // 
         // viewComputer
         // 
         this.viewComputer.GridControl = this.gridComputer;
         this.viewComputer.Name = "viewComputer";
         this.viewComputer.OptionsBehavior.Editable = true;
         this.viewComputer.OptionsView.ShowColumnHeaders = false;
         this.viewComputer.CalcRowHeight += new RowHeightEventHandler(this.ViewComputer_CalcRowHeight);
         // 
         // gridGroups
         // 
         this.gridGroups.Cursor = Cursors.Default;
         this.gridGroups.Location = new Point(18, 310);
         this.gridGroups.LookAndFeel.UseDefaultLookAndFeel = false;
         this.gridGroups.MainView = this.viewGroups;
         this.gridGroups.Name = "gridGroups";
         this.gridGroups.Size = new Size(600, 199);
         this.gridGroups.TabIndex = 3;
         this.gridGroups.TabStop = false;
         this.gridGroups.ViewCollection.AddRange(new BaseView[] { this.viewGroups });
         // 
         // viewGroups
         // 
         this.viewGroups.GridControl = this.gridGroups;
         this.viewGroups.Name = "viewGroups";
         this.viewGroups.OptionsSelection.EnableAppearanceFocusedRow = true;
         this.viewGroups.OptionsSelection.MultiSelect = true;
         this.viewGroups.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
         this.viewGroups.CustomDrawCell += new RowCellCustomDrawEventHandler(this.ViewGroups_CustomDrawCell);
         this.viewGroups.MouseDown += new MouseEventHandler(this.ViewGroups_MouseDown);
         // 
         // layoutControl_Root
         // 
         this.layoutControl_Root.CustomizationFormText = "Root";
         this.layoutControl_Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
         this.layoutControl_Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControl_gridGroup,
            this.layoutControl_gridComputer,
            this.layoutControl_gridUser,
            this.layoutControl_lblUserName,
            this.layoutControl_spaceHorizontal,
            this.layoutControl_spaceVertical,
            this.layoutControl_lblComputerName,
            this.layoutControl_lblGroups,
            this.emptySpaceItem1,
            this.layoutControl_checkEditCopyToComputer,
            this.layoutControl_checkEditCopyToUser,
            this.layoutControl_pnlSpaceBuffer2,
            this.layoutControl_pnlSpaceBuffer3});
         this.layoutControl_Root.Location = new Point(0, 0);
         this.layoutControl_Root.Name = "Root";
         this.layoutControl_Root.Size = new Size(636, 521);
         this.layoutControl_Root.TextVisible = false;
         // 
         // layoutControl_gridGroup
         // 
         this.layoutControl_gridGroup.Control = this.gridGroups;
         this.layoutControl_gridGroup.CustomizationFormText = "layoutControl_gridGroup";
         this.layoutControl_gridGroup.Location = new Point(0, 298);
         this.layoutControl_gridGroup.Name = "layoutControl_gridGroup";
         this.layoutControl_gridGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 2, 2);
         this.layoutControl_gridGroup.Size = new Size(616, 203);
         this.layoutControl_gridGroup.TextSize = new Size(0, 0);
         this.layoutControl_gridGroup.TextVisible = false;
         // 
         // layoutControl_gridComputer
         // 
         this.layoutControl_gridComputer.Control = this.gridComputer;
         this.layoutControl_gridComputer.CustomizationFormText = "layoutControl_gridComputer";
         this.layoutControl_gridComputer.Location = new Point(314, 34);
         this.layoutControl_gridComputer.Name = "layoutControl_gridComputer";
         this.layoutControl_gridComputer.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 2, 2);
         this.layoutControl_gridComputer.Size = new Size(302, 210);
         this.layoutControl_gridComputer.TextSize = new Size(0, 0);
         this.layoutControl_gridComputer.TextVisible = false;
         // 
         // layoutControl_gridUser
         // 
         this.layoutControl_gridUser.Control = this.gridUser;
         this.layoutControl_gridUser.CustomizationFormText = "layoutControl_gridUser";
         this.layoutControl_gridUser.Location = new Point(0, 34);
         this.layoutControl_gridUser.Name = "layoutControl_gridUser";
         this.layoutControl_gridUser.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 2, 2);
         this.layoutControl_gridUser.Size = new Size(302, 210);
         this.layoutControl_gridUser.TextSize = new Size(0, 0);
         this.layoutControl_gridUser.TextVisible = false;
         // 
         // layoutControl_lblUserName
         // 
         this.layoutControl_lblUserName.Control = this.lblUserName;
         this.layoutControl_lblUserName.CustomizationFormText = "layoutControl_lblUserName";
         this.layoutControl_lblUserName.Location = new Point(0, 10);
         this.layoutControl_lblUserName.Name = "layoutControl_lblUserName";
         this.layoutControl_lblUserName.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 2, 2);
         this.layoutControl_lblUserName.Size = new Size(302, 24);
         this.layoutControl_lblUserName.TextSize = new Size(0, 0);
         this.layoutControl_lblUserName.TextVisible = false;
         // 
         // layoutControl_spaceHorizontal
         // 
         this.layoutControl_spaceHorizontal.AllowHotTrack = false;
         this.layoutControl_spaceHorizontal.CustomizationFormText = "layoutControl_spaceHorizontal";
         this.layoutControl_spaceHorizontal.Location = new Point(0, 267);
         this.layoutControl_spaceHorizontal.MaxSize = new Size(0, 12);
         this.layoutControl_spaceHorizontal.MinSize = new Size(10, 12);
         this.layoutControl_spaceHorizontal.Name = "layoutControl_spaceHorizontal";
         this.layoutControl_spaceHorizontal.Size = new Size(616, 12);
         this.layoutControl_spaceHorizontal.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutControl_spaceHorizontal.TextSize = new Size(0, 0);
         // 
         // layoutControl_spaceVertical
         // 
         this.layoutControl_spaceVertical.AllowHotTrack = false;
         this.layoutControl_spaceVertical.CustomizationFormText = "layoutControl_spaceVertical";
         this.layoutControl_spaceVertical.Location = new Point(302, 10);
         this.layoutControl_spaceVertical.MaxSize = new Size(12, 0);
         this.layoutControl_spaceVertical.MinSize = new Size(12, 10);
         this.layoutControl_spaceVertical.Name = "layoutControl_spaceVertical";
         this.layoutControl_spaceVertical.Size = new Size(12, 257);
         this.layoutControl_spaceVertical.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.layoutControl_spaceVertical.TextSize = new Size(0, 0);
         // 
         // layoutControl_lblComputerName
         // 
         this.layoutControl_lblComputerName.Control = this.lblComputerName;
         this.layoutControl_lblComputerName.CustomizationFormText = "layoutControl_lblComputerName";
         this.layoutControl_lblComputerName.Location = new Point(314, 10);
         this.layoutControl_lblComputerName.Name = "layoutControl_lblComputerName";
         this.layoutControl_lblComputerName.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 2, 2);
         this.layoutControl_lblComputerName.Size = new Size(302, 24);
         this.layoutControl_lblComputerName.TextSize = new Size(0, 0);
         this.layoutControl_lblComputerName.TextVisible = false;
         // 
         // layoutControl_lblGroups
         // 
         this.layoutControl_lblGroups.Control = this.lblGroups;
         this.layoutControl_lblGroups.CustomizationFormText = "layoutControl_lblGroups";
         this.layoutControl_lblGroups.Location = new Point(0, 279);
         this.layoutControl_lblGroups.Name = "layoutControl_lblGroups";
         this.layoutControl_lblGroups.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 8, 2, 2);
         this.layoutControl_lblGroups.Size = new Size(616, 19);
         this.layoutControl_lblGroups.TextSize = new Size(0, 0);
         this.layoutControl_lblGroups.TextVisible = false;
         // 
         // emptySpaceItem1
         // 
         this.emptySpaceItem1.AllowHotTrack = false;
         this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
         this.emptySpaceItem1.Location = new Point(0, 0);
         this.emptySpaceItem1.MaxSize = new Size(0, 10);
         this.emptySpaceItem1.MinSize = new Size(10, 10);
         this.emptySpaceItem1.Name = "emptySpaceItem1";
         this.emptySpaceItem1.Size = new Size(616, 10);
         this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
         this.emptySpaceItem1.TextSize = new Size(0, 0);
         // 
         // layoutControl_checkEditCopyToComputer
         // 
         this.layoutControl_checkEditCopyToComputer.Control = this.checkEditCopyToComputer;
         this.layoutControl_checkEditCopyToComputer.Location = new Point(6, 244);
         this.layoutControl_checkEditCopyToComputer.Name = "layoutControl_checkEditCopyToComputer";
         this.layoutControl_checkEditCopyToComputer.Size = new Size(296, 23);
         this.layoutControl_checkEditCopyToComputer.TextSize = new Size(0, 0);
         this.layoutControl_checkEditCopyToComputer.TextVisible = false;
         // 
         // layoutControl_checkEditCopyToUser
         // 
         this.layoutControl_checkEditCopyToUser.Control = this.checkEditCopyToUser;
         this.layoutControl_checkEditCopyToUser.Location = new Point(320, 244);
         this.layoutControl_checkEditCopyToUser.Name = "layoutControl_checkEditCopyToUser";
         this.layoutControl_checkEditCopyToUser.Size = new Size(296, 23);
         this.layoutControl_checkEditCopyToUser.TextSize = new Size(0, 0);
         this.layoutControl_checkEditCopyToUser.TextVisible = false;
         // 
         // layoutControl_pnlSpaceBuffer2
         // 
         this.layoutControl_pnlSpaceBuffer2.Control = this.pnlSpaceBuffer2;
         this.layoutControl_pnlSpaceBuffer2.Location = new Point(0, 244);
         this.layoutControl_pnlSpaceBuffer2.Name = "layoutControl_pnlSpaceBuffer2";
         this.layoutControl_pnlSpaceBuffer2.Size = new Size(6, 23);
         this.layoutControl_pnlSpaceBuffer2.TextSize = new Size(0, 0);
         this.layoutControl_pnlSpaceBuffer2.TextVisible = false;
         // 
         // layoutControl_pnlSpaceBuffer3
         // 
         this.layoutControl_pnlSpaceBuffer3.Control = this.pnlSpaceBuffer3;
         this.layoutControl_pnlSpaceBuffer3.Location = new Point(314, 244);
         this.layoutControl_pnlSpaceBuffer3.Name = "layoutControl_pnlSpaceBuffer3";
         this.layoutControl_pnlSpaceBuffer3.Size = new Size(6, 23);
         this.layoutControl_pnlSpaceBuffer3.TextSize = new Size(0, 0);
         this.layoutControl_pnlSpaceBuffer3.TextVisible = false;
         // 
         // PopupManageClient
         // 
         this.AutoScaleDimensions = new SizeF(7F, 15F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.CancelButton = this.btnCancel;
         this.ClientSize = new Size(636, 593);
         this.Controls.Add(this.layoutManageClient);
         this.Controls.Add(this.pnlButtons);
         this.Controls.Add(this.lblTitle);
         this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
         this.Name = "PopupManageClient";
         this.ResourceLookupString = "Global.EmptyString";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.Manual;
         this.Text = " ";
         this.Load += new EventHandler(this.PopupManageClient_Load);
         this.HelpRequested += new HelpEventHandler(this.PopupManageClient_HelpRequested);
         this.Controls.SetChildIndex(this.lblTitle, 0);
         this.Controls.SetChildIndex(this.pnlButtons, 0);
         this.Controls.SetChildIndex(this.layoutManageClient, 0);
         ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
         this.pnlButtons.ResumeLayout(false);
         this.pnlButtons.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pnlSpaceBuffer1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutManageClient)).EndInit();
         this.layoutManageClient.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pnlSpaceBuffer3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pnlSpaceBuffer2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditCopyToUser.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.checkEditCopyToComputer.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridUser)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.viewUser)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridComputer)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.viewComputer)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridGroups)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.viewGroups)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_Root)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_gridGroup)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_gridComputer)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_gridUser)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_lblUserName)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_spaceHorizontal)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_spaceVertical)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_lblComputerName)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_lblGroups)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_checkEditCopyToComputer)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_checkEditCopyToUser)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_pnlSpaceBuffer2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.layoutControl_pnlSpaceBuffer3)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
