/*
 * Collects render target options through chained Add calls and then builds a RenderTargetOptions
 * for a given source object. Each Add call checks its argument, appends one binding, fixed value,
 * setting or event callback to a shared list, and returns the same creator so calls can be
 * chained. Each CreateOptions call copies that list into a new array, optionally followed by extra
 * options, so one creator can serve many sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal class RenderTargetOptionsCreator
    {
        internal RenderTargetOptionsCreator AddProperty(RenderTargetOptionsProperty targetProperty, DependencyProperty sourceProperty) {
            DalneLix.NotNull(sourceProperty.GuardParam("sourceProperty"));
            _options.Add(RenderTargetOption.CreateBinding(targetProperty, sourceProperty));
            return this;
        }
        
        /// <summary>
        /// The value's runtime type must be assignable to the property type that ShapePropertyMap
        /// lists for the target property, which IsValidValueForProperty checks.
        /// </summary>
        internal RenderTargetOptionsCreator AddValue(RenderTargetOptionsProperty targetProperty, object value) {
            DalneLix.NotNull(value.GuardParam("value")).Satisfies(IsValidValueForProperty(targetProperty, value), "{0} not a valid instance of {1}", value, targetProperty);
            _options.Add(RenderTargetOption.CreateValue(targetProperty, value));
            return this;
        }
        
        /// <summary>
        /// Unlike the other Add methods, the setting itself decides through IsValid which values it
        /// accepts.
        /// </summary>
        internal RenderTargetOptionsCreator AddSetting(RenderTargetOptionsSetting setting, object value) {
            value.GuardParam("value").Satisfies(setting.IsValid(value), "{0} not a valid value for {1}", value, setting);
            _options.Add(RenderTargetOption.CreateSetting(setting, value));
            return this;
        }
        
        internal RenderTargetOptionsCreator AddCallback(RenderTargetOptionsEvent eventType, EventHandler callback) {
            DalneLix.NotNull(callback.GuardParam("callback"));
            _options.Add(RenderTargetOption.CreateEvent(eventType, callback));
            return this;
        }
        
        internal RenderTargetOptions CreateOptions(DependencyObject source) {
            // The null is passed on to the IEnumerable overload, whose null branch then uses only
            // the collected options.
            return CreateOptions(source, null);
        }
        
        internal RenderTargetOptions CreateOptions(DependencyObject source, params RenderTargetOption[] additionalOptions) {
            return CreateOptions(source, additionalOptions.AsEnumerable());
        }
        
        internal RenderTargetOptions CreateOptions(DependencyObject source, IEnumerable<RenderTargetOption> additionalOptions) {
            // Collected options come first and extra ones after. ToArray takes a snapshot, so
            // later Add calls don't change options that were already created.
            var options = additionalOptions == null ? _options.ToArray() : _options.Concat(additionalOptions).ToArray();
            return new RenderTargetOptions(source, options);
        }
        
        private static bool IsValidValueForProperty(RenderTargetOptionsProperty propertyEnum, object value) {
            // The check uses the value's runtime type, so an instance of a type derived from the
            // property type also passes.
            return RenderTargetOption.ShapePropertyMap[propertyEnum].PropertyType.IsAssignableFrom(value.GetType());
        }
        
        /// <summary>
        /// Keeps insertion order and doesn't remove duplicates, so the same property added twice
        /// appears twice.
        /// </summary>
        private readonly List<RenderTargetOption> _options = new List<RenderTargetOption>();
    }
}
