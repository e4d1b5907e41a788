using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides an API for interacting with SystemContent.
    /// </summary>
    [StableApi]
    public interface ISystemFacade : IPropertyValueSetter, ICatalogItemInstantiator
    {
        /// <summary>
        /// Gets the Catalog.
        /// </summary>
        ICatalog Catalog { get; }

        /// <summary>
        /// Gets the Curator.
        /// </summary>
        ICurator Curator { get; }

        /// <summary>
        /// Gets the RootTree for the facade.
        /// </summary>
        ITree RootTree { get; }

        /// <summary>
        /// Instantiates the ICatalogItem as a top level IProcess.
        /// </summary>
        IProcess Instantiate(ITree catalogItem);

        /// <summary>
        /// Instantiates the ITree as a child IProcess of the specified parent.
        /// </summary>
        /// <param name="catalogItem">The tree whose children should be instantiated.</param>
        /// <param name="parent">The parent process.</param>
        /// <returns>The child process.</returns>
        /// <remarks>The child will not be a child of the parent, it will be a normal Reference child, not an Owned child.</remarks>
        IProcess Instantiate(ITree catalogItem, IProcess parent);

        /// <summary>
        /// Copies the specified context, and all of its descendant contexts.
        /// </summary>
        /// <param name="content">The content to copy</param>
        /// <param name="parent">The parent of the new content.</param>
        IEnumerable<ISystemModelContent> CopyContent(ISystemModelContent content, IProcess parent);

        /// <summary>
        /// Copies the specified <see cref="ISystemModelContent"/>s
        /// </summary>
        /// <param name="contents">The contents to be copied.</param>
        /// <param name="symbolCopySelector">
        /// A <see cref="Func{T,TResult}"/> that maps a <see cref="ISystemModelContent"/> to the set
        /// of <see cref="DynamicPropertySymbol"/> it should copy.
        /// </param>
        IEnumerable<ISystemModelContent> CopyContents(IEnumerable<ISystemModelContent> contents, Func<ISystemModelContent, ISet<DynamicPropertySymbol>> symbolCopySelector);

        /// <summary>
        /// Returns a value representing whether or not the provided content can be removed.
        /// </summary>
        /// <remarks>Can be used to decide whether or not <see cref="RemoveContent"/> should be called when processing the provided <see cref="ISystemModelContent"/>.</remarks>
        bool CanRemoveContent(ISystemModelContent content);

        /// <summary>
        /// Removes the provided <see cref="ISystemModelContent"/> while adhering to any restrictions the <see cref="ISystemModelContent"/> may have applied to it.
        /// </summary>
        /// <param name="content"><see cref="ISystemModelContent"/> to remove.</param>
        /// <returns>Boolean value representing whether or not the provide <see cref="ISystemModelContent"/> was successfully removed.</returns>
        /// <remarks>Will not remove (and will return false for) any <see cref="ISystemModelContent"/> that returns false when <see cref="CanRemoveContent"/> is called with the same parameter.</remarks>
        bool RemoveContent(ISystemModelContent content);

        /// <summary>
        /// Sets the specified value on the specified symbol, if this symbol is a promoted symbol, then the promotion will persist and the value set
        /// on the safe will be set on the corresponding user facing symbol.
        /// </summary>
        /// <remarks>
        /// The type of the symbol is not verified, use SetValue when the generic version of the symbol is available.
        /// </remarks>
        void SetValueUnsafe(ISystemModelContent content, DynamicPropertySymbol symbol, object value);

        /// <summary>
        /// Resets this content's parameter to its original value as defined by its prototype.
        /// </summary>
        void ResetToCatalogValue(ISystemModelContent content, DynamicPropertySymbol symbol);

        /// <summary>
        /// Returns true if the content has been overridden from the default catalog value. <see langword="False"/> if not.
        /// </summary>
        /// <param name="content">Content to check.</param>
        /// <param name="symbol">Symbol to check.</param>
        bool IsCatalogValueOverridden(ISystemModelContent content, DynamicPropertySymbol symbol);

        /// <summary>
        /// Attempts to get the value of this parameter as defined by its catalog or mapped symbol.
        /// </summary>
        /// <returns>True if the value has been succesfully retrieved. False if the value is dependent on other params that are not defined.</returns>
        bool TryGetCatalogValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, out T value);

        /// <summary>
        /// Reparents the specified content to the provided new parent.
        /// </summary>
        /// <param name="child">The content to reparent.</param>
        /// <param name="newParent">The parent of the content.</param>
        void Reparent(ISystemModelContent child, IProcess newParent);

        /// <summary>
        /// Creates a <see cref="IChannel"/> as a root and adds it to the tree.
        /// Also determines the correct optimized <see cref="IChannelCommunicationType">communication type</see>.
        /// </summary>
        /// <param name="catalogItemName">The catalog item for this <see cref="IChannel"/>'s prototype.</param>
        /// <param name="endpoints">The endpoints.</param>
        IChannel CreateRootChannel(XName catalogItemName, IEnumerable<IPort> endpoints);

        /// <summary>
        /// Creates a composite action to replace the existing process with the catalog item specified. 
        /// </summary>
        /// <param name="originalProcess">The process to replace.</param>
        /// <param name="catalogItem">The catalog item to replace it.</param>
        /// <returns>A composite action to replace the existing process with the catalog item specified.</returns>
        CompositeAction<IProcess> CreateCompositeActionToReplaceProcessWithCatalogItem(IProcess originalProcess, XName catalogItem);
    }
}
