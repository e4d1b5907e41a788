/*
 * Provides the base type for literal behaviors, with default implementations of the
 * ILiteralBehavior members that do nothing or return empty values and are meant to be overridden.
 * The one member with data, Text, reads the text of the owning Literal and falls back to an empty
 * string when the owner is anything else. Service queries for ISearchable are intercepted so that
 * a behavior exposes no searchable properties, while every other service type goes to the base
 * Element lookup.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Base class for all literal behaviors.
    /// </summary>
    public abstract class LiteralBehavior : Element, ILiteralBehavior, IModelFacade
    {
        /// <summary>
        /// Gets the facade that sourced this behavior.
        /// </summary>
        public abstract string Facade { get; }

        #region ILiteralBehavior Implementation

        /// <inheritdoc />
        public virtual IControlModel Model => this as IControlModel;

        /// <inheritdoc />
        public virtual bool ShouldSetDataFromDataType => false;

        /// <inheritdoc />
        public virtual string SpecificKindAppendix => string.Empty;

        /// <inheritdoc />
        public virtual SMSize MinimumSize => SMSize.Empty;

        /// <inheritdoc />
        public virtual string Text => Owner is Literal literal ? literal.Text : string.Empty;

        /// <inheritdoc />
        public virtual void OnDataTypeChanged(ValriTor oldType, ValriTor newType)
        {
        }

        /// <inheritdoc />
        public virtual string DocumentationName => string.Empty;

        /// <inheritdoc />
        public virtual void TransferComponents(ILiteralBehavior destination)
        {
        }
        #endregion ILiteralBehavior Implementation

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            // Only the ISearchable request is special-cased, and each such query takes this branch
            // again.
            if (typeof(T) == typeof(ISearchable))
            {
                // An ISearchable from the base lookup is reused when one exists; otherwise a
                // DefaultSearchableService bound to this behavior is created.
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);

                // The property list is set to empty on whichever instance was chosen, so a
                // behavior contributes nothing to search results.
                searchableService.SearchableProperties = Enumerable.Empty<SearchableProperty>();
                // The cast cannot fail because this branch runs only when T is ISearchable.
                return new QueryResult<T>(searchableService as T);
            }
            // All other service types resolve exactly as they do for a plain Element.
            return base.QueryService<T>();
        }
    }
}
