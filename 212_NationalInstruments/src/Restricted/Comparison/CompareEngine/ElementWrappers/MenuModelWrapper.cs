using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;


namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Wrapper for MenuModel.
    /// </summary>
    public class MenuModelWrapper : VisualModelWrapper
    {
        #region Public Functions
        /// <summary>
        /// Initializes a new instance of the MenuModelWrapper class.
        /// </summary>
        /// <param name="menuModel">The menu model.</param>
        /// <param name="owner">The owner wrapper.</param>
        public MenuModelWrapper(MenuModel menuModel, ContentWrapper owner)
            : base(menuModel, owner)
        {
            // Every construction adopts this wrapper as a follower of owner, so callers must not
            // adopt it again.
            owner.AdoptFollower(this);
        }
        #endregion

        #region Internal Functions
        /// <summary>
        /// Filter out the significant properties from the owner's dynamic properties.
        /// </summary>
        /// <param name="dynamicProperties">Indicates all the dynamic properties of the owner</param>
        /// <param name="originalWrapper">Indicates the element wrapper corresponding to the owner element</param>
        /// <returns>Returns an enumeration container ignored properties searched from the owner model</returns>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>>
            IgnoreDynamicPropertiesFromOwner(IEnumerable<KeyValuePair<PropertySymbol, object>> dynamicProperties, ElementWrapper originalWrapper)
        {
            // Only the owner property keyed by MenuModel.TargetPropertySymbol is returned. All
            // other owner properties are left out of the returned set.
            return dynamicProperties.Where(x => x.Key == MenuModel.TargetPropertySymbol);
        }


        /// <summary>
        /// Find out corresponding element wrappers between source followers and the target followers
        /// </summary>
        /// <param name="source">Indicates the collection of source followers</param>
        /// <param name="target">Indicates the collection of target followers</param>
        /// <param name="matchResultSet">Indicates result set of match operation</param>
        /// <returns>Returns the matched pairs belongs to the source and target followers</returns>
        protected override IList<KeyValuePair<ElementWrapper, ElementWrapper>>
            GetFollowerPairsToCompare(IEnumerable<ElementWrapper> source, IEnumerable<ElementWrapper> target, IMatchResultSet matchResultSet)
        {
            // An empty collection means no source and target followers are paired through this
            // override, whatever the match result set holds.
            return new Collection<KeyValuePair<ElementWrapper, ElementWrapper>>();
        }
        #endregion
    }
}
