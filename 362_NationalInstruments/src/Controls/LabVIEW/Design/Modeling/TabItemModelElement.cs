using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Software;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Represents a 'Tab Item'.
    /// </summary>
    [ExportXamlElement("System.Windows.Controls.TabItem")]
	public class TabItemModelElement : ContentControlModelElement
    {
        #region Construction
        /// <summary>
        /// Default constructor for the TabItemModelElement.
        /// </summary>
        public TabItemModelElement()
        {
        }
        #endregion

        #region FrontPanelModelElement Overrides
        /// <summary>
        /// Completes the model's initializing.
        /// </summary>
		protected override void FinishInitializing()
		{
			base.FinishInitializing();
		}

        /// <summary>
        /// Gets a value indicating whether this instance is selectable.
        /// </summary>
        /// <value>Whether the tab item can be selected.</value>
        public override bool Selectable
        {
            get
            {
                // Always false, so a tab item is never selectable on the panel.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the tab item can be resized.
        /// </summary>
        /// <value>Whether the tab item can be resized.</value>
        public override bool Resizable
        {
            get
            {
                // Always false, so a tab item is never resizable.
                return false;
            }
        }
        
        /// <summary>
        /// Create the documentation.
        /// </summary>
        /// <returns>The documentation object.</returns>
        protected override Documentation CreateDocumentation()
        {
            // Documentation for a tab item is keyed to its Header property.
            return new XamlElementDocumentation(this, "Header");
        }

        /// <summary>
        /// Tab item only support text edit if header prop as a string value.
        /// </summary>
        /// <returns>True if the header is empty or a string.</returns>
        public override bool CanEditText()
        {
            var currHeader = GetValueProperty(new PropertyIdentifier("Header"));
            // A null header counts as editable, so a tab with no header can be given text. A
            // header holding anything other than a string is not editable as text.
            return currHeader == null || currHeader is string;
        }

        /// <summary>
        /// Returns the string representation of the IDocObject.
        /// </summary>
        /// <param name="source">Framework element that triggered the text edit dialog.</param>
        /// <returns>The string representation of the IDocObject.</returns>
        public override string GetText(System.Windows.FrameworkElement source)
        {
            if (CanEditText())
            {
                // Returns null when the header is unset.
                return GetValueProperty(new PropertyIdentifier("Header")) as string;
            }
            // A non-string header is reported as an empty string rather than converted.
            return string.Empty;
        }

        /// <summary>
        /// Associates the string representation with an IDocObject.
        /// </summary>
        /// <param name="source">Framework element that triggered the text edit dialog.</param>
        /// <param name="value">The text for the IDocObject to have.</param>
        public override void SetText(System.Windows.FrameworkElement source, string value)
        {
            // There is no CanEditText check, so this replaces any header, including one that is
            // not a string.
            SetValueProperty(new PropertyIdentifier("Header"), value);
        }
        #endregion

        #region ContainerModelElement Reparenting Overrides

        /// <summary>
        /// Can't add a child to a TabItem.
        /// </summary>
        /// <param name="infos">A list of the candidate child, the current parent and the candidate parent.</param>
        /// <returns>True if it can be added to the parent.</returns>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Always false, so the designer never moves an element into a tab item.
            return false;
        }

        /// <summary>
        /// Can't remove a child from a TabItem.
        /// </summary>
        /// <param name="infos">A list of the candidate child, the current parent and the candidate parent.</param>
        /// <returns>True if it can be added to the parent.</returns>
        public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Always false, so the designer never moves an element out of a tab item.
            return false;
        }

        /// <summary>
        /// Indicate if type of XAML control mirrors type of PrimitiveFacade
        /// associated with the control. The tab item never mirrors the
        /// facade type.
        /// </summary>
        /// <param name="type">primitive facade type to check for mirror</param>
        /// <returns>whether or not this control mirrors type facade type.</returns>
        protected override bool RequiresEditTimePresenter(Type type)
        {
            // Always false, whatever facade type is passed.
            return false;
        }

        #endregion

        #region Overrides for Selection and Resize Adorner
        /// <summary>
        /// Returns if a child can be selected. By default children can be selected
        /// but if the element type does not allow it or the parent does not allow
        /// it, then it can't.
        /// </summary>
        protected override bool CanSelectChild
        {
            get
            {
                // Always false, so children of a tab item are never selectable.
                return false;
            }
        }

        /// <summary>
        /// Returns if a child can be resized. By default children can't be directly
        /// resized unless their element type supports it.
        /// </summary>
        protected override bool CanResizeChild
        {
            get
            {
                // Always false, so children of a tab item are never resizable.
                return false;
            }
        }
        #endregion
    }
}
