using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Pairs a control name with the data descriptor and merge script that decide whether an entry
    /// is compatible with that control; every property is settable and starts as null.
    /// </summary>
    public class CompatibleControlEntry
    {
        /// <summary>
        /// The control this rule applies to.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the data descriptor that controls the compatibility of the enum
        /// with this type.
        /// </summary>
        public string CompatiblePropertyName
        {
            get;
            set;
        }

        /// <summary>
        /// The merge script that defines the type.
        /// </summary>
        public MergeScript MergeScript
        {
            get;
            set;
        }
    }
}
