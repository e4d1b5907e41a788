using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// Maps names of project files to users interface strings
    /// </summary>
    public class ProjectFileToDisplayStringMapping : EnumToDisplayStringMappingGeneric<QualifiedName>
    {
    }
}
