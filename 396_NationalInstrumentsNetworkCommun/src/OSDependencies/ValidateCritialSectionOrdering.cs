namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies
{
    /// <summary>
    /// Validates if the code passed in is already protected by another 
    /// critical section
    /// </summary>
    /// <param name="alreadyHadCS">true or false.</param>
    public delegate void ValidateCriticalSectionOrdering(bool alreadyHadCS);
}
