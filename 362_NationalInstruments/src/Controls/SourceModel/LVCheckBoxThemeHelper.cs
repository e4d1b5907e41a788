using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Windows;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Helper for generating themes for checkboxes in the palette that are not in our skin
    /// </summary>
    [ExposeAttachedProperties(typeof(LVCheckBoxThemeHelper), FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public class LVCheckBoxThemeHelper: Element
    {
        // NOTE: We directly use a URI path in this class (PathToErrorStatusDisplayImages). In theory we shouldn't, since this class has no IDE dependency.
        // But since there is a fixed strong reference to the Customization DLL path, we cannot fix this easily. Once OD and LV become truly interoperable,
        // we can fix this and make things more elegant.
        private readonly static string PathToErrorStatusDisplayImages = "/NationalInstruments.Controls.SkinProviders.Booleans;component/IDESkins/Resources/errorClusterStatus_IDE_9Grid.xml";
        /// <summary>
        /// The attached property is exposed under this name in ThisNamespace, and it uses the
        /// boolean serializer with a default of false.
        /// </summary>
        private const string DisplayAsErrorStatusName = "DisplayAsErrorStatus";

        private static readonly PropertySymbol DisplayAsErrorStatusSymbol = ExposeEnlistedAttachedProperty(XName.Get(DisplayAsErrorStatusName, FrontPanelNamespaceSchema.ParsableNamespaceName),
            PropertySerializers.BooleanSerializer, false, typeof(bool));

        /// <summary>
        /// Returns the 9grid used to visually represent an Error Status on a Boolean Status Display
        /// </summary>
        private static ControlDesign GetErrorStatusDisplayDesign()
        {
            // The design is loaded again from the nine-grid resource on every call and is not
            // cached.
            return ControlDesign.LoadFrom(NineGridParsing.ParseUri(PathToErrorStatusDisplayImages));
        }

        /// <summary>
        /// Returns whether or not a boolean status display is enlisted to display as an error status
        /// </summary>
        internal static bool GetDisplayAsErrorStatus(Object item)
        {
            // A null item, or one with no value for this property, counts as not enlisted. The
            // cast assumes the stored value is a bool.
            return (bool)(item?.GetPropertyValue(DisplayAsErrorStatusSymbol) ?? false);
        }

        /// <summary>
        /// Updates the visual for a Boolean Status Display that has been enlisted to display as an error status
        /// </summary>
        internal static void UpdateVisualForErrorStatusDisplay(FrameworkElement errorClusterStatusDisplay)
        {
            // This must match GenerateXamlForErrorStatusDisplay: the screen and the generated
            // markup both set the same design and clear the same two images.
            CommonRenderProperties.SetControlDesign(errorClusterStatusDisplay, GetErrorStatusDisplayDesign());
            // Clearing the indeterminate and placeholder images removes visuals that the
            // error-status design does not replace.
            BooleanRenderProperties.SetIndeterminateImage(errorClusterStatusDisplay, null);
            CommonRenderProperties.SetContentPlaceholderImage(errorClusterStatusDisplay, null);
        }

        /// <summary>
        /// Generates the XAML necessary for a Boolean Status Display that has been enlisted to display as an error status
        /// </summary>
        internal static void GenerateXamlForErrorStatusDisplay(TypelessXamlElement xaml)
        {
            var controlDesign = ReflectionHelpers.GetXmlnsFromType(typeof(CommonRenderProperties));
            var booleanRenderProps = ReflectionHelpers.GetXmlnsFromType(typeof(BooleanRenderProperties));
            // This markup extension is written using the ControlDesign type from
            // NationalInstruments.Core, with the image path as its Value parameter.
            var rootNamespace = new NameWithNamespace("ControlDesign", "clr-namespace:NationalInstruments.Controls;assembly=NationalInstruments.Core");
            // The attribute names are built as Owner.Property from the dependency property names,
            // so renaming a property changes the generated markup too.
            var indeterminateImage = "BooleanRenderProperties."+BooleanRenderProperties.IndeterminateImageProperty.Name;
            var contentPlaceholderImage = "CommonRenderProperties." + CommonRenderProperties.ContentPlaceholderImageProperty.Name;
            var controlDesignProperty = "CommonRenderProperties." + CommonRenderProperties.ControlDesignProperty.Name;
            var valueParameterName = "Value";
            // Add the 9slice image path as the value of the ControlDesign
            var slice = new MarkupExtension
            {
                Name = rootNamespace
            };
            slice.Properties.Add(new NameWithNamespace(valueParameterName, string.Empty), PathToErrorStatusDisplayImages);
            xaml.AttributePropertyValues.Add(new NameWithNamespace(controlDesignProperty, controlDesign), slice);
            // Remove the visuals that would be created by an unsupported flat ring cap. We do not have our own 9slice images for normal display state,
            // so we remove it entirely
            xaml.AttributePropertyValues.Add(new NameWithNamespace(indeterminateImage, booleanRenderProps), "{x:Null}");
            // ContentPlaceholderImage uses the xmlns of CommonRenderProperties, because that is
            // the class that declares it.
            xaml.AttributePropertyValues.Add(new NameWithNamespace(contentPlaceholderImage, controlDesign), "{x:Null}");
        }
    }
}
