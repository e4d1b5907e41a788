using System;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Software;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    /// <summary>
    /// Encapsulates a System.Windows.Shapes.Rectangle.
    /// </summary>
	[ExportXamlElement("System.Windows.Shapes.Rectangle")]
	public class RectangleModelElement : FrontPanelModelElement, IDropObject, ISuppressTabStopRibbonContent, IProvidePropertyBindingBehavior
	{
        #region Drag/Drop Support

		/// <summary>
		/// Gets whether this element can participate in a drag/drop operation.
		/// </summary>
		bool IDropObject.IsDropObject
		{
			// Always true, so every rectangle can take part in drag and drop.
			get { return true; }
		}
		#endregion

		#region FPElement Overrides
		/// <summary>
		/// Indicates that the control can support a custom path.
		/// </summary>
		public override bool IsCandidatePath
		{
			get
			{
				return true;
			}
		}
        #endregion

        #region ISuppressTabStopRibbonContent

        /// <summary>
        /// Indicates this element should be hidden completely from the tab stop
        /// panel.
        /// </summary>
        public bool HideTabStop
        {
            // Always true, so rectangles never show up in the tab stop panel.
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Indicates that a property should be set to a property of the same
        /// name on its proxied element.
        /// </summary>
        /// <returns>
        /// Returns false if identifier is the IsHitTestVisible identifier since
        /// this is not supported in silverlight due to being an internal 
        /// property. Otherwsie, pushes normaly. 
        /// </returns>
        protected override bool ShouldPushPropertyToProxyElement(
            PropertyIdentifier identifier, ProxiedElementEntry entry)
        {
            // Matched by name alone, so any identifier called IsHitTestVisible is held back,
            // whatever type declares it; every other property follows the base rule.
            if (identifier.Name == "IsHitTestVisible")
                return false;

            return base.ShouldPushPropertyToProxyElement(identifier, entry);
        }

        /// <summary>
		/// Lets the LabVIEW shell editor implementation know that this object
		/// should be treated as a shape and should appear as a source in data
		/// binding dialogs.
		/// </summary>
		public IPropertyTypeModerator CreateModerator()
		{
			// Every rectangle shares one moderator instance, which holds no per-element state.
			return ShapePropertyTypeModerator.Singleton;
		}

        /// <summary>
        /// Implements GetControlTypeInCategory from Panel. For the
        /// RectangleModelElement, the reflected type and type in category
        /// is always the reflected type. 
        /// </summary>
        /// <param name="propertyName">propertyName that invoked this, ignored</param>
        /// <param name="propertyType">propertyType that invoked this, ignored</param>
        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            // Both arguments are ignored, because the category type never varies with the bound
            // property or its data type.
            return ReflectedType;
        }
    }
}
