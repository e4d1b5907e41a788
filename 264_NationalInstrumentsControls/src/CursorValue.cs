using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A strongly typed list wrapper to distinguish legend text from cursor y values
    /// </summary>
    [TypeConverter(typeof(CursorValueConverter))]
    public sealed class CursorValue
    {
        /// <summary>
        /// The list is stored as given, without copying or checking for null, so changes made by
        /// the caller show through List.
        /// </summary>
        private readonly IList _list;

        public CursorValue(IList list)
        {
            _list = list;
        }

        public IList List
        {
            get { return _list; }
        }
    }
}
