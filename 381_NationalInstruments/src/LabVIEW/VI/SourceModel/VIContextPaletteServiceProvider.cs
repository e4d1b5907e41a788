/*
 * Answers type service queries for context palette items inside a VI. QueryService handles only
 * IContextPaletteItemsProvider and hands the type to QueryForContextPaletteItems, which maps the
 * data type to a palette category name. The mapping is one else-if chain, so the first matching
 * test decides and at most one category is produced. A found category is wrapped in a new
 * ContextPaletteItemsProvider, while other services and unmatched types get the default
 * QueryResult. The class is exported as a shared part and requires the VI keyword named in its
 * attribute.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An ITypeServiceProvider that is implemented by LabVIEW VI environment.
    /// </summary>
    [ExportTypeServiceProvider(typeof(IContextPaletteItemsProvider))]
    [RequiredKeywordAttribute("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VIContextPaletteServiceProvider : ITypeServiceProvider
    {
        /// <summary>
        /// Type serialization Id for NIDAQ refnum
        /// </summary>
        public const string TypeDAQ = "NIDAQ";

        /// <summary>
        /// Type serialization Id for ByteStream Refnum
        /// </summary>
        public const string TypeFileRefnum = "referenceclass NationalInstruments.LabVIEW.CoreRuntime.ByteStreamFileRefnum { }";

        /// <summary>
        /// Type serialization Id for TDMS file refnum
        /// </summary>
        public const string TypeTdmsRefnum = "referenceclass NationalInstruments.LabVIEW.CoreRuntime.TDMSFileRefnum { }";

        /// <summary>
        /// Typedef name of the error cluster
        /// </summary>
        public const string TypeError = "Error.gtype";

        /// <summary>
        /// QueryService
        /// </summary>
        /// <typeparam name="T"> T </typeparam>
        /// <param name="type"> type </param>
        /// <returns>The result of a query for a given service/T</returns>        
        public QueryResult<T> QueryService<T>(DataTypes.ValriTor type)
            where T : class
        {
            if (typeof(T) == typeof(IContextPaletteItemsProvider))
            {
                return QueryForContextPaletteItems<T>(type);
            }
            // This is the default result for every service other than
            // IContextPaletteItemsProvider.
            return default(QueryResult<T>);
        }

        /// <summary>
        /// Gets the palette categories for a data type
        /// </summary>
        /// <typeparam name="T"> T </typeparam>
        /// <param name="type"> Type </param>
        /// <returns>QueryResult of T</returns>  
        private QueryResult<T> QueryForContextPaletteItems<T>(DataTypes.ValriTor type) where T : class
        {
            // Each branch below adds at most one entry, so the list ends with zero or one
            // category.
            List<string> categories = new List<string>();

            // Order matters, because a type that passes several tests takes the first. For
            // example, a typedef never reaches the IsCluster test further down.
            if (type.IsString())
            {
                categories.Add("NI.LabVIEW.VI:PaletteCategory.String");
            }
            else if (type.IsNumeric())
            {
                categories.Add("NI.LabVIEW.VI:PaletteCategory.Numeric");
            }
            else if (type.IsBoolean())
            {
                categories.Add("NI.LabVIEW.VI:PaletteCategory.Boolean");
            }
            else if (type.IsArray())
            {
                categories.Add("D_Array");
            }
            else if (type.IsAnalogWaveform())
            {
                categories.Add("NI.LabVIEW.VI:PaletteCategory.AnalogWaveform");
            }
            else if (type.IsDigitalWaveform() || type.IsDigitalTable())
            {
                categories.Add("NI.LabVIEW.VI:PaletteCategory.DigitalWaveform");
            }
            else if (type.IsTimestamp())
            {
                categories.Add("NI.LabVIEW.VI:PaletteCategory.Timestamp");
            }
            else if (PFTypes.IsPath(type))
            {
                categories.Add("NI.LabVIEW.VI:PaletteCategory.Path");
            }
            else if (type.IsVariant())
            {
                categories.Add("D_Variant");
            }
            else if (type.IsTypedef())
            {
                // Only the error cluster typedef gets a category. Any other typedef adds nothing
                // and, because the chain stops here, is not treated as a cluster either.
                if (type.GetTypedefName() == VIContextPaletteServiceProvider.TypeError)
                {
                    categories.Add("NI.LabVIEW.VI:PaletteCategory.Error");
                }
            }
            else if (type.IsReferenceType())
            {
                // The class name comes from the NI_UdrNamespace attribute when present, and
                // otherwise from the type's single-line formatted text. That name is then compared
                // against the constants below.
                DataTypes.AttributeValue? udrNamespace = type.TryGetAttributeValue("NI_UdrNamespace");
                string className = null;

                if (udrNamespace.HasValue)
                {
                    DataTypes.AttributeValue val = udrNamespace.Value;
                    // If the attribute value is not a string, className stays null and no category
                    // is added.
                    className = val.Value as string;
                }
                else
                {
                    className = type.AsFormattedStringSingleLine;
                }

                // For example, a reference type with no NI_UdrNamespace whose formatted text
                // equals TypeFileRefnum gets the FileIO category. One whose attribute holds
                // "NIDAQ" gets the DAQmx category.
                if (className == VIContextPaletteServiceProvider.TypeFileRefnum)
                {
                    categories.Add("NI.LabVIEW.VI:PaletteCategory.FileIO");
                }
                else if (className == VIContextPaletteServiceProvider.TypeTdmsRefnum)
                {
                    categories.Add("TDMS");
                }
                else if (className == VIContextPaletteServiceProvider.TypeDAQ)
                {
                    categories.Add("NI.DAQmx:PaletteCategory.DAQmx");
                }
            }
            else if (type.IsCluster())
            {
                categories.Add("D_Cluster");
            }

            // An empty list means no category matched, and the default result then tells the
            // caller this type has no context palette items.
            if (categories.Any())
            {
                return new QueryResult<T>(new ContextPaletteItemsProvider(categories) as T);
            }
            else
            {
                return default(QueryResult<T>);
            }
        }
    }
}
