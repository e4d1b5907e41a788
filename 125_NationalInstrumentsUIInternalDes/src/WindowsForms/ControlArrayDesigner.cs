#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

using ToolStripItem = System.Windows.Forms.ToolStripItem;
using Padding = System.Windows.Forms.Padding;

#endregion

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	/// <summary>
	/// Base class for control array designers.
	/// </summary>
	/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.ControlArrayDesigner()"]/*'/>
	internal class ControlArrayDesigner : ControlDesigner, IServiceProvider, IDesignerActionServiceProvider
	{
		#region Constructors
		/// <summary>
		/// Instantiates a ControlArrayDesigner.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.ControlArrayDesigner()"]/*'/>
		public ControlArrayDesigner() : base()
		{
			// Insert a context menu cmd that opens the modal editor for specifying UI objects in the ControlArray
			Verbs.Insert(0, new DesignerVerb("Edit Item Template ...", 
				new EventHandler(OnEditItemTemplateClicked)));
			// Until the first WM_NCHITTEST arrives, cursor and scroll messages fall through to
			// OnSetCursor.
			_hitTest = false;
		}
		#endregion

		#region ActionLists
		/// <summary>
		/// Initializes the component and the designer action lists used by the designer.
		/// </summary>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			InitializeDesignerActionList();
		}
		/// <summary>
		/// Performs some initialization after the control is created.
		/// </summary>
		public sealed override void InitializeNewComponent(IDictionary defaultValues)
		{
			// The action list is built before base initialization, because the base call may
			// already query ActionLists.
			InitializeDesignerActionList();
			base.InitializeNewComponent(defaultValues);
		}

		/// <summary>
		/// Initializes all of the actionlists used by an extending class. This is called from the following methods:
		/// Initialize and System.Windows.Forms.Design.ControlDesigner.InitializeNewComponent.
		/// </summary>
		protected virtual void InitializeDesignerActionList()
		{
		}
		
		/// <summary>
		/// Gets the action list collection.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				DesignerActionListCollection actionLists = new DesignerActionListCollection();
				// AddRange gets whatever GetDesignerActionList returns. An override that returns
				// null instead of an empty array would break this.
				actionLists.AddRange(GetDesignerActionList());
				return actionLists;
			}
		}

		/// <summary>
		///	Set of action list available
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.GetDesignerActionList"]/*' />
		protected virtual DesignerActionList[] GetDesignerActionList()
		{
			return new DesignerActionList[] {};
		}
		#endregion

		#region SnapLines
		/// <summary>
		/// Gets a collection of SnapLine objects representing the snaplines that should be added for the associated control or component.
		/// </summary>
		public override IList SnapLines
		{
			get
			{
				// The array's four outer edges are added to the base snaplines. The code assumes
				// Controls[0] is the top-left item and the last control is the bottom-right item.
				// For example, if the first item's top-left corner is at (0,0) and the last item
				// spans (0,100) to (50,130), the lines are top 0, bottom 130, left 0, right 50.
				IList snapLines = base.SnapLines;
				if (ControlCount > 0)
				{
					int top = Controls[0].Bounds.Top;
					int bottom = Controls[ControlCount - 1].Bounds.Bottom;
					int left = Controls[0].Bounds.Left;
					int right = Controls[ControlCount - 1].Bounds.Right;

					snapLines.Add(new SnapLine(SnapLineType.Top, top, SnapLinePriority.Medium));
					snapLines.Add(new SnapLine(SnapLineType.Bottom, bottom, SnapLinePriority.Medium));
					snapLines.Add(new SnapLine(SnapLineType.Left, left, SnapLinePriority.Medium));
					snapLines.Add(new SnapLine(SnapLineType.Right, right, SnapLinePriority.Medium));
				}
				return snapLines;
			}
		}
		#endregion

		#region ControlCount
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.ControlCount"]/*'/>
		protected virtual int ControlCount
		{
			get
			{
				return Control.Controls.Count;
			}
		}
		#endregion

		#region Controls
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.Controls"]/*'/>
		protected virtual Control.ControlCollection Controls
		{
			get
			{
				return Control.Controls;
			}
		}
		#endregion

		#region GetService
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.GetService(Type)"]/*'/>
		protected override object GetService(Type serviceType)
		{
			object service = null;
			if (serviceType != null)
			{
				if (serviceType.IsInstanceOfType(this))
				{
					service = this;
				}
				else
				{
					service = base.GetService(serviceType);
				}
				if (service == null && Component is IServiceProvider)
				{
					service = ((IServiceProvider)Component).GetService(serviceType);
				}
				if (service == null && Component != null && Component.Site != null)
				{
					service= Component.Site.GetService(serviceType);
				}
			}
			return service;
		}
		
		object IServiceProvider.GetService(Type serviceType)
		{
			return GetService(serviceType);
		}

		#endregion GetService

		#region OnEditItemTemplateClicked
		private void OnEditItemTemplateClicked(object sender, EventArgs e)
		{
			LaunchModalPropertyEditor(PropertyNameItemTemplate);
		}
		#endregion

		#region LaunchModalPropertyEditor
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.LaunchModalPropertyEditor(string)"]/*'/>
		protected void LaunchModalPropertyEditor(string propertyName)
		{
			DesignUtility.LaunchEditor(this.Component, propertyName);
		}
		#endregion LaunchModalPropertyEditor

		#region GetHitTest
		/// <summary>
		/// Returns whether or not a particular point in the control is considered to be a hit test. This
		/// is called from WndProc when we receive the WM_NCHITTEST message.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.GetHitTest(System.Drawing.Point)"]/*'/>
		protected override bool GetHitTest(Point point)
		{
			Control control = Control;
			if (ControlCount > 0)
			{
				control = Controls[0];
			}

			if (control != null)
			{
				point = control.PointToClient(point);
				Control childControl = control.GetChildAtPoint(point);
				bool hit = GetHitTest(childControl);
				return hit;
			}

			return base.GetHitTest(point);
		}

		/// <summary>
		/// Returns whether or not the given child control is considered to be a hit test.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.GetHitTest(System.Windows.Forms.Control)"]/*'/>
		protected virtual bool GetHitTest(Control control)
		{
			return false;
		}
		#endregion

		#region WndProc
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.WndProc(ref Message)"]/*'/>
		protected override void WndProc(ref Message m)
		{
			// The base call runs first so normal designer handling happens. The result of the last
			// hit test then decides which cursor shows for later cursor and scroll messages.
			base.WndProc(ref m);
			if (m.Msg == WM_NCHITTEST)
			{
				// LParam holds screen coordinates packed as low and high 16-bit words. It is
				// widened to long and then truncated to int, so this works in both 32-bit and
				// 64-bit processes.
				Point point = new Point(DesignWin32.GetLOWORD((int)m.LParam.ToInt64()),
					DesignWin32.GetHIWORD((int)m.LParam.ToInt64()));

				_hitTest = GetHitTest(point);
			}
			else if (m.Msg == WM_SETCURSOR)
			{
				if (_hitTest)
				{
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				}
				else
				{
					OnSetCursor();
				}
			}
			else if (m.Msg == WM_HSCROLL ||
					 m.Msg == WM_VSCROLL)
			{
				if (_hitTest)
				{
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
				}
				else
				{
					OnSetCursor();	
				}
			}
		}
		#endregion

		#region PreFilterProperties
		/// <summary>
		/// Removes unsupported inherited properties so they don't show up in the designer property window.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesigner.xml' path='docs/doc[@for="ControlArrayDesigner.PreFilterProperties(IDictionary)"]/*'/>
		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			base.PreFilterProperties(properties);
			// These two properties are removed from the property grid for control arrays.
			properties.Remove("AutoScrollMargin");
			properties.Remove("AutoScrollMinSize");
		}
		#endregion

		#region Fields
		private bool _hitTest;
		#endregion

		#region Constants
		private const string PropertyNameItemTemplate = "ItemTemplate";

		private const int WM_SETCURSOR = 0x0020;
		private const int WM_NCHITTEST = 0x0084;
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		#endregion
	}
}
