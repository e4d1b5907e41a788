using System;
using System.ComponentModel;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Base class of DesignerActionList for all ControlArray extended controls.
    /// </summary>
    /// <typeparam name="TItem">Any control used as the item of the control array.</typeparam>
    /// <typeparam name="TControl">ControlArray owning the TItem.</typeparam>
    /// <typeparam name="TService">IDesignerActionServiceProvider</typeparam>
    internal class ControlArrayDesignerActionList<TItem, TControl, TService>
        : DesignerActionListBase<TControl> where TService : IDesignerActionServiceProvider
        where TItem : System.Windows.Forms.Control, ICloneable, INotifyPropertyChanged, new()
        where TControl : ControlArray<TItem>
    {
        #region Constant Member Variables

        /// <summary>
        /// The name of the ItemTemplate property.
        /// </summary>
        protected const string MemberNameItemTemplate = "ItemTemplate";

        /// <summary>
        /// The display name for the custom verb to launch the item template editor.
        /// </summary>
        protected const string DisplayNameItemTemplate = "Edit Item Template ...";

        /// <summary>
        /// The member name alias for the <see cref="EditItemTemplate"/> method.
        /// </summary>
        protected const string MemberNameItemTemplateAlias = "EditItemTemplate";

        /// <summary>
        /// The name of the LayoutMode property.
        /// </summary>
        protected const string MemberNameLayoutMode = "LayoutMode";

        /// <summary>
        /// The display name for the custom verb to configure the layout mode.
        /// </summary>
        protected const string DisplayNameLayoutMode = "Layout Mode";

        /// <summary>
        /// The name of the ScaleMode property.
        /// </summary>
        protected const string MemberNameScaleMode = "ScaleMode";

        /// <summary>
        /// The display name for the custom verb to configure the scale mode.
        /// </summary>
        protected const string DisplayNameScaleMode = "Scale Mode";

        /// <summary>
        /// The display name of the ItemTemplate category.
        /// </summary>
        protected const string CategoryTemplate = "Item Template";

        #endregion

        /// <summary>
        /// Set once in the constructor and never reassigned; may be null, which GetService
        /// tolerates.
        /// </summary>
        TService _designerService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlArrayDesignerActionList&lt;TItem, TControl, TService&gt;"/> class.
        /// </summary>
        /// <param name="target">The component to associate with this action list.</param>
        /// <param name="designerService">Designer service used by this action list.</param>
        public ControlArrayDesignerActionList(TControl target, TService designerService)
            : base(target)
        {
            _designerService = designerService;
        }

        /// <summary>
        /// Designer service used by this action list.
        /// </summary>
        protected TService DesignerService
        {
            get
            {
                return _designerService;
            }
        }

        /// <summary>
        /// Returns the requested service.
        /// </summary>
        /// <returns>
        /// An object that implements the requested service, or null if the service cannot be resolved.
        /// </returns>
        /// <param name="serviceType">An object that specifies the type of service object to get. </param>
        public override object GetService(System.Type serviceType)
        {
            object service = null;

            // The designer service is asked first so that services it exposes, such as the item
            // template, take precedence over the base list's own provider.
            if (DesignerService != null)
            {
                service = DesignerService.GetService(serviceType);
            }

            // Falls back to the base lookup whenever the designer service is absent or returns
            // null for this type.
            if (service == null)
            {
                service = base.GetService(serviceType);
            }

            return service;
        }

        /// <summary>
        /// Return the list of action items for the ControlArray type.
        /// </summary>
        protected override void AddActionItems()
        {
            // Add the appearance items.
            AddPropertyItem(MemberNameLayoutMode, DisplayNameLayoutMode);
            AddPropertyItem(MemberNameScaleMode, DisplayNameScaleMode);

            // The header has to come after the appearance items so that the template actions and
            // the verb added next appear under the Item Template category.
            AddHeaderItem(CategoryTemplate, CategoryTemplate);

            // Add control array specific actions
            AddTemplateActionItems();

            // Always add a custom verb to edit the item template items.
            AddEditItemTemplateDesignerVerb();
        }

        /// <summary>
        /// Add the actions specific to the item template.
        /// </summary>
        protected virtual void AddTemplateActionItems() { }

        /// <summary>
        /// Get/Set the value to the MemberNameLayoutMode property.
        /// </summary>
        public ControlArrayLayoutMode LayoutMode
        {
            get { return GetPropertyValue<ControlArrayLayoutMode>(MemberNameLayoutMode); }
            set { SetPropertyValue(MemberNameLayoutMode, value); }
        }

        /// <summary>
        /// Get/Set the value to the MemberNameScaleMode property.
        /// </summary>
        public ControlArrayScaleMode ScaleMode
        {
            get { return GetPropertyValue<ControlArrayScaleMode>(MemberNameScaleMode); }
            set { SetPropertyValue(MemberNameScaleMode, value); }
        }

        /// <summary>
        /// Add a command to edit the item template of the control array.
        /// </summary>
        public void AddEditItemTemplateDesignerVerb()
        {
            // The method item names EditItemTemplate by its string alias, so renaming that method
            // breaks the verb silently; its description is taken from the ItemTemplate property.
            AddMethodItem(MemberNameItemTemplateAlias, DisplayNameItemTemplate, CategoryTemplate, GetPropertyDescription(MemberNameItemTemplate), false);
        }

        /// <summary>
        /// Edits the item template of the ControlArray.
        /// </summary>
        public void EditItemTemplate()
        {
            // Array item items need to be refreshed since some properties are dynamic.
            Items.Clear();

            // Items is cleared first so the list is rebuilt on next display, because some template
            // properties are dynamic and cached items would show stale values.
            DesignUtility.LaunchEditor(Target, MemberNameItemTemplate);
        }

        /// <summary>
        /// Gets the context objects, including the item template.
        /// </summary>
        public override object[] Context
        {
            get
            {
                // A copy of the base context is made so that appending the item template never
                // alters the array returned by the base class.
                List<object> context = new List<object>(base.Context);
                // Target.ItemTemplate is added unchecked; the context then holds whatever the
                // template is, including null.
                context.Add(Target.ItemTemplate);
                return context.ToArray();
            }
        }
    }
}
