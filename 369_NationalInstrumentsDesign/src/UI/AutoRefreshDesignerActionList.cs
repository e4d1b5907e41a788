using System;
using System.ComponentModel;
using System.Drawing.Design;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Defines properties and methods used by the designer action list associated with an
	/// AutoRefresh control.
	/// </summary>
	/// <typeparam name="TControl">The AutoRefresh control type.</typeparam>
	class AutoRefreshDesignerActionList<TControl> : DesignerActionListBase<TControl>
		where TControl : AutoRefresh
	{
		/// <summary>
		/// The string value of the AutoRefresh category.
		/// </summary>
		protected const string CategoryAutoRefresh = "AutoRefresh";

		/// <summary>
		/// The string value of the Enabled member name.
		/// </summary>
		protected const string MemberNameEnabled = "Enabled";

		/// <summary>
		/// The string value of the Enabled display name.
		/// </summary>
		protected const string DisplayNameEnabled = "Enabled";

		/// <summary>
		/// The string value of the Interval member name.
		/// </summary>
		protected const string MemberNameInterval = "Interval";

		/// <summary>
		/// The string value of the Interval display name.
		/// </summary>
		protected const string DisplayNameInterval = "Interval";

		/// <summary>
		/// The string value of the DefaultRefreshItems member name.
		/// </summary>
		protected const string MemberNameDefaultRefreshItems = "DefaultRefreshItems";

		/// <summary>
		/// The string value of the DefaultRefreshItems (alias) member name.
		/// </summary>
		protected const string MemberNameDefaultRefreshItemsAlias = "EditDefaultRefreshItems";

		/// <summary>
		/// The string value of the Edit Default Refresh Items ... display name.
		/// </summary>
		protected const string DisplayNameDefaultRefreshItems = "Edit Default Refresh Items ...";

		/// <summary>
		/// Initializes a new instance of the AutoRefreshDesignerActionList class with the
		/// specified target control.
		/// </summary>
		/// <param name="target">The target control.</param>
		public AutoRefreshDesignerActionList(TControl target) : base(target)
		{
		}

		/// <summary>
		/// Adds the action items to the list.
		/// </summary>
		protected override void AddActionItems()
		{
			// Enabled and Interval are offered in the AutoRefresh category, while the
			// refresh-items editor goes under the default category.
			AddPropertyItem(MemberNameEnabled, DisplayNameEnabled, CategoryAutoRefresh);
			AddPropertyItem(MemberNameInterval, DisplayNameInterval, CategoryAutoRefresh);
			// The method item is registered under the alias name, which must match the public
			// method EditDefaultRefreshItems for the panel to invoke it; its description is
			// borrowed from the DefaultRefreshItems property.
			AddMethodItem(MemberNameDefaultRefreshItemsAlias, DisplayNameDefaultRefreshItems,
				CategoryDefault, GetPropertyDescription(MemberNameDefaultRefreshItems), false);
		}

		#region Designer-Defined Properties

		/// <summary>
		/// Gets or sets a value indicating whether the AutoRefresh control is enabled.
		/// </summary>
		public bool Enabled
		{
			get { return this.GetPropertyValue<bool>(MemberNameEnabled); }
			set { SetPropertyValue(MemberNameEnabled, value); }
		}

		/// <summary>
		/// Gets or sets the interval between refreshes.
		/// </summary>
		[TypeConverter("NationalInstruments.UI.WebForms.Internal.FormattedTimeSpanConverter, " +
			"NationalInstruments.UI.WebForms, Version=8.1.20.472, Culture=neutral, PublicKeyToken=4544464cdeaab541")]
		[Editor(typeof(TimeSpanEditor), typeof(UITypeEditor))] 
		public TimeSpan Interval
		{
			get { return this.GetPropertyValue<TimeSpan>(MemberNameInterval); }
			set { SetPropertyValue(MemberNameInterval, value); }
		}

		#endregion

		#region Designer-Defined Methods

		/// <summary>
		/// Launches an editor for the default refresh items.
		/// </summary>
		public void EditDefaultRefreshItems()
		{
			// The cached action items are cleared before the editor opens so the panel rebuilds
			// them afterwards.
			Items.Clear();
			DesignUtility.LaunchEditor(Target, MemberNameDefaultRefreshItems);
		}

		#endregion
	}
}
