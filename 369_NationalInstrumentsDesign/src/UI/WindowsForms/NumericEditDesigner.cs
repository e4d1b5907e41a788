using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Design;

namespace NationalInstruments.Design.UI.WindowsForms
{
    /// <summary>
    /// ControlDesigner for NationalInstruments.UI.WindowsForms.NumericEdit
    /// </summary>
    internal class NumericEditDesigner : ControlDesigner, IDesignerActionServiceProvider
    {
        ///<summary>
        ///SelectionRules
        ///</summary>
        public override SelectionRules SelectionRules
        {
            get
            {
                return NumericEditSelectionRules;
            }
        }

        #region Initialization & Setup
        /// <summary>
        /// Only horizontal resizing is allowed: the top and bottom edges carry no sizing handle, so
        /// the height cannot be dragged in the designer.
        /// </summary>
        private const SelectionRules NumericEditSelectionRules = SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;

        /// <summary>
        /// Built in Initialize and again in InitializeNewComponent, so the ActionLists property
        /// always reads a list built against the current control.
        /// </summary>
        DesignerActionList[] _actionList;

        // Member & Display Names
        private const string PropertyNameFormatMode = "FormatMode";


        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.Design.UI.WindowsForms.NumericEditDesigner"/> class.
        /// </summary>
        public NumericEditDesigner()
            : base()
        {
            // The verb is added in the constructor, before any component is attached, so the
            // handler must read this.Control only when it is clicked.
            Verbs.Add(new DesignerVerb("Edit Format Mode ...", new EventHandler(OnEditFormatMode)));
        }
        
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="component"></param>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // The action list must exist before ActionLists is first queried; otherwise
            // GetDesignerActionList would return null to AddRange.
            InitializeDesignerActionList();
        }
        #endregion

        #region DesignerVerb Event Handlers
        private void OnEditFormatMode(object sender, EventArgs e)
        {
            DesignUtility.LaunchEditor(this.Control, NumericEditDesigner.PropertyNameFormatMode);
        }
        #endregion

        /// <summary>
        /// Creates the appropriate DesignerActionList object.
        /// </summary>
        protected virtual void InitializeDesignerActionList()
        {
            // If the control is not a Windows Forms NumericEdit, c is null and the action list is
            // built with a null target.
            NationalInstruments.UI.WindowsForms.NumericEdit c = Control as NationalInstruments.UI.WindowsForms.NumericEdit;

            NumericEditDesignerActionList<NationalInstruments.UI.WindowsForms.NumericEdit, NumericEditDesigner> list =
                new NumericEditDesignerActionList<NationalInstruments.UI.WindowsForms.NumericEdit, NumericEditDesigner>(c, this);

            _actionList = new DesignerActionList[] { list };
        }

        /// <summary>
        /// Initialize defaults for the newly created instance.
        /// </summary>
        /// <param name="defaultValues"></param>
        public sealed override void InitializeNewComponent(IDictionary defaultValues)
        {
            // Rebuilt before the base call so that the list targets the component as it is being
            // created, not the one from an earlier Initialize.
            InitializeDesignerActionList();
            base.InitializeNewComponent(defaultValues);
        }

        /// <summary>
        /// Gets the action list for the control.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // A new collection is built on every read, so callers never share or change the
                // stored array.
                DesignerActionListCollection alc = new DesignerActionListCollection();
                alc.AddRange(GetDesignerActionList());

                return alc;
            }
        }

        /// <summary>
        /// Gets the action list for the control.
        /// </summary>
        /// <returns></returns>
        protected virtual DesignerActionList[] GetDesignerActionList()
        {
            return _actionList;
        }

        #region IDesignerActionServiceProvider Interface
        /// <summary>
        /// Used by consumers querying for services the control may provide.
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        protected override object GetService(Type serviceType)
        {
            // service object to return from this function.
            object service = null;

            // A null service type yields null without asking the base designer, the component or
            // its site.
            if (serviceType != null)
            {
                // first the ControlDesigner are checked.
                // if the control designer provides a service of this type, then
                // that type is used.

                if (serviceType.IsInstanceOfType(this))
                {
                    service = this;
                }
                else
                {
                    // The base designer is asked before the component and its site, so services it
                    // provides take precedence over theirs.
                    service = base.GetService(serviceType);
                }

                // next is the Component is checked
                // if the Component is also a service provider, get the service
                // using the component's GetService function

                if (service == null && (Component is IServiceProvider))
                {
                    // The component and then its site are tried only while nothing has been found
                    // yet; the first non-null result wins.
                    service = ((IServiceProvider)Component).GetService(serviceType);
                }

                // next the Component's site is checked.
                // if the Component's Site is not null, acquire the service
                // from the site directly.

                if (service == null && Component != null && Component.Site != null)
                {
                    service = Component.Site.GetService(serviceType);
                }
            }

            // return the service object if one was found.
            return service;
        }

        /// <summary>
        /// Used by consumers querying for services the control may provide.
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        object IServiceProvider.GetService(Type serviceType)
        {
            // The explicit interface member sends to the protected override, so lookups through
            // IServiceProvider follow the same search order.
            return this.GetService(serviceType);
        }
        #endregion

    }
}
