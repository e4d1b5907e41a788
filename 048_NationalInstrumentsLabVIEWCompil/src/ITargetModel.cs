/*
 * Exposes two strings for a target: its model and a user-facing name.
 */
namespace NationalInstruments.LabVIEW.Compiler
{
    public interface ITargetModel
    {
        string TargetModel { get; }
        string UserFriendlyName { get; }
    }
}
