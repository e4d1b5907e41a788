/*
 * Supplies the transform-related attached properties (center, rotation, scale, skew and translate)
 * for model elements. Each property's FieldInfo is found by reflection on the
 * ControlStateProperties type. GetAttachedProperties returns all nine fields for an element whose
 * reflected type is a UIElement but not a FrontPanelCanvas. For any other element it returns an
 * empty sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Windows;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.FrontPanelRuntime;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [Export(typeof(IAttachedPropertyProvider))]
    public class ControlStateAttachedProperties : IAttachedPropertyProvider
    {
        /// <summary>
        /// Lazy defers each reflection lookup until first use and shares the result across all
        /// calls and instances. nameof ties the lookup string to the real field, so a rename fails
        /// at compile time rather than producing a null FieldInfo.
        /// </summary>
        private static readonly Lazy<FieldInfo> _centerX = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.CenterXProperty)));
        private static readonly Lazy<FieldInfo> _centerY = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.CenterYProperty)));
        private static readonly Lazy<FieldInfo> _rotationAngle = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.RotationAngleProperty)));
        private static readonly Lazy<FieldInfo> _scaleX = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.ScaleXProperty)));
        private static readonly Lazy<FieldInfo> _scaleY = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.ScaleYProperty)));
        private static readonly Lazy<FieldInfo> _skewX = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.SkewXProperty)));
        private static readonly Lazy<FieldInfo> _skewY = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.SkewYProperty)));
        private static readonly Lazy<FieldInfo> _translateX = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.TranslateXProperty)));
        private static readonly Lazy<FieldInfo> _translateY = new Lazy<FieldInfo>(() => typeof(ControlStateProperties).GetField(nameof(ControlStateProperties.TranslateYProperty)));

        /// <summary>
        /// This is an iterator, so the type check runs only when a caller starts enumerating, not
        /// when the method is called.
        /// </summary>
        public IEnumerable<FieldInfo> GetAttachedProperties(XamlElement element)
        {
            // we only want to expose these attached properties on UIElements, not on WriteableBitmap or anything else
            // we also don't want to put them on the FrontPanelCanvas, because they don't mean anything for a FPC.
            if (typeof(UIElement).IsAssignableFrom(element.ReflectedType)
                && !typeof(FrontPanelCanvas).IsAssignableFrom(element.ReflectedType))
            {
                // The Lazy values are read here, during enumeration. A caller that stops early
                // never triggers the remaining reflection lookups.
                yield return _centerX.Value;
                yield return _centerY.Value;
                yield return _rotationAngle.Value;
                yield return _scaleX.Value;
                yield return _scaleY.Value;
                yield return _skewX.Value;
                yield return _skewY.Value;
                yield return _translateX.Value;
                // The nine fields are always yielded in this fixed order. An element that passes
                // the type check gets either all of them or none.
                yield return _translateY.Value;
            }
        }
    }
}
