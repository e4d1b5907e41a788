namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    ///Represent a condition which can be evaluated independently to test
    ///for it's explicit truth or false value.
    /// </summary>    
    public delegate bool Condition();
}
