using System;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using NationalInstruments.Design;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using PropertyEditorControl = NationalInstruments.UI.WindowsForms.PropertyEditor;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a framework for building and displaying verbs for the PropertyEditor control.
    /// </summary>
    /// <typeparam name="TControl">The type of control.</typeparam>
    /// <typeparam name="TService">The service type.</typeparam>
    internal class PropertyEditorDesignerActionList<TControl, TService> : DesignerActionListBase<TControl>
        where TControl : PropertyEditorControl
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// The member name for the source property.
        /// </summary>
        protected const string MemberNameSource = "Source";

        /// <summary>
        /// Display name for the source property.
        /// </summary>
        protected const string DisplayNameSource = "Source";

        private TService _designerService;

        /// <summary>
        /// Creates a new instance of the PropertyEditorDesignerActionList class.
        /// </summary>
        /// <param name="target">The target control.</param>
        /// <param name="designerService">The designer service.</param>
        public PropertyEditorDesignerActionList(TControl target, TService designerService) : base(target)
        {
            _designerService = designerService;
        }

        /// <summary>
        /// The designer service.
        /// </summary>
        protected TService DesignerService
        {
            get { return _designerService; }
        }

        /// <summary>
        /// Adds items.
        /// </summary>
        protected override void AddActionItems()
        {
            AddPropertyItem(MemberNameSource, DisplayNameSource);
        }

        /// <summary>
        /// Gets or sets the Source property.
        /// </summary>
        public PropertyEditorSource Source
        {
            get { return GetPropertyValue<PropertyEditorSource>(MemberNameSource); }
            set { SetPropertyValue(MemberNameSource, value); }
        }

        /// <summary>
        /// Gets the specified service object.
        /// </summary>
        /// <param name="serviceType">The service type.</param>
        /// <returns>The service object.</returns>
        public override object GetService(Type serviceType)
        {
            // The designer service is asked first and this list's own lookup is only the fallback,
            // so services from the designer take precedence.
            object service = null;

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
    }
}
