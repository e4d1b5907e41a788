using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the contract for Selector Model.
    /// </summary>
    public interface ISelectorModel : IControlModel
    {
        /// <summary>
        /// Value type of the selector control.
        /// </summary>
        ValriTor ValueType { get; set; }

        /// <summary>
        /// Value of the selector control.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Selector infos of the selector control.
        /// </summary>
        IEnumerable<ISelectorInfoModel> SelectorInfos { get; }

        /// <summary>
        /// Clears the <see cref="SelectorInfos"/> collection.
        /// </summary>
        void ClearSelectorInfos();

        /// <summary>
        /// Remove the given <see cref="ISelectorInfoModel"/>s from the collection.
        /// If a <see cref="IEnumSelectorModel"/> is removed, the corresponding value and type will be removed as well.
        /// </summary>
        /// <param name="infosToRemove">The collection of infos to remove from the collection.</param>
        /// <remarks>
        /// This is the optimal method of removing multiple <see cref="ISelectorInfoModel"/>s
        /// from the <see cref="SelectorInfos"/> collection.
        /// </remarks>
        void RemoveSelectorInfos(IEnumerable<ISelectorInfoModel> infosToRemove);

        /// <summary>
        /// Add the given <see cref="ISelectorInfoModel"/> to the collection.
        /// If a <see cref="IEnumSelectorModel"/> is added, the corresponding value and type will be added as well.
        /// </summary>
        /// <param name="info">The <see cref="ISelectorInfoModel"/> to add.</param>
        void AddSelectorInfo(ISelectorInfoModel info);

        /// <summary>
        /// Remove the <see cref="ISelectorInfoModel"/> from the collection.
        /// If a <see cref="IEnumSelectorModel"/> is removed, the corresponding value and type will be removed as well.
        /// </summary>
        /// <param name="info">The <see cref="ISelectorInfoModel"/> to remove.</param>
        void RemoveSelectorInfo(ISelectorInfoModel info);

        /// <summary>
        /// Create a new <see cref="ISelectorInfoModel"/>(not added to the collection).
        /// </summary>
        ISelectorInfoModel CreateInfoModel();
    }
}
