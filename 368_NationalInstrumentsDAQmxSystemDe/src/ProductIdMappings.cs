/*
 * Maps hardware product IDs between a DAQ form and a CompactRIO form, and pairs each pair with a
 * catalog target-type name. One private table of tuples holds every mapping. The public dictionary
 * is built from it once, keyed by CompactRIO PID, while the DAQ-to-CompactRIO method scans it row
 * by row. The two can be chained: TryGetCompactRioPidFromDaqPid turns 0x72C5 into 0x70A4, and the
 * dictionary then turns 0x70A4 into NI9201_72C5CatalogItem.Name. Nothing in the class writes to
 * the table after static initialization, so both lookups always see the same rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Static field initializers run in textual order, so the table must stay declared above
    /// CompactRioProductIdsToCatalogItems; moved below it, ToDictionary would receive null and the
    /// type would fail to initialize. ToDictionary also throws on a repeated key, so every row
    /// needs a distinct CompactRIO PID. Either failure surfaces as a TypeInitializationException on
    /// the first use of the class, not at the faulty row. Repeated DAQ PIDs raise nothing; they
    /// only hide later rows from the scan in TryGetCompactRioPidFromDaqPid.
    /// </summary>
    internal static class ProductIdMappings
    {
        /// <summary>
        /// A lookup of (DAQ PID, CompactRIO PID, TargetType) tuples.
        /// </summary>
        private static readonly IReadOnlyList<(int daqPid, int compactRioPid, XName targetType)> _productIdLookup = new List<(int daqPid, int compactRioPid, XName targetType)>
        {
            (daqPid: 0x72C5, compactRioPid: 0x70A4, targetType: NI9201_72C5CatalogItem.Name),
            (daqPid: 0x72C6, compactRioPid: 0x71A1, targetType: NI9201DSUB_72C6CatalogItem.Name),
            (daqPid: 0x788D, compactRioPid: 0x788C, targetType: NI9202_788DCatalogItem.Name),
            (daqPid: 0x788B, compactRioPid: 0x788A, targetType: NI9202DSUB_788BCatalogItem.Name),
            (daqPid: 0x72C8, compactRioPid: 0x7129, targetType: NI9203_72C8CatalogItem.Name),
            (daqPid: 0x7265, compactRioPid: 0x71EA, targetType: NI9205_7265CatalogItem.Name),
            (daqPid: 0x71B3, compactRioPid: 0x712A, targetType: NI9205DSUB_71B3CatalogItem.Name),
            (daqPid: 0x7264, compactRioPid: 0x71EB, targetType: NI9206_7264CatalogItem.Name),
            (daqPid: 0x7918, compactRioPid: 0x78D2, targetType: NI9207_7918CatalogItem.Name),
            (daqPid: 0x74DF, compactRioPid: 0x74AD, targetType: NI9207DSUB_74DFCatalogItem.Name),
            (daqPid: 0x7919, compactRioPid: 0x783D, targetType: NI9208_7919CatalogItem.Name),
            (daqPid: 0x74E0, compactRioPid: 0x74AC, targetType: NI9208DSUB_74E0CatalogItem.Name),
            (daqPid: 0x791A, compactRioPid: 0x78D4, targetType: NI9209_791ACatalogItem.Name),
            (daqPid: 0x77F1, compactRioPid: 0x77F3, targetType: NI9209DSUB_77F1CatalogItem.Name),
            (daqPid: 0x7A27, compactRioPid: 0x7929, targetType: NI9210_7A27CatalogItem.Name),
            (daqPid: 0x78B2, compactRioPid: 0x78B1, targetType: NI9210miniTC_78B2CatalogItem.Name),
            (daqPid: 0x71B0, compactRioPid: 0x70A3, targetType: NI9211_71B0CatalogItem.Name),
            (daqPid: 0x77AB, compactRioPid: 0x7705, targetType: NI9212_77ABCatalogItem.Name),
            (daqPid: 0x73E2, compactRioPid: 0x7449, targetType: NI9213_73E2CatalogItem.Name),
            (daqPid: 0x752B, compactRioPid: 0x74EE, targetType: NI9214_752BCatalogItem.Name),
            (daqPid: 0x71B1, compactRioPid: 0x70A6, targetType: NI9215_71B1CatalogItem.Name),
            (daqPid: 0x71B2, compactRioPid: 0x7135, targetType: NI9215BNC_71B2CatalogItem.Name),
            (daqPid: 0x77D8, compactRioPid: 0x77C4, targetType: NI9216_77D8CatalogItem.Name),
            (daqPid: 0x77F9, compactRioPid: 0x77DF, targetType: NI9216DSUB_77F9CatalogItem.Name),
            (daqPid: 0x72C9, compactRioPid: 0x712B, targetType: NI9217_72C9CatalogItem.Name),
            (daqPid: 0x777A, compactRioPid: 0x7758, targetType: NI9218_777ACatalogItem.Name),
            (daqPid: 0x7779, compactRioPid: 0x7757, targetType: NI9218DSUB_7779CatalogItem.Name),
            (daqPid: 0x72CA, compactRioPid: 0x730C, targetType: NI9219_72CACatalogItem.Name),
            (daqPid: 0x739E, compactRioPid: 0x736F, targetType: NI9219withLEMO_739ECatalogItem.Name),
            (daqPid: 0x7606, compactRioPid: 0x73E0, targetType: NI9220_7606CatalogItem.Name),
            (daqPid: 0x7616, compactRioPid: 0x7615, targetType: NI9220DSUB_7616CatalogItem.Name),
            (daqPid: 0x715F, compactRioPid: 0x70A5, targetType: NI9221_715FCatalogItem.Name),
            (daqPid: 0x72C7, compactRioPid: 0x71A2, targetType: NI9221DSUB_72C7CatalogItem.Name),
            (daqPid: 0x7530, compactRioPid: 0x7445, targetType: NI9222_7530CatalogItem.Name),
            (daqPid: 0x773C, compactRioPid: 0x7733, targetType: NI9222BNC_773CCatalogItem.Name),
            (daqPid: 0x7531, compactRioPid: 0x74EC, targetType: NI9223_7531CatalogItem.Name),
            (daqPid: 0x773D, compactRioPid: 0x7734, targetType: NI9223BNC_773DCatalogItem.Name),
            (daqPid: 0x780F, compactRioPid: 0x780D, targetType: NI9224_780FCatalogItem.Name),
            (daqPid: 0x7388, compactRioPid: 0x7383, targetType: NI9225_7388CatalogItem.Name),
            (daqPid: 0x77D9, compactRioPid: 0x77C8, targetType: NI9226_77D9CatalogItem.Name),
            (daqPid: 0x77FA, compactRioPid: 0x77E0, targetType: NI9226DSUB_77FACatalogItem.Name),
            (daqPid: 0x7420, compactRioPid: 0x7416, targetType: NI9227_7420CatalogItem.Name),
            (daqPid: 0x7810, compactRioPid: 0x780E, targetType: NI9228_7810CatalogItem.Name),
            (daqPid: 0x72FA, compactRioPid: 0x72FD, targetType: NI9229_72FACatalogItem.Name),
            (daqPid: 0x737A, compactRioPid: 0x7358, targetType: NI9229BNC_737ACatalogItem.Name),
            (daqPid: 0x77CE, compactRioPid: 0x77CC, targetType: NI9230_77CECatalogItem.Name),
            (daqPid: 0x7869, compactRioPid: 0x7867, targetType: NI9230BNC_7869CatalogItem.Name),
            (daqPid: 0x7931, compactRioPid: 0x7930, targetType: NI9231_7931CatalogItem.Name),
            (daqPid: 0x7559, compactRioPid: 0x753F, targetType: NI9232_7559CatalogItem.Name),
            (daqPid: 0x7868, compactRioPid: 0x7866, targetType: NI9232BNC_7868CatalogItem.Name),
            (daqPid: 0x7263, compactRioPid: 0x72B5, targetType: NI9234_7263CatalogItem.Name),
            (daqPid: 0x74B9, compactRioPid: 0x74BA, targetType: NI9234B_74B9CatalogItem.Name),
            (daqPid: 0x7381, compactRioPid: 0x732A, targetType: NI9235_7381CatalogItem.Name),
            (daqPid: 0x7382, compactRioPid: 0x732B, targetType: NI9236_7382CatalogItem.Name),
            (daqPid: 0x7285, compactRioPid: 0x71C3, targetType: NI9237_7285CatalogItem.Name),
            (daqPid: 0x73E6, compactRioPid: 0x73A4, targetType: NI9237DSUB_73E6CatalogItem.Name),
            (daqPid: 0x7751, compactRioPid: 0x7750, targetType: NI9238_7751CatalogItem.Name),
            (daqPid: 0x72CB, compactRioPid: 0x71C2, targetType: NI9239_72CBCatalogItem.Name),
            (daqPid: 0x737B, compactRioPid: 0x7367, targetType: NI9239BNC_737BCatalogItem.Name),
            (daqPid: 0x7749, compactRioPid: 0x772A, targetType: NI9242_7749CatalogItem.Name),
            (daqPid: 0x770F, compactRioPid: 0x76E8, targetType: NI9244_770FCatalogItem.Name),
            (daqPid: 0x77F6, compactRioPid: 0x77E3, targetType: NI9246_77F6CatalogItem.Name),
            (daqPid: 0x77E7, compactRioPid: 0x77B8, targetType: NI9247_77E7CatalogItem.Name),
            (daqPid: 0x77EC, compactRioPid: 0x77EA, targetType: NI9250BNC_77ECCatalogItem.Name),
            (daqPid: 0x77EB, compactRioPid: 0x77E9, targetType: NI9251MiniXLR_77EBCatalogItem.Name),
            (daqPid: 0x79C9, compactRioPid: 0x79C8, targetType: NI9252_79C9CatalogItem.Name),
            (daqPid: 0x79CB, compactRioPid: 0x79CA, targetType: NI9252DSUB_79CBCatalogItem.Name),
            (daqPid: 0x79C5, compactRioPid: 0x79C4, targetType: NI9253_79C5CatalogItem.Name),
            (daqPid: 0x77CF, compactRioPid: 0x7786, targetType: NI9260BNC_77CFCatalogItem.Name),
            (daqPid: 0x77D0, compactRioPid: 0x778C, targetType: NI9260MiniXLR_77D0CatalogItem.Name),
            (daqPid: 0x7998, compactRioPid: 0x78B6, targetType: XName.Get("NI9262_7998", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)), // the name NI9262_7998CatalogItem declares (368's CatalogItems.3.cs, not built)
            (daqPid: 0x71B4, compactRioPid: 0x70A7, targetType: NI9263_71B4CatalogItem.Name),
            (daqPid: 0x737C, compactRioPid: 0x7369, targetType: NI9263BNC_737CCatalogItem.Name),
            (daqPid: 0x72C3, compactRioPid: 0x72F6, targetType: NI9264_72C3CatalogItem.Name),
            (daqPid: 0x7494, compactRioPid: 0x745C, targetType: NI9264DSUB_7494CatalogItem.Name),
            (daqPid: 0x72C4, compactRioPid: 0x712C, targetType: NI9265_72C4CatalogItem.Name),
            (daqPid: 0x78B5, compactRioPid: 0x788F, targetType: NI9266_78B5CatalogItem.Name),
            (daqPid: 0x79FD, compactRioPid: 0x792A, targetType: NI9266DSUB_79FDCatalogItem.Name),
            (daqPid: 0x74E6, compactRioPid: 0x7415, targetType: NI9269_74E6CatalogItem.Name),
            (daqPid: 0x7A5F, compactRioPid: 0x7A5E, targetType: NI9326_7A5FCatalogItem.Name),
            (daqPid: 0x77E6, compactRioPid: 0x77C5, targetType: NI9344_77E6CatalogItem.Name),
            (daqPid: 0x777F, compactRioPid: 0x777E, targetType: NI9361_777FCatalogItem.Name),
            (daqPid: 0x7338, compactRioPid: 0x7304, targetType: NI9375_7338CatalogItem.Name),
            (daqPid: 0x7578, compactRioPid: 0x747A, targetType: XName.Get("NI9375DSUB_7578", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName)), // the name NI9375DSUB_7578CatalogItem declares (not built: its licence identifiers are declared nowhere)
            (daqPid: 0x7165, compactRioPid: 0x7130, targetType: NI9401_7165CatalogItem.Name),
            (daqPid: 0x7337, compactRioPid: 0x7328, targetType: NI9402_7337CatalogItem.Name),
            (daqPid: 0x72BF, compactRioPid: 0x7131, targetType: NI9403_72BFCatalogItem.Name),
            (daqPid: 0x72B9, compactRioPid: 0x709D, targetType: NI9411_72B9CatalogItem.Name),
            (daqPid: 0x7160, compactRioPid: 0x709F, targetType: NI9421_7160CatalogItem.Name),
            (daqPid: 0x7161, compactRioPid: 0x712E, targetType: NI9421DSUB_7161CatalogItem.Name),
            (daqPid: 0x72BA, compactRioPid: 0x71CA, targetType: NI9422_72BACatalogItem.Name),
            (daqPid: 0x72BB, compactRioPid: 0x709E, targetType: NI9423_72BBCatalogItem.Name),
            (daqPid: 0x72C0, compactRioPid: 0x712F, targetType: NI9425_72C0CatalogItem.Name),
            (daqPid: 0x7923, compactRioPid: 0x7901, targetType: NI9425Spring_7923CatalogItem.Name),
            (daqPid: 0x73E3, compactRioPid: 0x736A, targetType: NI9426_73E3CatalogItem.Name),
            (daqPid: 0x72BC, compactRioPid: 0x709C, targetType: NI9435_72BCCatalogItem.Name),
            (daqPid: 0x786D, compactRioPid: 0x786C, targetType: NI9436_786DCatalogItem.Name),
            (daqPid: 0x778D, compactRioPid: 0x7780, targetType: NI9437_778DCatalogItem.Name),
            (daqPid: 0x75EB, compactRioPid: 0x74D3, targetType: NI9469_75EBCatalogItem.Name),
            (daqPid: 0x7162, compactRioPid: 0x70A1, targetType: NI9472_7162CatalogItem.Name),
            (daqPid: 0x7163, compactRioPid: 0x7132, targetType: NI9472DSUB_7163CatalogItem.Name),
            (daqPid: 0x72BD, compactRioPid: 0x70A0, targetType: NI9474_72BDCatalogItem.Name),
            (daqPid: 0x73E4, compactRioPid: 0x7377, targetType: NI9475_73E4CatalogItem.Name),
            (daqPid: 0x72C1, compactRioPid: 0x7133, targetType: NI9476_72C1CatalogItem.Name),
            (daqPid: 0x7924, compactRioPid: 0x7900, targetType: NI9476Spring_7924CatalogItem.Name),
            (daqPid: 0x72C2, compactRioPid: 0x71CB, targetType: NI9477_72C2CatalogItem.Name),
            (daqPid: 0x73E5, compactRioPid: 0x731A, targetType: NI9478_73E5CatalogItem.Name),
            (daqPid: 0x7164, compactRioPid: 0x70A2, targetType: NI9481_7164CatalogItem.Name),
            (daqPid: 0x76F5, compactRioPid: 0x76E3, targetType: NI9482_76F5CatalogItem.Name),
            (daqPid: 0x72BE, compactRioPid: 0x71F6, targetType: NI9485_72BECatalogItem.Name),
            (daqPid: 0x78A0, compactRioPid: 0x7889, targetType: NI9775_78A0CatalogItem.Name)
        };

        /// <summary>
        /// A lookup of CompactRIO PID to CatalogItemId.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, XName> CompactRioProductIdsToCatalogItems = _productIdLookup.ToDictionary(m => m.compactRioPid, m => m.targetType);

        /// <summary>
        /// Finds the CompactRIO PID paired with a DAQ PID by walking the table in declaration
        /// order; there is no reverse dictionary, so each call costs one pass over the rows in the
        /// worst case. Returns false with compactRioPid set to -1 when nothing matches, so callers
        /// must branch on the return value rather than test the out value. To reach a catalog name
        /// from a DAQ PID, feed a successful result into CompactRioProductIdsToCatalogItems.
        /// </summary>
        public static bool TryGetCompactRioPidFromDaqPid(int daqPid, out int compactRioPid)
        {
            // Reading the same tuple list as the dictionary keeps both directions in step: adding
            // or removing a row changes the DAQ lookup and the CompactRIO lookup together, with no
            // second table to update.
            foreach (var item in _productIdLookup)
            {
                // Only an exact integer match counts; an ID absent from the table, including 0 or
                // any negative value, falls through every row to the failure path below.
                if (item.daqPid == daqPid)
                {
                    // For 0x72C5 the very first row matches, so 0x70A4 is assigned and the scan
                    // ends after one comparison.
                    compactRioPid = item.compactRioPid;
                    // Returning inside the loop stops at the first match, so if two rows ever
                    // shared a DAQ PID, the earlier row would always win and the later one would
                    // never be returned.
                    return true;
                }
            }

            // C# requires the out parameter to be assigned on every return path. Every PID in the
            // table is a positive literal, so -1 cannot be confused with a real result, but it is
            // only a placeholder.
            compactRioPid = -1;
            // An unknown ID raises no exception; the false result is the only report of absence.
            return false;
        }
    }
}
