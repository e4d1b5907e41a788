/*
 * Exposes a port's Type as a read-only user-facing property. Reads return the Type when the
 * content is an IPort and null otherwise. Writes always throw, and neither symbol overload matches
 * anything.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Annotation;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemModel.SourceModel;
using NationalInstruments.Restricted.TypeSystem;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Utilities;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.IOManager.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  internal class UserFacingPortDataTypeProperty : UserFacingSystemModelProperty
  {
    /// <summary>
    /// Returns false both for non-port content and for a port whose Type is null, so the out value
    /// is null in either case.
    /// </summary>
    public override bool TryGetValue(ISystemModelContent content, out object value)
    {
      value = null;
      if (content is IPort)
      {
        var port = content as IPort;
        value = port.Type;
      }
      return value != null;
    }

    public override object GetValue(ISystemModelContent content)
    {
      if (content is IPort)
        return (content as IPort).Type;
      return null;
    }

    public override void SetValue(ISystemModelContent content, object value)
    {
      // Throws for every content and value, which keeps the property read-only.
      throw new InvalidOperationException("Attempt to change DataType on Port.");
    }

    /// <summary>
    /// Returns false for any symbol, matching the string overload below.
    /// </summary>
    public override bool MatchesSymbol(DynamicPropertySymbol symbol)
    {
      // No corresponding symbol
      return false;
    }

    public override bool MatchesSymbol(string symbolName)
    {
      // No corresponding symbol
      return false;
    }

    public override object GetSortableValue(ISystemModelContent content)
    {
      // Sorting uses the Type object returned by GetValue, which is null for non-port content.
      return GetValue(content);
    }

    /// <inheritdoc/>
    public override bool ShouldFilter(ISystemModelContent content)
    {
      // No content is ever filtered out, whether it is a port or not.
      return false;
    }
  }
}
