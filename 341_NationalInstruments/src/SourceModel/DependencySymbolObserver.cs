using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Base class for observers that maintain symbol dependencies based on a dynamic property value.
    /// </summary>
    public abstract class DependencySymbolObserver<T> : ISystemModelPropertyObserver
    {
        /// <inheritdoc />
        public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue)
        {
            // The casts assume that the observer is only registered for properties of type T; any
            // other property type throws an invalid cast here.
            UpdateDependency((T)newValue, new SymbolDependencyHelper(content, (DynamicPropertySymbol<T>)addedProperty));
            // Returning false in every callback tells the caller that the observer did not handle
            // the change itself.
            return false;
        }

        /// <inheritdoc />
        public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue)
        {
            // Old and new values are not compared, so every change recomputes the dependency, even
            // when the value is unchanged.
            UpdateDependency((T)newValue, new SymbolDependencyHelper(content, (DynamicPropertySymbol<T>)updatedProperty));
            return false;
        }

        /// <inheritdoc />
        public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue)
        {
            (GetDependencies(content).FirstOrDefault(x => x.Symbol == clearedProperty) as Element)?.Delete();
            // Clearing the property removes its dependency directly, without calling
            // UpdateDependency.
            return false;
        }

        /// <summary>
        /// Implemented in derived classes to update or delete the associated dependency configuration.
        /// </summary>
        /// <param name="newValue">The value changed.</param>
        /// <param name="helper">Helper object used to create, retrieve and delete the dependency.</param>
        protected abstract void UpdateDependency(T newValue, ISymbolDependencyUpdater<T> helper);

        /// <summary>
        /// Gets the symbol dependencies of a content (those of a <see cref="SystemModelContent"/>; other content has none).
        /// </summary>
        private static IEnumerable<ISymbolDependency> GetDependencies(ISystemModelContent content)
        {
            return (content as SystemModelContent)?.Dependencies ?? Enumerable.Empty<ISymbolDependency>();
        }

        /// <remarks>
        /// Helper for deriving classes, used to work with the ISymbolDependency associated with the changed dynamic property.
        /// </remarks>
        private class SymbolDependencyHelper : ISymbolDependencyUpdater<T>
        {
            public SymbolDependencyHelper(ISystemModelContent content, DynamicPropertySymbol<T> symbol)
            {
                Content = content;
                Symbol = symbol;
            }

            /// <summary>
            /// The content being manipulated.
            /// </summary>
            public ISystemModelContent Content { get; private set; }

            /// <summary>
            /// The symbol whose value is being manipulated.
            /// </summary>
            public DynamicPropertySymbol<T> Symbol { get; private set; }
            
            /// <summary>
            /// Gets or sets the dependency of the property.
            /// </summary>
            public ISymbolDependency AssociatedSymbolDependency
            {
                get
                {
                    return GetSymbolDependency(Content, Symbol);
                }
                set
                {
                    // Assigning the same instance leaves it in place; any other value, including
                    // null, deletes the old dependency first.
                    var oldSymbolDependency = AssociatedSymbolDependency;
                    if (!ReferenceEquals(oldSymbolDependency, value))
                    {
                        (oldSymbolDependency as Element)?.Delete();
                    }

                    // Adding requires the content to be a concrete SystemModelContent; other
                    // implementations throw here.
                    if (value != null && !ReferenceEquals(oldSymbolDependency, value))
                    {
                        ((SystemModelContent)Content).AddDependency(value);
                    }
                }
            }

            /// <summary>
            /// Gets the symbol dependency of a <see cref="NationalInstruments.SourceModel.ISystemModelContent"/> and <see cref="NationalInstruments.SourceModel.DynamicPropertySymbol"/>.
            /// </summary>
            private ISymbolDependency GetSymbolDependency(ISystemModelContent content, DynamicPropertySymbol<T> dynamicPropertySymbol)
            {
                // At most one dependency per symbol is expected; only the first match is used.
                return GetDependencies(content).FirstOrDefault(x => x.Symbol == dynamicPropertySymbol);
            }
        }
    }
}
