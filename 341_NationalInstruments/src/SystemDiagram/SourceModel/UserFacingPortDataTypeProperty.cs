/*
 * Exposes a port's data type as a read-only user-facing property. Reading yields the Type of IPort
 * content and null for any other content. Writing always throws. It never matches any symbol or
 * symbol name, and ShouldFilter always returns false.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class UserFacingPortDataTypeProperty : UserFacingSystemModelProperty
    {
        /// <inheritdoc />
        public override bool TryGetValue(ISystemModelContent content, out object value)
        {
            value = null;
            // TryGetValue fails both for content that is not a port and for a port whose Type is
            // null.
            if (content is IPort)
            {
                value = (content as IPort).Type;
            }

            return value != null;
        }

        /// <inheritdoc />
        public override object GetValue(ISystemModelContent content)
        {
            return content is IPort ? (content as IPort).Type : null;
        }

        /// <inheritdoc />
        public override void SetValue(ISystemModelContent content, object value)
        {
            // The data type can only be read through this property, so every set attempt throws.
            throw new InvalidOperationException("Attempt to change DataType on Port.");
        }

        /// <inheritdoc />
        public override bool MatchesSymbol(DynamicPropertySymbol symbol)
        {
            // Because no symbol matches, a lookup by symbol never reports this property.
            return false;
        }

        /// <inheritdoc />
        public override bool MatchesSymbol(string symbolName)
        {
            return false;
        }

        /// <inheritdoc />
        public override object GetSortableValue(ISystemModelContent content)
        {
            return GetValue(content);
        }

        /// <inheritdoc />
        public override bool ShouldFilter(ISystemModelContent content)
        {
            return false;
        }
    }
}
