using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines a user-facing property of system model content.
    /// </summary>
    public class UserFacingSystemModelProperty : UserFacingProperty<ISystemModelContent>
    {
        /// <inheritdoc/>
        public UserFacingSystemModelProperty() : this(new List<DynamicPropertySymbol>())
        {
        }

        /// <inheritdoc/>
        public UserFacingSystemModelProperty(DynamicPropertySymbol symbol) : this(new[] { symbol })
        {
        }

        /// <summary>
        /// Gets or sets the default value of the symbol being added if passed in symbol value is null
        /// </summary>
        public string DefaultSymbolValue { get; set; }

        /// <inheritdoc />
        public UserFacingSystemModelProperty(IEnumerable<DynamicPropertySymbol> symbols) : base(symbols)
        {
        }

        /// <summary>
        /// The port on which the symbol is also set. This is used when setting both the symbol on system model and the port.
        /// </summary>
        public string AssociatedPortName { get; set; }

        /// <inheritdoc/>
        public override bool TryGetValue(ISystemModelContent content, out object value)
        {
            // Unrooted content reports no value and leaves the default unapplied, so callers see
            // false with a null value.
            if (!content.IsRooted())
            {
                value = null;
                return false;
            }

            // A custom getter takes precedence over the symbol lookup and always reports success.
            if (GetValueFromContentFunction != null)
            {
                value = GetValueFromContentFunction(content);
                return true;
            }

            var success = content.TryGetValueUnsafe(Symbols.First(), out value);
            if (success)
            {
                value = ConvertValueFunction(value);
            }
            else
            {
                // On a failed lookup the default string is handed out, but the method still
                // returns false, so callers that check the result ignore it.
                if (DefaultSymbolValue != null)
                {
                    value = DefaultSymbolValue;
                }
            }

            return success;
        }

        /// <inheritdoc/>
        public override object GetValue(ISystemModelContent content)
        {
            // Unrooted content yields null rather than reading the symbol.
            if (!content.IsRooted())
            {
                return null;
            }

            if (GetValueFromContentFunction != null)
            {
                return GetValueFromContentFunction(content);
            }

            return ConvertValueFunction(content.GetValueUnsafe<object>(Symbols.First()));
        }

        /// <inheritdoc/>
        public override void SetValue(ISystemModelContent content, object value)
        {
            // A custom setter replaces the whole path below, including the change check and the
            // associated port update.
            if (SetValueFromContentFunction != null)
            {
                SetValueFromContentFunction(content, value);
                return;
            }

            var facade = content.FindSystemModelFacade();
            // The current value is read in its stored model form, so it is comparable with the
            // converted new value.
            object originalValue = null;
            content.TryGetValueUnsafe(Symbols.First(), out originalValue);
            var newValue = ConvertValueBackFunction(value);
            // A null converted value is never written, and an equal value is skipped to avoid a
            // redundant model change.
            if (newValue != null && (originalValue == null || !originalValue.Equals(newValue)))
            {
                // Only the first symbol is read or written, even when several were supplied.
                var symbol = Symbols.First();
                facade.SetValueUnsafe(content, symbol, newValue);
                if (!string.IsNullOrEmpty(AssociatedPortName))
                {
                    // This casts the content to IProcess and requires a port with exactly that
                    // name, so it throws otherwise.
                    var associatedPort = ((IProcess)content).Ports.First(obj => obj.Name == AssociatedPortName);
                    facade.SetValueUnsafe(associatedPort, symbol, newValue);
                }
            }
        }

        /// <inheritdoc/>
        public override object GetSortableValue(ISystemModelContent content)
        {
            if (GetSortableValueFromContentFunction != null)
            {
                return GetSortableValueFromContentFunction(content);
            }

            // A failed lookup is ignored, and the sort conversion receives whatever value came
            // back.
            content.TryGetValueUnsafe(Symbols.First(), out object value);
            return ToSortableFunction(value);
        }

        /// <inheritdoc/>
        public override bool ShouldFilter(ISystemModelContent content)
        {
            if (FilterFunction != null)
            {
                // A filter result that is not a bool counts as not filtered.
                if (FilterFunction(content) is bool visible)
                {
                    return visible;
                }
            }

            return false;
        }
    }
}
