using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// DataAccessorWrapper.
    /// </summary>
    public class DataAccessorWrapper : NodeWrapper
    {
        /// <summary>
        /// PropertyName for data accessor type
        /// </summary>
        private const string DataAccessorType = "DataAccessorType";

        /// <summary>
        /// Artificial property symbol for the data accessor type
        /// </summary>
        public static readonly ArtificialPropertySymbol DataAccessorTypeSymbol = new ArtificialPropertySymbol(
            DataAccessorType,
            LocalizedStrings.DataAccessor_DataAccessorType_PropertyName,
            (CompareResult owner, object source, object target, DifferenceTypes types) =>
            {
                // Either side may be null, for an accessor type present on only one side. A
                // non-null value must be a string.
                if(source != null)
                    Verifier.VerifyArgumentIsOfType<string>(source, "Argument must of type correct type");
                if(target != null)
                    Verifier.VerifyArgumentIsOfType<string>(target, "Argument must of type correct type");
                return new ArtificialPropertyDifferenceDescription(owner, source, target, DataAccessorTypeSymbol, types);
            });

        /// <summary>
        /// Get the associate DataItem source model to DataAccessor
        /// </summary>
        public DataItemWrapper DataItem { get; set; }

        /// <summary>
        /// SpecificDataAccessor
        /// </summary>
        public DataAccessor SpecificDataAccessor
        {
            get
            {
                return Content as DataAccessor;
            }
        }

        /// <summary>
        /// Gets the dynamic properties comparable from Self
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // The data item link is left out of the plain property comparison because the
                // linked data items are compared on their own in CustomizeCompareResult.
                return base.ComparableDynamicPropertiesFromSelf.Where(
                        pair => pair.Key != DataAccessor.DataItemPropertySymbol);
            }
        }
        
        /// <summary>
        /// DataAccessorWrapper
        /// </summary>
        public DataAccessorWrapper(DataAccessor dataAccessor, ContentWrapper owner) : base(dataAccessor, owner)
        {
            // Every data accessor gets the same match key, so the key does not tell accessors
            // apart. CanBeMatched narrows candidates by direction.
            MatchKey = typeof(DataAccessor).ToString();
        }

        /// <summary>
        /// Determines whether this wrapper can be matched withe the target wrapper, allows for the wrapper type to be different. I.e. final
        /// can be matched with an external routine.
        /// </summary>
        public override bool CanBeMatched(ElementWrapper elementWrapperTarget)
        {
            var dataAccessorTarget = elementWrapperTarget as DataAccessorWrapper;
            // The direction must also agree, so accessors of different direction are never matched
            // with each other.
            return dataAccessorTarget != null &&
                    base.CanBeMatched(elementWrapperTarget) &&
                    SpecificDataAccessor.Direction == dataAccessorTarget.SpecificDataAccessor.Direction;
        }

        /// <summary>
        /// CustomizeCompareResult
        /// </summary>
        protected override void CustomizeCompareResult(ElementWrapper target, NationalInstruments.Comparison.Matching.IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            base.CustomizeCompareResult(target, matchResult, compareResult);

            var targetWrapper = target as DataAccessorWrapper;
            if (targetWrapper != null)
            {
                // A direction change is reported as a functional difference of the readable
                // accessor type rather than as a raw direction value.
                if (SpecificDataAccessor.Direction != targetWrapper.SpecificDataAccessor.Direction)
                {
                    // Add an ArtificalPropertyDifference for DataAccessorType
                    var artificalPropertyDifference = DataAccessorTypeSymbol.CreateDifference(compareResult,
                        CallDirectionToDataAcessorType(SpecificDataAccessor.Direction),
                        CallDirectionToDataAcessorType(targetWrapper.SpecificDataAccessor.Direction),
                        DifferenceTypes.FunctionalChanged);
                    compareResult.Add(artificalPropertyDifference);
                }
                
                // The nested data item comparison is skipped when either side has no DataItem.
                NationalInstruments.Comparison.CompareEngine.ElementWrappers.DataItemWrapper.CompareDataItems(DataItem, targetWrapper.DataItem, matchResult, compareResult);
            }
        }

        /// <summary>
        /// Convert CallDirection to correct DataAccessorType string
        /// </summary>
        private string CallDirectionToDataAcessorType(Direction callDirection)
        {
            StringBuilder dataAccessorType = new StringBuilder();
            // Input (the data source side) maps to the Indicator text and Output (the sink side) to the Control text.
            switch(callDirection)
            {
                case Direction.Input:
                    dataAccessorType.Append(LocalizedStrings.Indicator);
                    break;
                case Direction.Output:
                    dataAccessorType.Append(LocalizedStrings.Control);
                    break;
                case Direction.Unknown:
                    dataAccessorType.Append(LocalizedStrings.Unknown);
                    break;
                case Direction.Conflict:
                    dataAccessorType.Append(LocalizedStrings.Conflicted);
                    break;
            }
            return dataAccessorType.ToString();
        }
    }
}
