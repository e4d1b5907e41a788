#pragma warning disable 1591

using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using NationalInstruments.VSDesigner.UI;
using NationalInstruments.VSDesigner.Utilities;
using NationalInstruments.VSDesigner.DLLs;
using NationalInstruments.VSDesigner.Config2;

namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// Summary description for DotNETComponentView.
	/// </summary>
	public class DotNETComponentView : NationalInstruments.VSDesigner.UI.TreeViewEx
	{
		#region Private Data

		// Specify the designer container for for containing components used in the designer
		private System.ComponentModel.IContainer components = null;

		// Indicate whether it's creating a new project or adding a new componet in 
		// an existing project
		private bool			m_IsExistingProject = false;

		// This is the master component list
		private DotNETComponentList	m_ComponentList = null;					
		// temporary list
		private DotNETComponentList m_TempComponentList = null;				
		// take the form of key, value where the value corresponds to its node in the tree view
		private Hashtable			m_Hashtable = null;						
		private ToolTip				m_ToolTip = null;
		private TreeNode			m_RecentNode = null;
			
		#endregion

		#region Regular Expressions 

		private static readonly Regex m_Regex = new Regex(StringDecoder.Decode("ref{\u0006\u0006su"));
	
		#endregion
		
		public DotNETComponentView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_RecentNode = null;
			
			// Instantiate the hash table
			m_Hashtable = new Hashtable();

			// Create a new DotNETComponentList object.
			m_ComponentList = new DotNETComponentList();

			// create a new DotNETComponentList object
			m_TempComponentList = new DotNETComponentList();

			// Replace the before checked event handler.
			BeforeCheck += new TreeViewCancelEventHandler(DotNETComponentView_OnBeforeCheck);

			// add after checked event handler            
			AfterCheck += new TreeViewEventHandler(DotNETComponentView_OnAfterCheck);

			// handle the mouse move and mouse leave events so when  user mouse overs the control
			// a tool tip will show up
			MouseMove += new MouseEventHandler(DotNETComponentView_OnMouseMove);
			MouseLeave += new EventHandler(DotNETComponentView_OnMouseLeave);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DotNETComponentView
			// 
			this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.CheckBoxes = true;
			this.Name = StringDecoder.Decode("\u0005957*54?4.\u000C3?-");
			this.Size = new System.Drawing.Size(200, 200);
			this.TabIndex = 0;
			this.components = new System.ComponentModel.Container();
			this.m_ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.Name = StringDecoder.Decode("");
			this.Size = new System.Drawing.Size(200, 200);
			this.ResumeLayout(false);
		}

		#endregion
				
		#region Public Data

		/// <summary>
		/// Indicate whether the component is an existing project
		/// </summary>
		public bool IsExistingProject
		{
			get
			{
				return m_IsExistingProject;
			}
		
			set
			{
				m_IsExistingProject = value;
			}
		}
		
		/// <summary>
		/// Get a list of selected component
		/// </summary>
		public DotNETComponentList SelectedComponents
		{
			get
			{
				DotNETComponentList selectedComponents = new DotNETComponentList();
				foreach(DotNETComponent component in m_ComponentList)
				{
					if(component.Selected)
					{
						selectedComponents.Add(component);
					}
				}
				return selectedComponents;
			}
		}

		/// <summary>
		/// Get a list of components that has been changed.
		/// </summary>
		public DotNETComponentList DirtyComponents
		{
			get
			{
                DotNETComponentList dirtyComponents = new DotNETComponentList();
                foreach (DotNETComponent component in m_ComponentList)
                {
                    if (component.Dirty)
                    {
                        dirtyComponents.Add(component);
                    }
                }

                return dirtyComponents;
			}
		}
		#endregion
				
		#region Event Handlers

		protected override void OnCreateControl()
		{
			// we are in run time mode
			if(!DesignMode)
			{
				// load, initialize, and set components
				LoadComponents();
			}
		}

		// replace the before checked event
		private void DotNETComponentView_OnBeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if(e.Action != TreeViewAction.ByKeyboard && e.Action != TreeViewAction.ByMouse)
			{
				return;
			}
			// the node is disable because one of the dependencies is not installed
			// and cannot be checked 
			DotNETComponent component = e.Node.Tag as DotNETComponent;
			if(component != null && component.Inactive)
			{
				MStudioMessageBox.Show(global::LocalizedResources.Strings.Labels.Menus.MenuItems.GetFooterText(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
				return;
			}

			// get the dependent components
			m_TempComponentList.Clear();
			GetDependentComponents(e.Node);

			// loop to find if there's a component being used by others.
			foreach(DotNETComponent componentInUsed in m_TempComponentList)
			{
				// querry the user whether to continue or not
				if(IsInUsed(componentInUsed) && 
					MStudioMessageBox.Show(GetMessage(componentInUsed), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				{
					// set cancel to true
					e.Cancel = true;
				}
			}
		}

		// add after checked event
		private void DotNETComponentView_OnAfterCheck(object sender, TreeViewEventArgs e)
		{
			if(e.Action != TreeViewAction.ByMouse && e.Action != TreeViewAction.ByKeyboard)
			{
				return;
			}
			// update the checking states.
			UpdateSelectedStates(e.Node.Checked);
            // hide the checkmark if the node itself doesnt have a checkbox, but
            // one of its children does
			UpdateParentNodes();
		}

		// Add normal mouse move event handler to node tool tip
		private void DotNETComponentView_OnMouseMove(object sender, MouseEventArgs e)
		{
			HitTestFlags hitFlag = 0;
			TreeNode node = HitTest(new Point(e.X, e.Y), ref hitFlag);

			// The hot spot is the text, the image or the check box of the node
			if((node != null) && ((hitFlag & (HitTestFlags.OnItemIcon | HitTestFlags.OnItemLabel | HitTestFlags.OnItemStateIcon)) > 0))
			{
				DotNETComponent lastComponent = node.Tag as DotNETComponent;

				// The node is always the node with a component
				// But in the future it could be a filter
				if(lastComponent != null)
				{
					if(node != m_RecentNode)
					{
						m_ToolTip.SetToolTip(this, lastComponent.Description);
						m_RecentNode = node;
					}
				}
				else
				{
					if(m_RecentNode != null)
					{
						m_ToolTip.SetToolTip(this, string.Empty);
						m_RecentNode = null;
					}
				}
			}
			else
			{
				if(m_RecentNode != null)
				{
					m_ToolTip.SetToolTip(this, string.Empty);
					m_RecentNode = null;
				}	
			}
		}

		// Add normal mouse leave event handler to clear current node tool tip
		private void DotNETComponentView_OnMouseLeave(object sender, EventArgs e)
		{
			m_ToolTip.SetToolTip(this, string.Empty);
		}

		// Add WndProc to handle other notification tree view notification messages
		protected override void WndProc(ref Message m)
		{
			int msg = m.Msg;
			if(msg == 0x204E /* reflected WM_NOTIFY */)
			{
				base.WndProc(ref m);
				Win32Dll.NMHDR nm = (Win32Dll.NMHDR)m.GetLParam(typeof(Win32Dll.NMHDR));
				if(nm.code == 0xFFFFFFF4 /* NM_CUSTOMDRAW */)
				{
					// We need to do custom draw to draw the checkbox for inactive non-checked nodes
					// the standard check box has no such an option
					Win32Dll.NMTVCUSTOMDRAW nmCustomDraw = (Win32Dll.NMTVCUSTOMDRAW)m.GetLParam(typeof(Win32Dll.NMTVCUSTOMDRAW));
					switch (nmCustomDraw.nmcd.dwDrawStage)
					{
						case 0x00001: // CDDS_PREPAINT
							m.Result = new IntPtr(0x20); // CDRF_NOTIFYITEMDRAW
							break;
						case 0x10001: // CDDS_ITEMPREPAINT
							m.Result = new IntPtr(0x12); // CDRF_NOTIFYPOSTPAINT | CDRF_NEWFONT
							break;
						case 0x10002: // CDDS_ITEMPOSTPAINT
							// We draw the checkbox here
							Offsets offsets = new Offsets(0, 0, 0, 0);
							if(CheckBoxes /* check only draws when we have checboxes */)
							{
								TreeNode node = GetNodeAt(nmCustomDraw.nmcd.rc.left, nmCustomDraw.nmcd.rc.top);
								DotNETComponent component = node.Tag as DotNETComponent;
								if(component != null && component.Inactive)
								{
									// We only draw if it is an inactive component
									Rectangle rc = node.Bounds;
									Size szCheckIcon = SystemInformation.MenuCheckSize;
									// this is the large size then the ImageList size
									switch((FontSizes)OS.LogPixels)
									{
										case FontSizes.Normal:  // Normal 96 DPI
											offsets = NormalFontOffsets;
											szCheckIcon = NormalFontCheckBoxSize;
											break;
										case FontSizes.Large: // Large 120 DPI
											offsets = LargeFontOffsets;
											szCheckIcon = LargeFontCheckBoxSize;
											break;
									}


									Win32Dll.RECT rcCheck = new Win32Dll.RECT(rc.X - szCheckIcon.Width - offsets.Left,
																			rc.Y + offsets.Top,
																			rc.X + offsets.Right,
																				rc.Y + szCheckIcon.Height + offsets.Bottom);
									uint uState = 0x0000; // DFCS_BUTTONCHECK
									uState |= 0x4000; // DFCS_FLAT
									uState |= 0x0100; // DFCS_INACTIVE
									
									Win32Dll.DrawFrameControl(nmCustomDraw.nmcd.hdc, ref rcCheck, 4 /* DFC_BUTTON */, uState);
								}
							}

							break;

						default:
							// Give the default message handler a chance
							base.WndProc(ref m);
							break;
					}	

					return;
				}
				else
				{
					return;
				}
			}

			// Give the default message handler a chance
			base.WndProc(ref m);
		}

		#endregion
	
		#region Public Function
		
		/// <summary>
		/// Set the selected status of default components to true and non-default to false
		/// </summary>
		public void SetToDefault()
		{
			foreach(DotNETComponent component in m_ComponentList)
			{
				SetSelectedState(component, component.SelectedByDefault);
			}
			UpdateParentNodes();
		}
		
		#endregion

		#region Private Function

		/// <summary>
		/// Find a the node that has a specific text in the node collection
		/// </summary>
		/// <param name="item">text</param>
		/// <param name="NodeCollection">node collection</param>
		/// <returns>a node if found; otherwise null</returns>
		private TreeNode GetNodeByText(string item, TreeNodeCollection NodeCollection)
		{
			foreach(TreeNode myNode in NodeCollection)
			{
				if(item == myNode.Text)
				{
					return myNode;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Recursively traverse the tree down to the leaves and add the nodes discorverd along the way to
		/// a temporary list.
		/// </summary>
		/// <param name="node">a tree node</param>
		private void GetDependentComponents(TreeNode node)
		{
			// the node has a component
			DotNETComponent component = node.Tag as DotNETComponent;

			// Add it (if node is component node)
			if(component != null)
			{
				m_TempComponentList.Add(component);
			}

			// if the node is an inner node, traverse dipper down to its leaves
			foreach(TreeNode child in node.Nodes)
			{
				GetDependentComponents(child);
			}
		}

		/// <summary>
		/// Use to find if there is any dependent components on the specified component
		/// is being used or not.
		/// </summary>
		/// <param name="component">.NET component</param>
		/// <returns></returns>
		private bool IsInUsed(DotNETComponent component)
		{
			foreach(DotNETComponent dependent in component.DependentComponentList)
			{
				if(dependent.Selected)
				{
					return true; // has dependents selected
				}
			}
			return false;
		}

		/// <summary>
		/// Return a string message based on the specified boolean value
		/// </summary>
		/// <param name="component">.NET component</param>
		/// <returns>A string message</returns>
		private string GetMessage(DotNETComponent component)
		{
			StringBuilder message = new StringBuilder();
			// <component name>+<cr>+<cr>
			message.Append(global::LocalizedResources.Strings.Labels.Menus.MenuItems.GetTitleText()
                                    + StringUtil.GetDelimitedValue(component.Title, -1, '/') 
                                    + global::LocalizedResources.Strings.Labels.Menus.MenuItems.GetSubtitleText() + Environment.NewLine + Environment.NewLine);
			foreach(DotNETComponent dependent in component.DependentComponentList)
			{
				if(dependent.Visible == true &&
					dependent.Selected == true)
				{
					message.Append('\t' + StringUtil.GetDelimitedValue(dependent.Title, -1, '/') + Environment.NewLine);
				}
			}
			message.Append(Environment.NewLine + global::LocalizedResources.Strings.Labels.Menus.MenuItems.GetHintText());

			return message.ToString();
		}

		/// <summary>
		/// Update the selection status of given component and all its dependent components
		/// </summary>
		/// <param name="isChecked">
		/// true - The components have been selected
		/// false - The components have been unselected
		/// </param>
		private void UpdateSelectedStates(Boolean isChecked)
		{
			
			foreach(DotNETComponent component in m_TempComponentList)
			{
				// disabled components should remain false to indicate
				// they should not be installed
				if(!component.Inactive)
				{
					component.Selected = isChecked;				
					if(isChecked)
					{
						// Cascade the selection to all its dependencies
						foreach(DotNETComponent dependency in component.DependencyComponentList)
						{
							SetSelectedState(dependency, isChecked);
						}
					}
					else
					{
						foreach(DotNETComponent dependent in component.DependentComponentList)
						{
							SetSelectedState(dependent, isChecked);
						}
						// Cascade the selection to all its dependencies
						foreach(DotNETComponent dependency in component.DependencyComponentList)
						{
                            if (!IsInUsed(dependency) && !dependency.Visible)
                            {
                                SetSelectedState(dependency, isChecked);
                            }
						}
					}
				}
			}
		}

		/// <summary>
		/// Set the selected state of a component
		/// </summary>
		/// <param name="component">.NET component</param>
		/// <param name="newSelectedValue">New status</param>
		private void SetSelectedState(DotNETComponent component, bool newSelectedValue)
		{
			if(component.Selected != newSelectedValue)
			{
				component.Selected = newSelectedValue;
			}
			// if the checkbox states have been set previous to this we 
			// need to update them here as well
			if(m_Hashtable.ContainsKey(component))
			{
				TreeNode node = m_Hashtable[component] as TreeNode;
				if(node.Checked != newSelectedValue)
				{
					node.Checked = newSelectedValue;
				}
			}
		}

		/// <summary>
		/// Update the parent node's state 
		/// If a node is inner node either checked or partial checked and all of its
		/// children are unchecked, remove the check mark and display the gray check
		/// If a node is checked the status should remain unchannged.
		/// </summary>
		private void UpdateParentNodes()
		{
			// traverse all the node on the first level
			foreach(TreeNode node in this.Nodes)
			{
				node.Checked = LookUp(node.Nodes);
			}
		}

		/// <summary>
		/// Traverse all the nodes recursively.  You need to update the checking status by 
		/// checking if node has any children. If yes, recursively call the function for the children.
		/// </summary>
		/// <param name="nodes">nodes collection</param>
		/// <returns>
		/// true - the node is checked
		/// false - the node should not be checked
		/// </returns>
		private bool LookUp(TreeNodeCollection nodes)
		{
			foreach(TreeNode node in nodes)
			{
				// if children exist then we will be setting the
				// check state of this node as we resolve any of its
				// children
				if(node.Nodes.Count > 0)
				{
					// since  the state will need to be set depending on
					// if a child has been selected, first  we must determine
					// if there is a child that is checked
					bool bChecked = LookUp(node.Nodes);
					if(node.Checked != bChecked)
					{
						node.Checked = bChecked;
					}
				}
				// if it is selected we need to return true so the state
				// can be reflected to the parited parent
				if(node.Checked)
				{
					return true;
				}
			}
			return false;
		}

		
        #region "Initialize DotNet Component List"
		private void LoadComponents()
		{
			TreeNode newNode = null;
			TreeNodeCollection nc = null;

			// Load the master components
			m_ComponentList = DotNETComponentLoader.LoadComponents(m_IsExistingProject);

			foreach(DotNETComponent component in m_ComponentList)
			{
				if(component.Visible || (!component.Visible && component.Path == string.Empty))
				{
					// The parent of the node we are steping through.
					// this is used to add new nodes to the correct parent
					nc = this.Nodes;
					foreach(string referenceItem in m_Regex.Split(component.Title))
					{
						newNode = GetNodeByText(referenceItem, nc);
						// there is no node with this text so we need to create one
						if(newNode  == null)
						{
							newNode = new TreeNode(referenceItem);
							newNode.Checked = component.Selected;
							nc.Add(newNode);
						}
						// set the check flag
						if(component.Selected && !newNode.Checked)
							newNode.Checked = component.Selected;

						nc = newNode.Nodes;
					}
				
					// attach info to the node
					newNode.Tag = component;

					// add this node with the corresponding component to 
					// the node-component hash tabel for later maintainance
					m_Hashtable.Add(component, newNode);
				}
			}

			// each component has dependencies
			UpdateDependenciesAndDependents();

			// Expand all the nodes
			foreach(TreeNode node in Nodes)
			{
				node.Expand();
			}
		}

		/// <summary>
		/// Initialize the dependent and dependency components lists and check if there's 
		/// any missing dependent or dependency component
		/// </summary>
		private void UpdateDependenciesAndDependents()
		{
			foreach(DotNETComponent component in m_ComponentList)
			{
				if(component.Path == string.Empty)
				{
					SetInactive(component);
					foreach(DotNETComponent dependent in component.DependentComponentList)
					{
						SetInactive(dependent);
					}
					
				}
			}

			// Check which dependency components are in the dependent list 
			// if is not in the list, it means the dependency component is not installed
			// disable the visiable and selectable of the dependenct component
			foreach(DotNETComponent component in m_ComponentList)
			{
				if(component.Dependencies.Count > component.DependencyComponentList.Count)
				{
					SetInactive(component);
				}
			}
		}

		/// <summary>
		/// Set the component not selectable but visiable
		/// </summary>
		/// <param name="component">.NET component</param>
		private void SetInactive(DotNETComponent component)
		{
			component.Inactive = true;
			component.Selected = false;

			// search the node on tree view and disable the node
			if(m_Hashtable.ContainsKey(component))
			{	
				TreeNode node = m_Hashtable[component] as TreeNode;
				node.ForeColor = Color.Gray;
			}
		}
		#endregion
		#endregion			
	}
}
