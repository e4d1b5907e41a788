using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
/// <summary>
/// Declares static methods for DataValidPair class
/// </summary>
internal static class DataValidPairExtensions
{
    /// <summary>
    /// Create list of DataValidPair from list of DataAccessor
    /// </summary>
    public static IReadOnlyList<DataValidPair> ConvertDataAccessorList(List<DataAccessor> dataAccessorList)
    {
        // Sorts the caller's list in place. The pairing below takes each even index as data and
        // the next one as valid, so the name order must put each data accessor directly before its
        // valid accessor.
        dataAccessorList.Sort(DSPDHelpers.DataAccessorComparerByName);
        // An odd count cannot be split into pairs, so this throws before any pair is built. An
        // empty list passes and yields an empty result.
        if (dataAccessorList.Count % 2 != 0) // Should be even - this is a contract with our internal diagram format. Should not hit this condition under normal circumsstnces.
        {
            throw new ArgumentException("Incorrect data and valid accessor count", "dataAccessorList");
        }

        var result = new List<DataValidPair>();
        // Steps by two, so element i is the data and i + 1 is the valid of one pair.
        for (int i = 0; i < dataAccessorList.Count; i = i + 2)
        {
            result.Add(new DataValidPair(dataAccessorList[i], dataAccessorList[i + 1]));
        }

        return result;
    }

    /// <summary>
    /// Rewires valid output of source to input of destination and removes the old accessors,
    /// Also rewires data output of source to input of destination and removed old accessors
    /// </summary>
    /// <param name="sourceAccessor">Source DataValidPair</param>
    /// <param name="destinationAccessor">Destination DataValidPair</param>
    public static void ConnectAndRemoveAccessors(this DataValidPair sourceAccessor, DataValidPair destinationAccessor)
    {
        DSPDHelpers.ConnectAndRemoveAccessors(sourceAccessor.Data, destinationAccessor.Data);
        // Both halves of the pair are rewired, so data and valid move together to the destination.
        DSPDHelpers.ConnectAndRemoveAccessors(sourceAccessor.Valid, destinationAccessor.Valid);
    }

    /// <summary>
    /// Remove a DataValidPair and rewire its clients to the accessor's wires.
    /// </summary>
    public static void RemoveFromGraphWithUnwire(this DataValidPair dataValidPair)
    {
        dataValidPair.Data.RemoveFromGraphWithUnwire();
        dataValidPair.Valid.RemoveFromGraphWithUnwire();
    }

    /// <summary>
    /// Replaces the selected accessors with the given name along with a valid accessor.
    /// The data accessor will have the given type and the valid accessor will always be boolean.
    /// </summary>
    public static DataValidPair ReplaceWithNewDataValidPair(this DataValidPair dataValidPairToBeRemoved, string dataLabel, string validLabel, ValriTor dataType)
    {
        var newDataAccessor = DSPDHelpers.ReplaceAccessorWithNewAccessor(dataValidPairToBeRemoved.Data, dataLabel, dataType);
        // The valid accessor is always Boolean, whatever dataType is.
        var newValidAccessor = DSPDHelpers.ReplaceAccessorWithNewAccessor(dataValidPairToBeRemoved.Valid, validLabel, PFTypes.Boolean);
        var newDataValidPair = new DataValidPair(newDataAccessor, newValidAccessor);
        return newDataValidPair;
    }

    /// <summary>
    /// Connect the source node to the sink node, optionally delaying the wire by a specific amount.
    /// </summary>
    public static void CreateConnectionWithOptionalDelay(this DataValidPair sourceDataValidPair, DataValidPair sinkDataValidPair, int delay, ValriTor type)
    {
        DSPDHelpers.ConnectAndRemoveAccessorsWithOptionalDelay(sourceDataValidPair.Data, sinkDataValidPair.Data, delay, type);
        // Data and valid get the same delay so they stay aligned cycle for cycle. Only the type
        // differs: valid is always Boolean.
        DSPDHelpers.ConnectAndRemoveAccessorsWithOptionalDelay(sourceDataValidPair.Valid, sinkDataValidPair.Valid, delay, PFTypes.Boolean);
    }
}
}
