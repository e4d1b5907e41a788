/*
 * Keyed store of file bytes by name: ContainsKey checks a name, AddFile stores data and returns a
 * string, GetFileData reads bytes back.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Leave my people alone!")]
    public interface IMediaDictionary
    {
        bool ContainsKey(string fileName);

        string AddFile(string fileName, byte[] data);

        byte[] GetFileData(string fileName);
    }
}
