using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The scope in which panel models are named and labelled (a panel, a cluster): it is told of the models added to
    /// and removed from it, and gives them unique names.
    /// </summary>
    public interface IUIModelContext
    {
        /// <summary>Takes in models added to the context (gives them their labels, say).</summary>
        /// <param name="addedModels">The added models.</param>
        void AddToContext(IEnumerable<UIModel> addedModels);

        /// <summary>Lets go of models removed from the context, each with the context it was removed from.</summary>
        /// <param name="removedContent">The removed models and their contexts.</param>
        void RemoveFromContext(IEnumerable<Tuple<UIModel, IUIModelContext>> removedContent);

        /// <summary>Creates a name no other model of the context has.</summary>
        /// <param name="desiredName">The name wanted.</param>
        /// <param name="modelToAdd">The model the name is for.</param>
        /// <returns>The name, or the name wanted made unique.</returns>
        string CreateUniqueName(string desiredName, UIModel modelToAdd);
    }

    /// <summary>
    /// Reads and sets the names of the panel models of a scope (a panel's service).
    /// </summary>
    public interface IUIModelNameableService
    {
        /// <summary>Gets the name of a model.</summary>
        /// <param name="forModel">The model.</param>
        /// <returns>Its name, or null.</returns>
        string GetName(UIModel forModel);

        /// <summary>Sets the name of a model.</summary>
        /// <param name="forModel">The model.</param>
        /// <param name="name">The name.</param>
        void SetName(UIModel forModel, string name);
    }

    /// <summary>
    /// How a panel model is replaced by another (a control by one of another type) in a scope: what passes from the
    /// replaced model to its replacement.
    /// </summary>
    public interface IUIModelReplacementService
    {
        /// <summary>Gets whether the replaced model's components pass to the replacement.</summary>
        /// <param name="replaced">The replaced model.</param>
        /// <param name="replacement">The replacement.</param>
        /// <returns>Whether they do.</returns>
        bool ShouldTransferComponents(UIModel replaced, UIModel replacement);

        /// <summary>Passes the replaced model's properties to the replacement.</summary>
        /// <param name="replaced">The replaced model.</param>
        /// <param name="replacement">The replacement.</param>
        /// <param name="options">The options of the replacement.</param>
        void TransferProperties(UIModel replaced, UIModel replacement, IUIModelReplacementOptions options);

        /// <summary>Acts on the components once they have passed to the replacement.</summary>
        /// <param name="replaced">The replaced model.</param>
        /// <param name="replacement">The replacement.</param>
        void OnComponentsTransferred(UIModel replaced, UIModel replacement);
    }
}
