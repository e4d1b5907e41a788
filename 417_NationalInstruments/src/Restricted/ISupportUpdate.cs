using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// An interface to support update of the object.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface ISupportUpdate
    {
        /// <summary>
        /// Commences the update of the object.
        /// </summary>
        void BeginUpdate();

        /// <summary>
        /// Completes the update of the object.
        /// </summary>
        void EndUpdate();
    }
}
