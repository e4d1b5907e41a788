/*
 * Provides design-time support for a PropertyEditor control: a designer verb, a smart-tag action
 * list, horizontal-only resizing, and two auto-scroll properties hidden from the Properties
 * window. Initialize hooks the component-change service so that deleting the component that the
 * editor's Source points at resets Source to PropertyEditorSource.Empty, and Dispose unhooks it.
 * The action list is built in Initialize, rebuilt in InitializeNewComponent, and handed out
 * through ActionLists. Service requests are answered by the designer itself first, then the base
 * designer, then the component, and finally the component's site.
 */
using System;
using System.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI.Internal.Design.WindowsForms;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    // This is the PropertyEditorDesigner class
    internal class PropertyEditorDesigner : ControlDesigner,
                                            IDesignerActionServiceProvider
    {
        /// <summary>
        /// Left and right sizing only, so the designer shows no top or bottom grab handles and the
        /// height cannot be dragged on the design surface.
        /// </summary>
        private const SelectionRules PropertyEditorSelectionRules = (SelectionRules.Moveable |
                                                                    SelectionRules.Visible |
                                                                    SelectionRules.LeftSizeable |
                                                                    SelectionRules.RightSizeable);
        private const string PropertyNameSource = "Source";
        private const string PropertyAutoScrollMargin = "AutoScrollMargin";
        private const string PropertyAutoScrollMinSize = "AutoScrollMinSize";

        private DesignerActionList[] _actionList;

        public PropertyEditorDesigner() :
            base()
        {
            // Added in the constructor, so the verb exists before Initialize runs; choosing it
            // calls OnEditSource.
            Verbs.Add(new DesignerVerb("Edit Source ...", new EventHandler(OnEditSource)));
        }

        #region Public overrides
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            IComponentChangeService changeProvider = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (changeProvider != null)
            {
                // Without this subscription, Source could keep pointing at a component that has
                // been deleted from the design surface.
                changeProvider.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
            }
            InitializeDesignerActionList();
        }

        protected override void Dispose(bool disposing)
        {
            IComponentChangeService changeProvider = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (changeProvider != null)
            {
                // Removing a newly created delegate works because delegates to the same method on
                // the same instance compare equal.
                changeProvider.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
            }
            base.Dispose(disposing);
        }

        public override SelectionRules SelectionRules
        {
            get { return PropertyEditorSelectionRules; }
        }
        #endregion

        private void OnEditSource(object sender, EventArgs e)
        {
			DesignUtility.LaunchEditor(Component, PropertyNameSource);
        }

        protected virtual void InitializeDesignerActionList()
		{            
			var propertyEditor = Component as PropertyEditor;
		    var actionListService = new PropertyEditorDesignerActionList<
				PropertyEditor,
				PropertyEditorDesigner>(propertyEditor, this);
			_actionList = new DesignerActionList[] { actionListService };
		}

		/// <summary>
		/// Rebuilds the action list before the base runs; because the method is sealed, derived
		/// designers can change the list only through InitializeDesignerActionList.
		/// </summary>
		public sealed override void InitializeNewComponent(IDictionary defaultValues)
		{
			InitializeDesignerActionList();

			base.InitializeNewComponent(defaultValues);
		}

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                var actionLists = new DesignerActionListCollection();
                // Builds a new collection on each call from the virtual GetDesignerActionList, so
                // a derived designer that returns its own array replaces this one.
                actionLists.AddRange(GetDesignerActionList());
                return actionLists;
            }
        }

		protected virtual DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        #region IServiceProvider Members

        /// <summary>
        /// Lookup order: a type this designer is an instance of, such as
        /// IDesignerActionServiceProvider, returns the designer itself; otherwise the base
        /// designer, then the component if it provides services, then the component's site; a null
        /// type returns null.
        /// </summary>
        protected override object GetService(Type serviceType)
        {
            object retval = null;
            if (serviceType != null)
            {
                if (serviceType.IsInstanceOfType(this))
                {
                    retval = this;
                }
                else
                {
                    retval = base.GetService(serviceType);
                }

                if (retval == null && Component is IServiceProvider)
                {
                    retval = ((IServiceProvider)Component).GetService(serviceType);
                }

                if (retval == null && Component != null && Component.Site != null)
                {
                    retval = Component.Site.GetService(serviceType);
                }
            }

            return retval;
        }

        /// <summary>
        /// Exposes the protected lookup through the interface, so the action list that receives
        /// this designer can resolve services through it.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }
        #endregion

        #region Event Handlers
        private void OnComponentRemoved(object sender, ComponentEventArgs e)
        {
            PropertyEditor propertyEditor = Component as PropertyEditor;
            // Only the removal of the exact object held by Source triggers the reset; removing any
            // other component leaves Source unchanged.
            if (propertyEditor != null && e.Component == propertyEditor.Source.Object)
            {
                propertyEditor.Source = PropertyEditorSource.Empty;
            }
        }
        #endregion

        protected override void PostFilterProperties(IDictionary properties)
        {
            // Hides these from the Properties window; removing a key that is absent leaves the
            // dictionary unchanged.
            properties.Remove(PropertyAutoScrollMargin);
            properties.Remove(PropertyAutoScrollMinSize);

            base.PostFilterProperties(properties);
        }
    }
}
