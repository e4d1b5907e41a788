using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// This class does some property migration for StringControl when 
    /// loading a control created with LabVIEW 2009.
    /// </summary>
    [ExportPropertyValidator("StringControl", NamespaceConstants.XamlPresentation)]
    public class StringControlValidator : IPropertyValidator 
    {
        private const string SilverlightSelectionBackgroundName = "SelectionBackground";
        private const string WPFSelectionBackgroundName = "SelectionBrush";

        #region IPropertyValidator Implementation

        /// <summary>
        /// Validates the properties on the xaml element.
        /// </summary>
        /// <param name="elementToValidate">The element to validate.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            Justification = "Default & erroring behavior fine")]
        public void ValidateProperties(TypelessXamlElement elementToValidate)
        {
            // If both names are present, the WPF-named value wins and the Silverlight one is
            // dropped. This way the rename never lands on an existing attribute.
            if (elementToValidate.HasNamedAttribute(SilverlightSelectionBackgroundName))
            {
                if (!elementToValidate.HasNamedAttribute(WPFSelectionBackgroundName))
                {
                    elementToValidate.RenameAttribute(SilverlightSelectionBackgroundName, WPFSelectionBackgroundName);
                }
                else
                {
                    elementToValidate.RemoveNamedAttribute(SilverlightSelectionBackgroundName);
                }
            }
            //In LabVIEW 2009 the Selection Color Property exposed the wrong color
            //The SelectionForeground value was replaced with and new validator was created to remove
            //that when upgrading instances of the control
            string value;
            // SelectionForeground is removed whatever its value. The value read here is not used.
            if (elementToValidate.TryGetNamedAttributeStringValue("SelectionForeground", out value))
            {
                elementToValidate.RemoveNamedAttribute("SelectionForeground");
            }
        }

        #endregion
    }
}
