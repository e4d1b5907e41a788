/*
 * Base smart-tag action list for Boolean controls. It exposes on and off colors, interaction mode
 * and value as panel properties. These read and write the target control's members by name through
 * GetPropertyValue and SetPropertyValue. Subclasses are concrete per control and service type.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using NationalInstruments;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
	internal abstract class BooleanDesignerActionList<TControl, TService> :
		ControlBaseDesignerActionList<TControl, TService> where TControl : class, IBoolean
		where TService : IDesignerActionServiceProvider
	{
		#region Constructors
		public BooleanDesignerActionList(TControl target, TService designerService)
			: base(target, designerService)
		{
		}
        #endregion

		#region Language Specific Member Names / Descriptions

		#region OnColor
		/// <summary>
		/// Each MemberName constant must match a property name on the target control, since lookups
		/// are by string; the DisplayName constants hold the matching label text.
		/// </summary>
		protected const string MemberNameOnColor = "OnColor";
		protected const string DisplayNameOnColor = "On Color";
		#endregion

		#region OffColor
		protected const string MemberNameOffColor = "OffColor";
		protected const string DisplayNameOffColor = "Off Color";
		#endregion

		#region InteractionMode
		protected const string MemberNameInteractionMode = "InteractionMode";
		protected const string DisplayNameInteractionMode = "Interaction Mode";
		#endregion

        /// <summary>
        /// These name the action list's own two interaction mode properties, not members of the
        /// control.
        /// </summary>
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";
        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";
        
		#region Value
		protected const string MemberNameValue = "Value";
		protected const string DisplayNameValue = "Value";
		#endregion

		#endregion

		#region Properties
		/// <summary>
		/// Repaint refreshes the panel after a change so previews show the new color.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public Color OnColor
		{
			get { return GetPropertyValue<Color>(MemberNameOnColor); }
			set { SetPropertyValue(MemberNameOnColor, value); }
		}

		[RefreshProperties(RefreshProperties.Repaint)]
		public Color OffColor
		{
			get { return GetPropertyValue<Color>(MemberNameOffColor); }
			set { SetPropertyValue(MemberNameOffColor, value); }
		}
		
		/// <summary>
		/// Both interaction mode properties read and write the control's InteractionMode member,
		/// each typed with a different enum.
		/// </summary>
		public BooleanInteractionMode WindowsInteractionMode
		{
			get { return GetPropertyValue<BooleanInteractionMode>(MemberNameInteractionMode); }
			set { SetPropertyValue(MemberNameInteractionMode, value); }
		}

        public BooleanWebInteractionMode WebInteractionMode
        {
            get { return GetPropertyValue<BooleanWebInteractionMode>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }

		/// <summary>
		/// The drop-down editor draws each Boolean choice with the control's own switch or LED
		/// style.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Editor(typeof(BooleanValueEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public bool Value
		{
			get { return GetPropertyValue<bool>(MemberNameValue); }
			set { SetPropertyValue(MemberNameValue, value); }
		}
		#endregion
	}
}
