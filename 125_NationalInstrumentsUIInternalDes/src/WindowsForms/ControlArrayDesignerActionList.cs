/*
 * Smart-tag action list for ControlArray controls. It exposes LayoutMode and ScaleMode as editable
 * panel entries, then an Item Template section that subclasses fill through
 * AddTemplateActionItems, ending with a link that opens the item template's modal editor. Property
 * entries read and write the target through base helpers by member name, so the name constants
 * here must match the ControlArray properties. Service requests go to the owning designer first
 * and fall back to the base list, and Context extends the base context with the target's
 * ItemTemplate.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;

using System.Windows.Forms.Design;
using System.Windows.Forms;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
	/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;"]/*'/>
	internal class ControlArrayDesignerActionList<TItem, TControl, TService> : UIDesignerActionListBase<TControl> 
		where TItem : Control, ICloneable, INotifyPropertyChanged, new()
		where TControl : ControlArray<TItem>
		where TService : IDesignerActionServiceProvider
	{
		#region Constructors
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.ControlArrayDesignerActionList(TControl,TService)"]/*'/>
		public ControlArrayDesignerActionList(TControl target, TService designerService)
			: base(target)
		{
			// The value is stored as given; GetService checks it for null before use, so a list
			// without a designer still falls back to the base lookup.
			_designerService = designerService;
		}
		#endregion

		#region DesignerService
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.DesignerService"]/*'/>
		protected TService DesignerService
		{
			get
			{
				return _designerService;
			}
		}

		#endregion

		#region GetService
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.GetService(Type)"]/*'/>
		public override object GetService(Type serviceType)
		{
			object service = null;
			// The designer is asked first, so its services take precedence; only a null result
			// falls through to base.GetService.
			if (DesignerService != null)
			{
				service = DesignerService.GetService(serviceType);
			}
			if (service == null)
			{
				service = base.GetService(serviceType);
			}

			return service;
		}
		#endregion GetService

		#region AddActionItems
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.AddActionItems()"]/*'/>
		protected override void AddActionItems()
		{
			// These calls set the panel order: Layout Mode, Scale Mode, the Item Template header,
			// any subclass template items, then the Edit Item Template link. The header uses
			// CategoryTemplate as both its category and its text, and the link is added in that
			// same category, so it is grouped beneath the header.
			AddPropertyItem(MemberNameLayoutMode, DisplayNameLayoutMode);
			AddPropertyItem(MemberNameScaleMode, DisplayNameScaleMode);
			AddHeaderItem(CategoryTemplate, CategoryTemplate);
			// Does nothing here; subclasses override it to place their template entries between
			// the header and the edit link.
			AddTemplateActionItems();
			AddEditItemTemplateDesignerVerb();
		}

		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.AddTemplateActionItems()"]/*'/>
		protected virtual void AddTemplateActionItems()
		{
		}
		#endregion

		#region Actions

		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.LayoutMode"]/*'/>
		public ControlArrayLayoutMode LayoutMode
		{
			get
			{
				// Reads the value by member name through the base helper instead of directly from
				// Target; the setter writes it back the same way.
				return GetPropertyValue<ControlArrayLayoutMode>(MemberNameLayoutMode);
			}
			set
			{
				SetPropertyValue(MemberNameLayoutMode, value);
			}
		}

		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.ScaleMode"]/*'/>
		public ControlArrayScaleMode ScaleMode
		{
			get
			{
				// Follows the same pattern as LayoutMode, using the ScaleMode member name.
				return GetPropertyValue<ControlArrayScaleMode>(MemberNameScaleMode);
			}
			set
			{
				SetPropertyValue(MemberNameScaleMode, value);
			}

		}

		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.AddEditItemTemplateDesignerVerb()"]/*'/>
		public void AddEditItemTemplateDesignerVerb()
		{
			// The first argument names the public EditItemTemplate method below, which the panel
			// invokes by that name, so renaming the method breaks the link. The tooltip text is
			// taken from the ItemTemplate property's description.
			AddMethodItem("EditItemTemplate", "Edit Item Template ...", CategoryTemplate, GetPropertyDescription(MemberNameItemTemplate), false);
		}

		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.EditItemTemplate()"]/*'/>
		public void EditItemTemplate()
		{
			// When the ItemTemplate modal editor was open and the form had focus, and the component was 
			// recompiled, an unhandled exception occurred.  The modal editor was trying to add back information that was
			// removed during the deserialize.  We avoid the crash by clearing the items before the modal editor is launched.
			Items.Clear();
			// Opens the editor for Target's ItemTemplate property; the string is the same as
			// MemberNameItemTemplate and as the property name that the designer's Edit Item
			// Template verb uses.
			DesignUtility.LaunchEditor(Target, "ItemTemplate");
		}
		#endregion

		#region Context

		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.Context"]/*'/>
		public override object[] Context
		{
			get
			{
				// The base context is copied and the item template is appended last; for example,
				// a base context with one entry becomes two entries, with the template at index 1.
				List<object> context = new List<object>(base.Context);
				context.Add(Target.ItemTemplate);
				return context.ToArray();
			}
		}

		#endregion Context

		#region Fields
		/// <summary>
		/// The owning designer; it is set once in the constructor and only read afterwards.
		/// </summary>
		private TService _designerService;

		#endregion

		#region Constants
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.CategoryTemplate"]/*'/>
		protected const string CategoryTemplate = "Item Template";
		
		/// <summary>
		/// Item 'Template' member name.
		/// </summary>
		/// <seealso cref="ControlArray{T}.ItemTemplate"/>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.MemberNameItemTemplate"]/*'/>
		protected const string MemberNameItemTemplate = "ItemTemplate";

		/// <summary>
		/// 'EditItemTemplate' member name.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.MemberNameEditItemTemplate"]/*'/>
		protected const string MemberNameEditItemTemplate = "EditItemTemplate";

		/// <summary>
		/// 'EditItemTemplate' display name.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.DisplayNameEditItemTemplate"]/*'/>
		protected const string DisplayNameEditItemTemplate = "Edit Item Template ...";

		/// <summary>
		/// 'LayoutMode' member name.
		/// </summary>
		/// <seealso cref="ControlArray{T}.LayoutMode"/>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.MemberNameLayoutMode"]/*'/>
		protected const string MemberNameLayoutMode = "LayoutMode";

		/// <summary>
		/// 'LayoutMode' display name.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.DisplayNameLayoutMode"]/*'/>
		protected const string DisplayNameLayoutMode = "Layout Mode";

		/// <summary>
		/// 'ScaleMode' member name.
		/// </summary>
		/// <seealso cref="ControlArray{T}.ScaleMode"/>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.MemberNameScaleMode"]/*'/>
		protected const string MemberNameScaleMode = "ScaleMode";

		/// <summary>
		/// 'ScaleMode' display name.
		/// </summary>
		/// <include file='WindowsForms\Design\Containers\Control.Array\Include\ControlArrayDesignerActionList.xml' path='docs/doc[@for="ControlArrayDesignerActionList&lt;TItem,TControl,TService&gt;.DisplayNameScaleMode"]/*'/>
		protected const string DisplayNameScaleMode = "Scale Mode";
		#endregion Constants
	}
}
