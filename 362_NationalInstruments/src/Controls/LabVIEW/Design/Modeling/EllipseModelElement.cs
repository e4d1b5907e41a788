namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.LabVIEW.Design;
    using NationalInstruments.LabVIEW.Editor.Interfaces;
    using NationalInstruments.LabVIEW.VI.Design;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using System;
    
    /// <summary>
    /// Defines the source model for the Ellipse shape.
    /// </summary>
    [ExportXamlElement("System.Windows.Shapes.Ellipse")]
    public class EllipseModelElement : FrontPanelModelElement, IDropObject, ISuppressTabStopRibbonContent, IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// Reported as a drop object through the explicit interface only, so it is reachable just
        /// through IDropObject.
        /// </summary>
        bool IDropObject.IsDropObject
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether this model element is a candidate path.
        /// </summary>   
        public override bool IsCandidatePath
        {
            get
            {
                // Always a candidate path, regardless of state.
                return true;
            }
        }

        /// <inheritdoc />
        public bool HideTabStop => true;

        /// <summary>
        /// Determines whether a value should be pushed 
        /// to a proxy element. This method returns true if
        /// the value of the given property should be pushed, False otherwise.
        /// </summary>
        /// <param name="identifier">Identifier for the property. This includes the name and reflected type.</param>
        /// <param name="entry">The entry with which to push the value.</param>
        /// <returns>True if the value of the given property should be pushed, false otherwise.</returns>
        protected override bool ShouldPushPropertyToProxyElement(PropertyIdentifier identifier, ProxiedElementEntry entry)
        {
            // Hit testing is never pushed to the proxy, so the design-time shape keeps its own
            // hit-test behaviour whatever value the model holds.
            if (identifier.Name == "IsHitTestVisible")
            {
                return false;
            }

            return base.ShouldPushPropertyToProxyElement(identifier, entry);
        }

        public IPropertyTypeModerator CreateModerator()
        {
            // Every ellipse shares one moderator instance rather than creating its own.
            return ShapePropertyTypeModerator.Singleton;
        }

        public Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            // The category lookup ignores both arguments and always answers with this element's
            // reflected type.
            return ReflectedType;
        }
    }
}
