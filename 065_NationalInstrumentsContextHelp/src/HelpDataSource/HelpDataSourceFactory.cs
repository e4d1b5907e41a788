using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ContextHelp.HelpDataSource
{
    /// <summary>
    /// This is a Factory class which creates a data source based on given content type
    /// </summary>
   [Export(typeof(HelpDataSourceFactory))]
    public class HelpDataSourceFactory
    {
        /// <summary>
        /// Gets or sets all HelpDataSource objects(IEnumerable).
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        [ImportMany(typeof(IHelpDataSource))]
        public Collection<Lazy<IHelpDataSource, IHelpDataSourceMetadata>> HelpDataSources { get; set; }

        /// <summary>
        /// This method filters and returns an object of the right 
        /// data source based on content type
        /// </summary>
        /// <param name="sourceInfo">Contains source info</param>
        /// <returns>contains a help data source</returns>
        public IHelpDataSource GetHelpDataSource(HelpSourceInfo sourceInfo)
        {
            IHelpDataSource helpDataSource = null;
            // MEF fills HelpDataSources through ImportMany. If composition has not run, the
            // collection is null and this loop throws.
            foreach (var item in HelpDataSources)
            {
                // Trims both sides and ignores case, so " html" matches "HTML". A null ContentType
                // or HelpFormat throws NullReferenceException.
                if (item.Metadata.ContentType.Trim().Equals(sourceInfo.HelpFormat.Trim(),
                                                            System.StringComparison.OrdinalIgnoreCase))
                {
                    // The loop never breaks, so when several sources match, the last one in import
                    // order wins. Each matching export is created through Value along the way.
                    // Null is returned when nothing matches.
                    helpDataSource = item.Value;
                }
            }
            return helpDataSource;
        }
    }
}
