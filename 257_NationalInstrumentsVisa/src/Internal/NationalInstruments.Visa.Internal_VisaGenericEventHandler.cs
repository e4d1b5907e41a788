using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    /// <summary>
    /// Defines the signature for the user-defined method that is called when an event arrives at the session.
    /// </summary>
    /// <param name="e">specify VISA event details.</param>
    internal delegate void VisaGenericEventHandler(VisaEventArgs e);
}
