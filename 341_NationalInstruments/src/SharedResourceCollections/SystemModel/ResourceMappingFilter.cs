/*
 * Base class for filters that narrow the mapping choices offered for a child content in a target
 * process; subclasses must supply the filtering, and by default the command is always shown.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.SystemModel
{
  public abstract class ResourceMappingFilter
  {
    public abstract IEnumerable<ISystemModelContent> FilterMappingChoices(IProcess targetProcess, ISystemModelContent child);

    public virtual bool ShouldShowCommand(IProcess targetProcess, ISystemModelContent child)
    {
      return true;
    }
  }
}
