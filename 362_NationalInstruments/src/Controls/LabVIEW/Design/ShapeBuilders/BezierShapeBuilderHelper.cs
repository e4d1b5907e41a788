/*
 * Registers a shape builder factory under ShapeType "Bezier" for Panel hosts. CreateShapeBuilder
 * returns a new BezierShapeBuilder for the given element on every call.
 */
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// BezierBuilder
    /// </summary>
    [Export(typeof(IShapeBuilder)), ExportMetadata("ShapeType", "Bezier"), ExportMetadata("PanelType", typeof(Panel))]
    public class BezierShapeBuilderHelper : IShapeBuilder
    {
        /// <inheritdoc />
        public ShapeBuilderBase CreateShapeBuilder(XamlElement el)
        {
            return new BezierShapeBuilder(el);
        }
    }
}
