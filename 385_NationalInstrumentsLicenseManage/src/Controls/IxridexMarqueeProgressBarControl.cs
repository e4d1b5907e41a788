using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    /// <summary>
    /// Convenience class to register our own 'IXRIDEX' version of the DevEpress MarqueeProgressBarControl control.
    /// </summary>
    [ToolboxItem(true)]
    internal class IxridexMarqueeProgressBarControl : MarqueeProgressBarControl
    {
        /// <summary>
        /// Initializes static members of the <see cref="IxridexMarqueeProgressBarControl"/> class.
        /// </summary>
        static IxridexMarqueeProgressBarControl()
        {
            // Registration has to happen before the first control is built, so the editor name
            // returned by EditorTypeName can be found.
            IxridexRepositoryItemMarqueeProgressBar.Register();
        }

        /// <summary>
        /// Gets the unique name of the editor. 
        /// </summary>
        /// <remarks>IxridexMarqueeProgressBarControl cannot be found if we don't explicitly
        /// override this property.</remarks>
        public override string EditorTypeName
        { 
            get
            {
                // This name must equal the name passed to EditorClassInfo in Register; otherwise
                // the editor lookup does not find this control.
                return typeof(IxridexMarqueeProgressBarControl).Name;
            }
        }

        /// <summary>
        /// Gets an editor's properties. Is accessible from the sample's Properties panel.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new IxridexRepositoryItemMarqueeProgressBar Properties
        {
            // The cast returns the Ixridex repository item because the registered class info pairs
            // this control with IxridexRepositoryItemMarqueeProgressBar.
            get { return base.Properties as IxridexRepositoryItemMarqueeProgressBar; }
        }

        /// <summary>
        /// Gets or sets the editor's value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value; }
        }

        /// <summary>
        /// Custom repository item that allows additional property settings.
        /// </summary>
        [UserRepositoryItem("Register")]
        internal class IxridexRepositoryItemMarqueeProgressBar : RepositoryItemMarqueeProgressBar
        {
            /// <summary>
            /// The default speed of the marque animation.
            /// </summary>
            private const int DefaultMarqueeAnimationSpeed = 50;

            /// <summary>
            /// Initializes static members of the <see cref="IxridexRepositoryItemMarqueeProgressBar"/> class.
            /// </summary>
            static IxridexRepositoryItemMarqueeProgressBar()
            {
                // The repository item also registers on its own, so a standalone repository item
                // works even if the control type was never touched.
                Register();
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="IxridexRepositoryItemMarqueeProgressBar"/> class.
            /// </summary>
            public IxridexRepositoryItemMarqueeProgressBar()
            {
                this.MarqueeAnimationSpeed = DefaultMarqueeAnimationSpeed;
            }

            /// <summary>
            /// Gets the unique name of the editor. 
            /// </summary>
            /// <remarks>IxridexMarqueeProgressBarControl cannot be found if we don't explicitly
            /// override this property.</remarks>
            public override string EditorTypeName
            {
                get
                {
                    return typeof(IxridexMarqueeProgressBarControl).Name;
                }
            }

            /// <summary>
            /// Gets or sets the speed of the marquee animation.
            /// </summary>
            [DefaultValue(DefaultMarqueeAnimationSpeed)]
            public new int MarqueeAnimationSpeed
            {
                get
                {
                    return base.MarqueeAnimationSpeed;
                }

                set
                {
                    base.MarqueeAnimationSpeed = value;
                }
            }

            /// <summary> Registers the repository item and its associated classes. </summary> 
            public static void Register()
            {
                // Both static constructors call this, so Editors.Add can run more than once for
                // the same name.
                EditorRegistrationInfo.Default.Editors.Add(
                    new EditorClassInfo(
                        typeof(IxridexMarqueeProgressBarControl).Name,
                        typeof(IxridexMarqueeProgressBarControl),
                        typeof(IxridexRepositoryItemMarqueeProgressBar),
                        typeof(MarqueeProgressBarViewInfo),
                        new ProgressBarPainter(),
                        true));
            }
        }
    }
}
