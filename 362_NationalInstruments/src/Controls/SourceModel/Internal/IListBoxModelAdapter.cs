using System;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.SourceModel.Internal;

namespace NationalInstruments.Controls.SourceModel.Internal
{
    /// <summary>
    /// Adapter over a list box model element, reached through LogicalModel. AllowMultipleSelection,
    /// Value and ValueType each have a matching PropertySymbol member; AllowEmptySelection has
    /// none.
    /// </summary>
    internal interface IListBoxModelAdapter
    {
        /// <summary>
        /// Gets the model this adapter is operating on.
        /// </summary>
        Element LogicalModel { get; }

        /// <summary>
        /// Gets and sets whether or not an empty selection is allowed.
        /// </summary>
        bool AllowEmptySelection { get; set; }

        /// <summary>
        /// Gets and sets whether or not multiple selection is allowed.
        /// </summary>
        bool AllowMultipleSelection { get; set; }

        /// <summary>
        /// Symbol for the AllowMultipleSelection property
        /// </summary>
        PropertySymbol AllowMultipleSelectionSymbol { get; }

        /// <summary>
        /// The value of the selection based on the binding.
        /// </summary>
        Object Value { get; set; }

        /// <summary>
        /// Gets the value of the Value property.
        /// </summary>
        PropertySymbol ValueSymbol { get; }

        /// <summary>
        /// Gets and sets the directionality.
        /// </summary>
        /// <value>The directionality.</value>
        Directionality Directionality { get; set; }

        /// <summary>
        /// The type of the binding.
        /// </summary>
        ValriTor ValueType { get; set; }

        /// <summary>
        /// Gets the value of the ValueType property.
        /// </summary>
        PropertySymbol ValueTypeSymbol { get; }

        /// <summary>
        /// Receives both the previous and the new ValriTor, so an implementer can react to the change
        /// without having stored the old type.
        /// </summary>
        void OnTypeChanged(ValriTor oldType, ValriTor newType);
    }
}
