namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using System.Windows;
    using System.Windows.Media;
    using NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders;
    using NationalInstruments.LabVIEW.Editor.Interfaces;
    using NationalInstruments.LabVIEW.VI.Design;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel.PropertyEditing;
    using System.Collections.Generic;
    using NationalInstruments.LabVIEW.Design;
    using System;
    using System.Linq;
    using System.Windows.Shapes;
    /// <summary>
    /// Shape exactly as the Shapes:Path class requires it.
    /// </summary>
    [ExportXamlElement("System.Windows.Shapes.Path")]
    public class PathModelElement : NationalInstruments.LabVIEW.VI.SourceModel.FrontPanelModelElement, IPathHelper, IDropObject, ISuppressTabStopRibbonContent, IProvidePropertyBindingBehavior
    {
        /// <summary>
        /// Gets whether this element is resizable or not
        /// </summary>
        public override bool Resizable
        {
            get
            {
                // Resizing is allowed only on a live element that the base permits and whose
                // NoPointEdit flag is true.
                return !IsPureModel && base.Resizable && (bool)GetValueProperty(new PropertyIdentifier("NoPointEdit", typeof(NationalInstruments.Controls.LabVIEW.Design.Adorners.PolyLineAdorner)));
            }
        }

        /// <summary>
        /// Refreshes the geometry for the path
        /// </summary>
        /// <param name="propIdent"></param>
        /// <param name="value"></param>
        /// <param name="useTransactions"></param>
        public override void SetValueProperty(PropertyIdentifier propIdent, object value, bool useTransactions)
        {
            base.SetValueProperty(propIdent, value, useTransactions);

            //forces the redraw
            if (this.IsPureModel)
            {
                return;
            }
            if (propIdent.Name == "StrokeThickness"
                || propIdent.Name == "Fill"
                || propIdent.Name == "Stretch"
                || propIdent.Name == "StrokeDashArray"
                || propIdent.Name == "StrokeDashCap"
                || propIdent.Name == "StrokeDashOffset"
                || propIdent.Name == "StrokeEndLineCap"
                || propIdent.Name == "StrokeLineJoin"
                || propIdent.Name == "StrokeMiterLimit"
                || propIdent.Name == "Stroke"
                || propIdent.Name == "StrokeStartLineCap")
            {
                // Setting Data to null and back to the same geometry makes the visual Path draw
                // again after a stroke or fill change.
                var path = (Path)ProxiedObject;
                PathGeometry geo = (PathGeometry)path.Data;
                path.Data = null;
                path.Data = geo;
            }
        }

        /// <summary>
        /// Applies special properties that are not direct value for the path- points, etc.
        /// </summary>
        /// <param name="entry">proxy element</param>
        /// <param name="property">identifier of the property</param>
        /// <param name="propertyValue">and its value, path data is a special case</param>
        protected override void OnPropertyPushed(ProxiedElementEntry entry, PropertyIdentifier property, object propertyValue)
        {
            // Path data is copied figure by figure so that the visual gets its own geometry
            // instead of sharing the model's. Other properties use the base behaviour.
            if (property.Name == "Data" && propertyValue is PathGeometry)
            {
                var array = (PathGeometry)propertyValue;
                var path = entry.ProxiedElement as Path;

                var geo = new PathGeometry();
                foreach (var v in array.Figures)
                {
                    geo.Figures.Add(PathHelpers.CloneFigure(v, new System.Windows.Point()));
                }

                path.Data = geo;
                return;//not usual
            }

            base.OnPropertyPushed(entry, property, propertyValue);
        }

        /// <summary>
        /// whether or not this is a draft path
        /// </summary>
        public bool IsCandidatePath
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Whether or not the path shows a name
        /// </summary>
        public bool ShowLabel
        {
            get
            {
                return false;
            }
        }


        bool IDropObject.IsDropObject { get { return true; } }
        /// <summary>
        /// The property entries for this element.
        /// </summary>
#pragma warning disable 618
        public override IEnumerable<PropertyEntry> Properties
        {

            get
            {
                //uses the Path base class instead
                bool pointEdit = (bool)GetValueProperty(new PropertyIdentifier("NoPointEdit", typeof(NationalInstruments.Controls.LabVIEW.Design.Adorners.PolyLineAdorner)));
                // When point editing is off (NoPointEdit true), every base property is shown.
                // Otherwise Width and Height are left out, since the points set the size.
                if (pointEdit == true)
                {
                    return base.Properties;
                }
                var retList = new List<PropertyEntry>();
                retList.AddRange(base.Properties.Where(p => string.CompareOrdinal(p.DisplayName, "Width")!=0 && string.CompareOrdinal(p.DisplayName,"Height")!=0));
                 
                return retList;
                
            }
        }
#pragma warning restore 618


        /// <summary>
        /// Gets whether this element should be considered a tab stop
        /// </summary>
        public bool HideTabStop
        {
            get
            {
                return true;
            }
        }
#pragma warning disable 612,618

        /// <summary>
        /// proxies a property to a proxy element.
        /// </summary>
        /// <param name="identifier">identifier</param>
        /// <param name="entry">proxy element</param>
        /// <returns>whether or not to proxy IsHitTestVisible when set</returns>
        protected override bool ShouldPushPropertyToProxyElement(PropertyIdentifier identifier, ProxiedElementEntry entry)
        {
            // IsHitTestVisible is kept in the model but never passed on to the visual Path.
            if (identifier.Name == "IsHitTestVisible")
            {
                return false;
            }
            return base.ShouldPushPropertyToProxyElement(identifier, entry);
        }
#pragma warning restore 612, 618

        /// <summary>
        /// creates a moderator for the element
        /// </summary>
        public IPropertyTypeModerator CreateModerator()
        {
            return ShapePropertyTypeModerator.Singleton;
        }



        /// <summary>
        /// Gets the type of the control representing the given property.
        /// </summary>
        /// <param name="propertyName">The name of the property to retrieve.</param>
        /// <param name="propertyType">The data type of the property to retrieve.</param>
        /// <returns>The type of the control or null.</returns>
        public System.Type GetControlTypeInCategory(PropertyIdentifier propertyName, IDataType propertyType)
        {
            // Every property maps to this element's own reflected type.
            return this.ReflectedType;
        }
    }
}
