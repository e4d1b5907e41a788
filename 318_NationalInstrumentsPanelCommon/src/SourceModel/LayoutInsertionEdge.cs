using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// An IViewElement that is the origin of a directed edge of a control layout graph. The direct edge connects the points in ViewElement coordinates.
    /// </summary> 
    public struct LayoutInsertionEdge : IEquatable<LayoutInsertionEdge>
    { 
        private readonly IViewElement _viewElement;
        private SMPoint _startPoint;
        private SMPoint _endPoint;
        /// <summary>
        /// The view element may be null, as in InvalidInsertionEdge.
        /// </summary>
        public LayoutInsertionEdge(IViewElement viewElement, SMPoint startPoint, SMPoint endPoint)
        {
            _viewElement = viewElement;
            _startPoint = startPoint;
            _endPoint = endPoint;
        }

        /// <summary>
        /// A LayoutInsertionEdge with no ViewElement and invalid start and end points.
        /// </summary>
        public static readonly LayoutInsertionEdge InvalidInsertionEdge = new LayoutInsertionEdge(null, SMPoint.InvalidSMPoint, SMPoint.InvalidSMPoint);

        /// <summary>
        /// The ViewElement for this LayoutInsertionEdge.
        /// </summary>
        public IViewElement ViewElement => _viewElement;

        /// <summary>
        /// The starting point of this LayoutInsertionEdge, in ViewElement coordinates.
        /// </summary>
        public SMPoint StartPoint => _startPoint;
        /// <summary>
        /// The ending point of this LayoutInsertionEdge, in ViewElement coordinates.
        /// </summary>
        public SMPoint EndPoint => _endPoint;

        /// <summary>
        /// Checks for value equality with another LayoutInsertionEdge.
        /// </summary>
        public bool Equals(LayoutInsertionEdge other) => GetHashCode() == other.GetHashCode()
            && ViewElement == other.ViewElement
            && StartPoint.Equals(other.StartPoint)
            && EndPoint.Equals(other.EndPoint);
        /// <summary>
        /// Checks for value equality with an object.
        /// </summary>  
        public override bool Equals(object obj) => obj is LayoutInsertionEdge layoutEdge && Equals(layoutEdge);
        /// <summary>
        /// base.GetHashCode on a struct is built from its fields, so the element takes part in the
        /// hash along with both points.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode().CombineHashCodes(StartPoint.GetHashCode()).CombineHashCodes(EndPoint.GetHashCode());
        public static bool operator ==(LayoutInsertionEdge left, LayoutInsertionEdge right) => left.Equals(right);
        public static bool operator !=(LayoutInsertionEdge left, LayoutInsertionEdge right) => !left.Equals(right);
    }
}
