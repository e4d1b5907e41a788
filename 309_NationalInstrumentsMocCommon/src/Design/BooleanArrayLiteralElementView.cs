using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Boolean literal visual for display boolean array.
    /// </summary>
    public class BooleanArrayLiteralElementView : Design.BooleanLiteralControl, NationalInstruments.Design.ISizeBehavior
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanArrayLiteralElementView"/> class.
        /// </summary>
        public BooleanArrayLiteralElementView()
        {
            // Uses its own style key rather than the BooleanLiteralControl one.
            DefaultStyleKey = typeof(BooleanArrayLiteralElementView);
            // The image starts out matching the current Value, since OnValueChanged only runs on
            // later changes.
            this.BackgroundImage = new SimpleResourceImageData(TrueOrFalseImageDataPath);
            TypeDefinitionIcon = new SimpleResourceImageData("Resources/TypeDef_Source");
            // Keeps the bounds set by layout but will not shrink below the minimum size.
            SizeBehavior = new NationalInstruments.Design.ViewControlsSizeBehavior(this) { ViewSizeMode = NationalInstruments.Design.ViewSizeMode.MaintainBoundsAndMinimumSize };
            // Sizing is started here, so the behavior is active for as long as the view exists.
            SizeBehavior.Start();
        }

        /// <summary>
        /// Gets the size behavior.
        /// </summary>
        public NationalInstruments.Design.ViewControlsSizeBehavior SizeBehavior { get; }

        /// <summary>
        /// Boolean Literal Background Image dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty BackgroundImageProperty
           = System.Windows.DependencyProperty.Register("BackgroundImage", typeof(NineGridData), typeof(BooleanArrayLiteralElementView), null);

        /// <summary>
        /// Background Image to be displayed
        /// </summary>
        public NineGridData BackgroundImage
        {
            get { return (NineGridData)GetValue(BackgroundImageProperty); }
            set { SetValue(BackgroundImageProperty, value); }
        }

        /// <summary>
        /// Type Definition Icon dependency property.
        /// </summary>
        public static readonly DependencyProperty TypeDefinitionIconProperty =
            DependencyProperty.Register("TypeDefinitionIcon", typeof(NineGridData), typeof(BooleanArrayLiteralElementView), null);

        /// <summary>
        /// Type Definition Icon to be displayed
        /// </summary>
        public NineGridData TypeDefinitionIcon
        {
            get { return (NineGridData)GetValue(TypeDefinitionIconProperty); }
            set { SetValue(TypeDefinitionIconProperty, value); }
        }

        /// <summary>
        /// IsConnectedToTypeDefinition dependency property.
        /// </summary>
        public static readonly DependencyProperty IsConnectedToTypeDefinitionProperty =
            DependencyProperty.Register("IsConnectedToTypeDefinition", typeof(bool), typeof(BooleanArrayLiteralElementView), new PropertyMetadata(false));

        /// <summary>
        /// Is true if the view model has a link to a type definition.
        /// </summary>
        public bool IsConnectedToTypeDefinition
        {
            get { return (bool)GetValue(IsConnectedToTypeDefinitionProperty); }
            set { SetValue(IsConnectedToTypeDefinitionProperty, value); }
        }

        /// <summary>
        /// Builds a fresh image for the new value each time; the old value is not used.
        /// </summary>
        protected override void OnValueChanged(bool oldValue, bool newValue)
        {
            this.BackgroundImage = new SimpleResourceImageData(TrueOrFalseImageDataPath);
        }

        /// <summary>
        /// Get The Image URL If Value property is True or False.
        /// </summary>
        private string TrueOrFalseImageDataPath
        {
            get
            {
                // The images come without nubs, since array elements show no terminals.
                if (!Value)
                {
                    return "Resources/Diagram/Constants/FalseConstant_NoNub";
                }
                else
                {
                    return "Resources/Diagram/Constants/TrueConstant_NoNub";
                }
            }
        }
    }
}
