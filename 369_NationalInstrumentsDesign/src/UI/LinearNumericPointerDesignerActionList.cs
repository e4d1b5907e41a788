using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using NationalInstruments.UI;
using NationalInstruments.UI.WebForms;
using NationalInstruments.Design;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a base class to implement the DesignerActionList for 
    /// LinearNumericPointer controls.
    /// </summary>
    /// <remarks>Use the Designer LinearNumericPointerDesignerActionList instance 
    /// to access the properties you want the developer to see in the designer user interface.</remarks>
    internal abstract class LinearNumericPointerDesignerActionList<TControl, TService> : NumericPointerDesignerActionList<TControl, TService>
        where TControl : class, ILinearNumericPointer
        where TService : IDesignerActionServiceProvider
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="target">Target Control</param>
        /// <param name="designerService">TService object which contains reference to the designer (DesignerActionServiceProvider)</param>
        public LinearNumericPointerDesignerActionList(TControl target, TService designerService) :
            base(target, designerService)
        {
        }

        #region Item Properties
        protected const string MemberNameFillStyle = "FillStyle";
        protected const string DisplayNameFillStyle = "Fill Style";

        protected const string MemberNameFillColor = "FillColor";
        protected const string DisplayNameFillColor = "Fill Color";

        protected const string MemberNameWindowsInteractionMode = "WindowsInteractionMode";
        protected const string MemberNameWebInteractionMode = "WebInteractionMode";
        protected const string MemberNameInteractionMode = "InteractionMode";
        protected const string DisplayNameInteractionMode = "Interaction Mode";

        protected const string MemberNameInvertOrientation = "InvertOrientation";
        protected const string DisplayNameInvertOrientation = "Invert Orientation ...";
        private const string DescriptionInvertOrientation = "Changes the orientation of the control from vertical to horizontal and vice versa.";

        /// <summary>
        /// Gets or sets FillStyle
        /// </summary>
        [Editor(typeof(LinearNumericPointerFillStyleEditor), typeof(UITypeEditor))]
        public FillStyle FillStyle
        {
            get
            {
                return GetPropertyValue<FillStyle>(MemberNameFillStyle);
            }
            set
            {
                SetPropertyValue(MemberNameFillStyle, value);
            }
        }

        /// <summary>
        /// Gets or sets FillColor
        /// </summary>
        public Color FillColor
        {
            get
            {
                return GetPropertyValue<Color>(MemberNameFillColor);
            }
            set
            {
                SetPropertyValue(MemberNameFillColor, value);
            }
        }

        /// <summary>
        /// Gets or sets WindowsInteractionMode
        /// </summary>
        public LinearNumericPointerInteractionModes WindowsInteractionMode
        {
            get
            {
                // Both interaction mode properties read and write the same InteractionMode member,
                // so only the type differs between Windows Forms and web.
                return GetPropertyValue<LinearNumericPointerInteractionModes>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        /// <summary>
        /// Gets or sets WebInteractionMode
        /// </summary>
        public NumericPointerWebInteractionMode WebInteractionMode
        {
            get
            {
                return GetPropertyValue<NumericPointerWebInteractionMode>(MemberNameInteractionMode);
            }
            set
            {
                SetPropertyValue(MemberNameInteractionMode, value);
            }
        }

        /// <summary>
        /// Adds the invert orientation designer verb to the action list.
        /// </summary>
        public void AddInvertOrientationDesignerVerb()
        {
            // The method item name must match the public InvertOrientation method, which the
            // action list invokes by name.
            AddMethodItem(MemberNameInvertOrientation, DisplayNameInvertOrientation, CategoryDefault, DescriptionInvertOrientation, false);
        }

        public void InvertOrientation()
        {
            // Clears the items before the orientation changes, so the panel does not keep entries
            // built for the earlier layout.
            Items.Clear();
            // Does nothing when the designer service does not provide IOrientationProvider.
            IOrientationProvider designerService = DesignerService.GetService(typeof(IOrientationProvider)) as IOrientationProvider;
            if (designerService != null)
            {
                designerService.InvertOrientation();
            }
        }
        #endregion
    }
}
