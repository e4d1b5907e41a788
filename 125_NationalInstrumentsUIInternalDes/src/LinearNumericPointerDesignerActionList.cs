/*
 * Serves as the shared smart-tag base for linear numeric pointer controls, adding fill style, fill
 * color, interaction mode and invert-orientation support. Its properties relay to the target by
 * member name through GetPropertyValue and SetPropertyValue. FillStyle is edited with
 * LinearNumericPointerFillStyleEditor, so its previews use the pointer's own colors. Derived lists
 * call AddInvertOrientationDesignerVerb to add the Invert Orientation entry. That entry's method,
 * InvertOrientation, hands the work to an IOrientationProvider obtained from the designer service.
 */
using System.Drawing.Design;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.UI.Internal.Design
{
    internal abstract class LinearNumericPointerDesignerActionList<TControl, TService> : NumericPointerDesignerActionList<TControl, TService>
        where TControl : class, ILinearNumericPointer
        where TService : NationalInstruments.Internal.Design.IDesignerActionServiceProvider
    {
        #region Constants

        protected const string MemberNameFillStyle = "FillStyle";
        protected const string DisplayNameFillStyle = "Fill Style";
        protected const string MemberNameFillColor = "FillColor";
        protected const string DisplayNameFillColor = "Fill Color";
        /// <summary>
        /// The two platform-specific names label separate action-list properties. Both properties
        /// read and write the one target member named by MemberNameInteractionMode, each typed for
        /// its own platform's enum.
        /// </summary>
        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";
        protected const string MemberNameInteractionMode = "InteractionMode";
        protected const string DisplayNameInteractionMode = "Interaction Mode";

        protected const string MemberNameInvertOrientation = "InvertOrientation";
        protected const string DisplayNameInvertOrientation = "Invert Orientation ...";
        private const string DescriptionInvertOrientation = "Changes the orientation of the control from vertical to horizontal and vice versa.";
        #endregion

        #region Constructor

        public LinearNumericPointerDesignerActionList(TControl target, TService designerService) : base(target, designerService)
        {
        }

        #endregion

        #region Public Members

        [System.ComponentModel.Editor(typeof(LinearNumericPointerFillStyleEditor), typeof(UITypeEditor))]
        public NationalInstruments.UI.FillStyle FillStyle
        {
            get { return GetPropertyValue<NationalInstruments.UI.FillStyle>(MemberNameFillStyle); }
            set { SetPropertyValue(MemberNameFillStyle, value); }
        }

        public System.Drawing.Color FillColor
        {
            get { return GetPropertyValue<System.Drawing.Color>(MemberNameFillColor); }
            set { SetPropertyValue(MemberNameFillColor, value); }
        }

        public LinearNumericPointerInteractionModes WindowsInteractionMode
        {
            get { return GetPropertyValue<LinearNumericPointerInteractionModes>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }

        public NumericPointerWebInteractionMode WebInteractionMode
        {
            get { return GetPropertyValue<NumericPointerWebInteractionMode>(MemberNameInteractionMode); }
            set { SetPropertyValue(MemberNameInteractionMode, value); }
        }

        /// <summary>
        /// This method is used to add an Invert orientation verb to the Tools menu of a control.
        /// This method should be called by all derived class designeractionlist 
        /// that require a Invert orientation menu item.
        /// </summary>
        public void AddInvertOrientationDesignerVerb()
        {
            // MemberNameInvertOrientation equals the name of the InvertOrientation method below,
            // which the added entry stands for.
            AddMethodItem(MemberNameInvertOrientation, DisplayNameInvertOrientation, CategoryDefault, DescriptionInvertOrientation,false);
        }

        /// <summary>
        /// Launches the orientation editor.
        /// </summary>
        public void InvertOrientation()
        {
            // When no IOrientationProvider is available, the list is still cleared and the
            // orientation stays unchanged.
            Items.Clear();
            IOrientationProvider provider = DesignerService.GetService(typeof (IOrientationProvider)) as IOrientationProvider;
            if (provider != null)
            {
                provider.InvertOrientation();
            }
        }

        #endregion
    }
}
