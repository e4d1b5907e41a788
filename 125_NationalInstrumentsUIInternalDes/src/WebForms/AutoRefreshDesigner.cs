using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Web.UI;


using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;

using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design.WebForms
{
    /// <summary>
    /// Type specific designer class for AutoRefresh.
    /// </summary>
    internal class AutoRefreshDesigner : AbstractControlDesigner
    {
        #region Constants

        /// <summary>
        /// The member name of DefaultRefreshItems.
        /// </summary>
        protected const string MemberNameDefaultRefreshItems = "DefaultRefreshItems";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs an AutoRefreshDesigner.
        /// </summary>
        public AutoRefreshDesigner()
            : base()
        {
            // Insert Verbs
            this.Verbs.Insert(0, new System.ComponentModel.Design.DesignerVerb("Edit Default Refresh Items ...", new System.EventHandler(this.OnEditDefaultRefreshItemsClicked)));
        }

        #endregion

        /// <summary>
        /// Gets the HTML markup to be used to represent the control at design time.
        /// </summary>
        /// <returns>The HTML markup to be used to represent the control at design time.</returns>
        public override string GetDesignTimeHtml()
        {
            // Design time always shows a placeholder, because the control has no visual output of
            // its own to render.
            return GetEmptyDesignTimeHtml();
        }

        /// <summary>
        /// Gets the HTML markup for an empty display block.
        /// </summary>
        /// <returns>The HTML markup for an empty display block.</returns>
        protected override string GetEmptyDesignTimeHtml()
        {
            // An empty string is passed, so the placeholder shows only the control's type and ID.
            return CreatePlaceHolderDesignTimeHtml(string.Empty);
        }

        /// <summary>
        /// The action list collection that the list strip should contain.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                DesignerActionListCollection actionCollection = new DesignerActionListCollection();
                // A new collection is built on every get, so AutoShow is reset to false each time
                // the lists are requested.
                actionCollection.AddRange(GetDesignerActionList());
                
                // Do not automatically "show" certain actions... turn those off.
                foreach (DesignerActionList action in actionCollection)
                {
                    // With AutoShow off, the smart-tag panel does not pop up on its own when the
                    // control is dropped.
                    action.AutoShow = false;
                }
                return actionCollection;
            }
        }

        /// <summary>
        /// Allows the designer to take control.
        /// </summary>
        /// <returns>The designer actions.</returns>
        protected virtual DesignerActionList[] GetDesignerActionList()
        {
            AutoRefresh autoRefresh = this.Component as AutoRefresh;
            // If the component is not an AutoRefresh, the action list is built with a null target.
            AutoRefreshDesignerActionList<AutoRefresh> actionList = new AutoRefreshDesignerActionList<AutoRefresh>(autoRefresh);
            return new DesignerActionList[] { actionList };
        }

        #region Event Handlers

        /// <summary>
        /// Event handler for when the designerActionPanel says "Edit DefaultRefreshItems".
        /// </summary>
        private void OnEditDefaultRefreshItemsClicked(object sender, EventArgs e)
        {
            DesignUtility.LaunchEditor(this.Component, MemberNameDefaultRefreshItems);
        }

        #endregion
    }

    /// <summary>
    /// Standard designer actions for AutoRefresh.
    /// </summary>
    internal class AutoRefreshDesignerActionList<TControl> : UIDesignerActionListBase<TControl> where TControl : AutoRefresh
    {
        #region Constants

        #region Categories

        protected const string CategoryAutoRefresh = "AutoRefresh";

        #endregion

        #region Member Names

        protected const string MemberNameEnabled = "Enabled";
        protected const string DisplayNameEnabled = "Enabled";

        protected const string MemberNameInterval = "Interval";
        protected const string DisplayNameInterval = "Interval";

        protected const string MemberNameDefaultRefreshItems = "DefaultRefreshItems";
        protected const string MemberNameEditDefaultRefreshItems = "EditDefaultRefreshItems";
        protected const string DisplayNameEditDefaultRefreshItems = "Edit Default Refresh Items ...";

        #endregion

        #endregion Constants

        #region Constructor

        /// <summary>
        /// Initializes a new instance of AutoRefreshDesignerActionList.
        /// </summary>
        public AutoRefreshDesignerActionList(TControl target):base(target)
        {
        }

        #endregion Constructor

        #region DesignerActionListBase Virtual Method Implementation

        /// <summary>
        /// See <see cref = "DesignerActionListBase{TControl}.AddActionItems"/>
        /// </summary>
        protected override void AddActionItems()
        {   
            // Enabled and Interval appear under the AutoRefresh category; the edit method goes
            // under the base class's default category.
            AddPropertyItem(MemberNameEnabled, DisplayNameEnabled, CategoryAutoRefresh);
            AddPropertyItem(MemberNameInterval, DisplayNameInterval, CategoryAutoRefresh);
            // The method item reuses the description of the DefaultRefreshItems property, so the
            // panel text matches the property grid.
            AddMethodItem(MemberNameEditDefaultRefreshItems, DisplayNameEditDefaultRefreshItems, CategoryDefault, GetPropertyDescription(MemberNameDefaultRefreshItems), false); 
        }

        #endregion

        #region Action Item Property Wrappers

        public bool Enabled
        {
            get { return GetPropertyValue<bool>(MemberNameEnabled); }
            set { SetPropertyValue(MemberNameEnabled, value); }
        }

        /// <summary>
        /// The converter is named by an assembly-qualified string, so the WebForms assembly is
        /// resolved only when the converter is first needed.
        /// </summary>
        [Editor(typeof(TimeSpanEditor), typeof(UITypeEditor))]
        [TypeConverter("NationalInstruments.UI.WebForms.Internal.FormattedTimeSpanConverter, NationalInstruments.UI.WebForms, Version=19.0.0.22, Culture=neutral, PublicKeyToken=dc6ad606294fc298")]
        public System.TimeSpan Interval
        {
            get { return GetPropertyValue<System.TimeSpan>(MemberNameInterval); }
            set { SetPropertyValue(MemberNameInterval, value); }
        }

        #endregion

        #region Action Item Methods

        public void EditDefaultRefreshItems()
        {
            // The cached action items are cleared before the modal editor opens, so the panel
            // rebuilds them afterwards.
            Items.Clear();
            DesignUtility.LaunchEditor(Target, MemberNameDefaultRefreshItems);
        }

        #endregion
    }
}
