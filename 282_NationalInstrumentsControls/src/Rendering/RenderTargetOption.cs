using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using static NationalInstruments.Restricted.DalneLix;
using Shapes = System.Windows.Shapes;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Provides a generalized way of representing a <see cref="RenderTargetOptionsProperty"/>,
    /// <see cref="RenderTargetOptionsSetting"/> or <see cref="RenderTargetOptionsEvent"/>.
    /// </summary>
    public abstract class RenderTargetOption
    {
        /// <summary>
        /// Marks options that are not shape properties, such as settings and events; it lies
        /// outside the enum's defined values.
        /// </summary>
        internal const RenderTargetOptionsProperty InvalidProperty = (RenderTargetOptionsProperty)(-1);
        internal const int ReferenceLinesZIndex = -100000;

        /// <summary>
        /// One map per thread, because the dependency properties it resolves are used from that
        /// thread's WPF objects.
        /// </summary>
        [ThreadStatic]
        private static LazyLocalMap<RenderTargetOptionsProperty, DependencyProperty> _shapePropertyMap;

        [SuppressMessage("Microsoft.Design", "CA2222:Do not decrease inherited member visibility", Justification = "For internal implementation only.")]
        private RenderTargetOption()
        {
        }

        internal abstract object Value { get; }

        internal virtual RenderTargetOptionsProperty Property
        {
            get { return InvalidProperty; }
        }

        internal virtual RenderTargetOptionsSetting Setting
        {
            get { return null; }
        }

        internal bool IsEvent
        {
            get { return this is EventImpl; }
        }

        internal bool RequiresDependencyObject
        {
            // Only bindings need the source to be a dependency object; values, settings and events
            // do not.
            get { return this is BindingImpl; }
        }

        internal abstract void Clear(FrameworkElement element);

        internal abstract void Set(FrameworkElement element, object source);

        /// <summary>
        /// Creates a <see cref="RenderTargetOption"/> that represents a valid WPF <see cref="System.Windows.Data.Binding"/> for a
        /// supported <paramref name="targetProperty"/>.
        /// </summary>
        /// <param name="targetProperty">The <see cref="RenderTargetOptionsProperty"/>.</param>
        /// <param name="sourceProperty">The source <see cref="DependencyProperty"/>.</param>
        /// <returns><see cref="RenderTargetOption"/> that represents the pair.</returns>
        public static RenderTargetOption CreateBinding(RenderTargetOptionsProperty targetProperty,
            DependencyProperty sourceProperty)
        {
            // An undefined enum value is rejected here, because the shape property lookup would
            // find no field for it.
            DalneLix.GuardParam(targetProperty, "targetProperty").EnumIsDefined();
            DalneLix.GuardParam(sourceProperty, "sourceProperty").NotNull();

            return new BindingImpl(targetProperty, sourceProperty);
        }

        /// <summary>
        /// Creates a <see cref="RenderTargetOption"/> that represents a <paramref name="value"/>
        /// for a supported <paramref name="targetProperty"/>.
        /// </summary>
        /// <param name="targetProperty">The <see cref="RenderTargetOptionsProperty"/>.</param>
        /// <param name="value">The raw value.</param>
        /// <returns><see cref="RenderTargetOption"/> that represents the pair.</returns>
        public static RenderTargetOption CreateValue(RenderTargetOptionsProperty targetProperty, object value)
        {
            DalneLix.GuardParam(targetProperty, "targetProperty").EnumIsDefined();

            return new ValueImpl(targetProperty, value);
        }

        /// <summary>
        /// Creates a <see cref="RenderTargetOption"/> that represents a supported <see cref="RenderTargetOptionsSetting"/>
        /// with a related <paramref name="value"/>.
        /// </summary>
        /// <param name="setting">The <see cref="RenderTargetOptionsSetting"/>.</param>
        /// <param name="value">The value of the setting.</param>
        /// <returns><see cref="RenderTargetOption"/> that represents the pair.</returns>
        public static RenderTargetOption CreateSetting(RenderTargetOptionsSetting setting, object value)
        {
            DalneLix.GuardParam(setting, "setting").NotNull();
            return new SettingImpl(setting, value);
        }

        /// <summary>
        /// Creates a <see cref="RenderTargetOption"/> that represents a handler for a modifiable
        /// <see cref="RenderTargetOptionsEvent"/>.
        /// </summary>
        /// <param name="event">The <see cref="RenderTargetOptionsEvent"/>.</param>
        /// <param name="handler">The handler for the event.</param>
        /// <returns><see cref="RenderTargetOption"/> that represents the pair.</returns>
        public static RenderTargetOption CreateEvent(RenderTargetOptionsEvent @event, EventHandler handler)
        {
            DalneLix.GuardParam(@event, "event").NotNull();
            DalneLix.GuardParam(handler, "handler").NotNull();
            return new EventImpl(@event, handler);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var other = obj as RenderTargetOption;

            return other != null &&
                Property.Equals(other.Property) &&
                ReferenceEquals(Setting, other.Setting);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The setting is often null, so a hash that allows null is used.
            return MathUtility.CombineHashCodes(Property.GetHashCode(), Setting.SafeGetHashCode());
        }

        internal static LazyLocalMap<RenderTargetOptionsProperty, DependencyProperty> ShapePropertyMap
        {
            get
            {
                // Created on first use on each thread, as the field is thread-static.
                return _shapePropertyMap ?? (_shapePropertyMap = new LazyLocalMap<RenderTargetOptionsProperty, DependencyProperty>(GetShapeProperty));
            }
        }

        private static DependencyProperty GetShapeProperty(RenderTargetOptionsProperty propertyEnum)
        {
            // ZIndex is not a Shape property, so it maps to the panel's attached property.
            if (propertyEnum == RenderTargetOptionsProperty.ZIndex)
            {
                return Panel.ZIndexProperty;
            }
            // The other values are found by naming convention, for example Fill gives
            // Shape.FillProperty; an enum value with no matching field fails here.
            string propertyName = propertyEnum + "Property";

            return (DependencyProperty)typeof(Shapes.Shape).GetField(propertyName, BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy).GetValue(null);
        }

        /// <summary>
        /// Inner class used to represent the mapping between a supported <see cref="RenderTargetOptionsProperty"/> 
        /// and a WPF binding.
        /// </summary>
        private class BindingImpl : RenderTargetOption
        {
            private readonly DependencyProperty _shapeProperty;
            private readonly DependencyProperty _sourceProperty;
            private readonly object _fallbackValue;

            internal override RenderTargetOptionsProperty Property { get; }

            internal BindingImpl(RenderTargetOptionsProperty targetProperty, DependencyProperty sourceProperty)
            {
                Property = targetProperty;
                _shapeProperty = ShapePropertyMap[targetProperty];
                _sourceProperty = sourceProperty;
                // The null fallback is set up only for StrokeLineJoin, so a nullable PenLineJoin
                // source can be bound to the non-nullable shape property.
                if (_shapeProperty == Shapes.Shape.StrokeLineJoinProperty)
                {
                    // Treat a null value of a nullable source property as the
                    // default value of the shape's StrokeLineJoin.
                    _fallbackValue = Shapes.Shape.StrokeLineJoinProperty.DefaultMetadata.DefaultValue;
                }
            }

            private static bool IsMatchingType(Type shapeProperty, Type sourceProperty)
            {
                // Also accepts a nullable PenLineJoin source bound to PenLineJoin, matching the
                // fallback set up in the constructor.
                return shapeProperty.IsAssignableFrom(sourceProperty) ||
                    (shapeProperty == typeof(PenLineJoin) && sourceProperty == typeof(PenLineJoin?));
            }

            internal override object Value
            {
                get { return _sourceProperty; }
            }

            internal override void Clear(FrameworkElement element)
            {
                element.ClearValue(_shapeProperty);
            }

            internal override void Set(FrameworkElement element, object source)
            {
                var binding = Create.Binding(source, _sourceProperty, null, null);
                // A null source value or a failed binding then gives the shape's default join
                // instead of an invalid value.
                if (_fallbackValue != null)
                {
                    binding.FallbackValue = _fallbackValue;
                    binding.TargetNullValue = _fallbackValue;
                }
                element.SetBinding(_shapeProperty, binding);
            }
        } 

        /// <summary>
        /// Inner class used to represent the mapping between a supported <see cref="RenderTargetOptionsProperty"/> 
        /// and an arbitrary value.
        /// </summary>
        private class ValueImpl : RenderTargetOption
        {
            private readonly DependencyProperty _shapeProperty;
            private readonly object _value;
            internal override RenderTargetOptionsProperty Property { get; }

            internal ValueImpl(RenderTargetOptionsProperty targetProperty, object value)
            {
                Property = targetProperty;
                _shapeProperty = ShapePropertyMap[targetProperty];
                _value = value;
            }

            internal override object Value
            {
                get { return _value; }
            }

            internal override void Clear(FrameworkElement element)
            {
                element.ClearValue(_shapeProperty);
            }

            internal override void Set(FrameworkElement element, object source)
            {
                // The same stored value is applied to every element; it is not copied per element.
                element.SetValue(_shapeProperty, _value);
            }
        }

        private class EventImpl : RenderTargetOption
        {
            private readonly RenderTargetOptionsEvent _eventType;
            private readonly EventHandler _callback;

            internal EventImpl(RenderTargetOptionsEvent eventType, EventHandler callback)
            {
                _eventType = eventType;
                _callback = callback;
            }

            internal override object Value
            {
                get { return null; }
            }

            internal override void Clear(FrameworkElement element)
            {
                _eventType.UnregisterEventHandler(element, _callback);
            }

            internal override void Set(FrameworkElement element, object source)
            {
                _eventType.RegisterEventHandler(element, _callback);
            }

            /// <inheritdoc />
            public override bool Equals(object obj)
            {
                var other = obj as EventImpl;

                return other != null &&
                    ReferenceEquals(_eventType, other._eventType);
            }

            /// <inheritdoc />
            public override int GetHashCode()
            {
                return _eventType.GetHashCode();
            }
        }
        
        private class SettingImpl : RenderTargetOption
        {
            internal override RenderTargetOptionsSetting Setting { get; }

            internal SettingImpl(RenderTargetOptionsSetting setting, object value)
            {
                Setting = setting;
                Value = value;
            }
            internal override object Value { get; }

            /// <summary>
            /// Settings are read where the options are applied, not set on each element, so there
            /// is nothing to undo here.
            /// </summary>
            internal override void Clear(FrameworkElement element)
            {
                // no-op because there is nothing to clear since it can only be
                // set with a RenderTargetOptions.Setting()
            }

            internal override void Set(FrameworkElement element, object source)
            {
                // no-op because there is nothing to set on the element since it can only be
                // set with a RenderTargetOptions.Setting()
            }
        }
    }
}
