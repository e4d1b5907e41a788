/*
 * Turns a probed cluster or class value into the rows of a tree-mode table with item, path and
 * value columns. ResetTable walks the value recursively. Each cluster field becomes a row keyed by
 * its path, nested clusters recurse under the child path, and class data expands into one cluster
 * per self or ancestor class. Rows are reused across resets through the path-to-row map, with
 * their type and display text refreshed. Rows whose paths were not visited in the current pass are
 * removed afterwards, and then TableReset fires. A second map keeps each row's type so the view
 * model can pick icons.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.DataManagement.Design
{
  internal class ClusterDataSource : ContentDataSource
  {
    public ValriTor Type { get; }

    public event EventHandler TableReset;
    internal Envoy Envoy { get;  }

    public ClusterDataSource(ValriTor dataType, Envoy envoy)
    {
      Type = dataType;
      Envoy = envoy;
      CreateAllItemsGroupDescription();
      
      Initialize();
    }

    public void ResetTable(object data)
    {
      // CreateRows marks every path it visits, and RemoveStaleRows relies on those marks. Because
      // of this, the two calls must run in this order, and listeners are notified only after both
      // have finished.
      CreateRows(data);
      RemoveStaleRows();
      TableReset?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Rows not in the map, such as ones already removed, report ValriTor.Unset.
    /// </summary>
    public ValriTor GetTypeForRow(IRowContent rowContent) => _rowAndDataTypeMap.TryGetValue(rowContent, out var itemType) ? itemType : ValriTor.Unset;

    /// <summary>
    /// Data that is neither a cluster nor class data adds no rows, so the following call removes
    /// every existing row.
    /// </summary>
    protected virtual void CreateRows(object data)
    {
      if (data is ICluster cluster)
      {
        AddRows(cluster, Type);
      }
      else if (data is IClassData classData)
      {
        AddRows(classData);
      }
    }

    protected void AddRows(ICluster cluster, ValriTor type) => AddRows(cluster, type, null);

    protected void AddRows(IClassData classData) => AddRows(classData, null);

    private void Initialize()
    {
      InitializeColumns();
      SetToTreebleMode(ItemPathColumnDescriptor);
    }

    private void InitializeColumns() {
      AddColumn(ItemTreeColumnDescriptor);
      AddColumn(ItemPathColumnDescriptor);
      AddColumn(ValueColumnDescriptor);
    }

    private void RemoveStaleRows()
    {
      // These are paths that are present in the map but were not updated or added during the last
      // CreateRows. ToList takes a snapshot before the loop changes the map.
      var toRemovePathDatas = _pathDataAndRowMap.Keys.Except(_updatedOrAddedRowsPathData).ToList();

      foreach (var toRemovePathData in toRemovePathDatas)
      {
        var toRemove = _pathDataAndRowMap[toRemovePathData];
        _rowAndDataTypeMap.Remove(toRemove);
        _pathDataAndRowMap.Remove(toRemovePathData);
        Remove(toRemove);
      }

      // Clearing the marks gives the next reset a fresh visit set. Without this, paths removed
      // later would still count as visited.
      _updatedOrAddedRowsPathData.Clear();
    }

    private void AddRows(ICluster cluster, ValriTor type, PathData pathData)
    {
      // ToDictionary throws if the type declares two fields with the same name.
      var fieldTypeMap =
        type.GetFields().ToDictionary(f => f.GetName(), f => f.GetDataType());
      foreach (var fieldName in cluster.Names)
      {
        // A field present in the value but missing from the type is logged and skipped, along with
        // its whole subtree.
        if (!fieldTypeMap.TryGetValue(fieldName, out var fieldType))
        {
          Log.LogError(765332537U, new KeyNotFoundException(), string.Format("Probe type has not updated for class {0}", type.GetName()));
          continue;
        }

        // For example, a top-level field "a" gets a path made of "a" alone, and its nested field
        // "b" gets a path built from the path of "a" plus "b".
        var itemPathData = pathData != null
          ? new ClusterProbePathData(pathData, fieldName)
          : new ClusterProbePathData(fieldName);
        var fieldValue = cluster.GetValueFromName(fieldName);
        if (fieldValue is IClassData classData)
        {
          // A class-valued field takes its type from the class provider rather than from the
          // declared field type.
          fieldType = GetClassType(classData);
        }

        // Add the row
        UpdateOrAddRow(fieldName, fieldType, itemPathData, fieldValue);

        // Add children
        if (fieldValue is ICluster iCluster)
        {
          AddRows(iCluster, fieldType, itemPathData);
        }
        else if (fieldValue is IClassData iClassData)
        {
          AddRows(iClassData, itemPathData);
        }
      }
    }

    private void AddRows(IClassData classData, PathData pathData)
    {
      var classType = GetClassType(classData);
      // Each entry pairs a class's qualified name with that class's own field data.
      var selfAndAncestorData = classData.GetSelfAndAncestorData(classType);
      var selfAndAncestorTypesMap = classType.GetAllAncestorInterfacesAndClasses().ToDictionary(t => t.GetTypeDefinitionQualifiedName(), t => t);
      // The class's own name is added explicitly so that its self entry can always be resolved.
      selfAndAncestorTypesMap[classType.GetTypeDefinitionQualifiedName()] = classType;
      // At the top level, there is no parent path, so each ancestor's class name becomes the root
      // path for its fields. Nested class data reuses the field's path, so fields from every level
      // land under that field's row. The lookup below throws for a name that has no type.
      foreach (var (ancestorClassName, ancestorClassData) in selfAndAncestorData)
      {
        var ancestorType = selfAndAncestorTypesMap[ancestorClassName];
        // add children
        AddRows(ancestorClassData, ancestorType, pathData ?? new ClusterProbePathData(ancestorClassName.ToString()));
      }
    }

    private void UpdateOrAddRow(
      string name,
      ValriTor fieldType,
      ClusterProbePathData itemPathData,
      object fieldValue)
    {
      // An existing row has its type in the type map and its value text refreshed.
      if (!_pathDataAndRowMap.TryGetValue(itemPathData, out var itemContent))
      {
        // A new row is registered in both maps before it is added to the table.
        itemContent = CreateRowContent(itemPathData, name, fieldType, fieldValue);
        _pathDataAndRowMap[itemPathData] = itemContent;
        _rowAndDataTypeMap[itemContent] = fieldType;
        Add(itemContent);
      }
      else
      {
        // Only the type and value text are refreshed. The tree text, which is set only at
        // creation, is kept.
        _rowAndDataTypeMap[itemContent] = fieldType;
        SetRowContentValue(itemContent, fieldType, fieldValue);
      }

      // This marks the path as visited, so RemoveStaleRows keeps its row.
      _updatedOrAddedRowsPathData.Add(itemPathData);
    }

    private ClusterDataRowContent CreateRowContent(ClusterProbePathData pathData, string name, ValriTor type, object value)
    {
      var rowContent = new ClusterDataRowContent();
      // The tree cell defaults to empty text. Class-valued rows replace it with the field name
      // followed by the class name's user-visible form in parentheses.
      _ = rowContent.SetValue(TreeColumnDescriptor.Column, string.Empty);
      _ = rowContent.SetValue(ItemPathColumnDescriptor.Column, pathData);

      if (value is IClassData classData)
      {
        rowContent.SetValue(TreeColumnDescriptor.Column, GetClassItemToolTipText(name, classData.ClassName));
      }

      SetRowContentValue(rowContent, type, value);
      return rowContent;
    }

    private void SetRowContentValue(IRowContent rowContent, ValriTor fieldType, object fieldValue)
    {
      var displayValue = DataValues.DataDisplayHelper.DataToDisplayString(fieldValue, int.MaxValue, fieldType, out _);
      rowContent.SetValue(ValueColumnDescriptor.Column, displayValue);
    }

    private string GetClassItemToolTipText(string classFieldName, QualifiedName classQualifiedName)
    {
      return classFieldName + " (" + classQualifiedName.ToUserVisibleString() + ")";
    }

    private ValriTor GetClassType(IClassData classData)
    {
      // If there is no envoy, or its notification service is not a class type provider, the type
      // falls back to GObject.
      return Envoy?.GetTypeNotificationService() is IClassTypeProvider classTypeProvider ? classTypeProvider.GetClassType(classData.ClassName) : TargetCommonTypes.GObject;
    }

    /// <summary>
    /// Field initializers run before the constructor body, so these descriptors already exist when
    /// Initialize adds the columns.
    /// </summary>
    public readonly TreeColumnDescriptor ItemTreeColumnDescriptor = TreeColumnDescriptor.CreateNewDescriptor(new TreeColumn(XName.Get("TreeColumn"),
            DataViewerStrings.TabularProbeView_ItemColumnName, true)
    {
      IsSortable = false
    });

    public readonly PathColumnDescriptor ItemPathColumnDescriptor = new PathColumnDescriptor(new PathColumn()
    {
      IsSortable = false
    });

    public readonly ColumnDescriptor ValueColumnDescriptor = new ColumnDescriptor(new DataColumn(XName.Get("Value"), DataViewerStrings.TabularProbeView_ValueColumnName,
        typeof (string), true)
    {
      IsSortable = false
    });

    /// <summary>
    /// These maps hold one entry per current row. RemoveStaleRows prunes both together.
    /// </summary>
    private readonly Dictionary<IRowContent, ValriTor> _rowAndDataTypeMap = new Dictionary<IRowContent, ValriTor>();
    private readonly Dictionary<PathData, IRowContent> _pathDataAndRowMap = new Dictionary<PathData, IRowContent>();
    /// <summary>
    /// This holds the paths visited during the current CreateRows pass.
    /// </summary>
    private readonly IList<PathData> _updatedOrAddedRowsPathData = new List<PathData>();

    private class ClusterDataRowContent : RowContent
    {
      private readonly Dictionary<IDataColumn, object> _values;

      public ClusterDataRowContent() => _values = new Dictionary<IDataColumn, object>();

      public override IReadOnlyDictionary<IDataColumn, object> Values => _values;

      /// <summary>
      /// Each call overwrites any earlier value and always reports success.
      /// </summary>
      public override bool SetValue(IDataColumn column, object newValue)
      {
        _values[column] = newValue;
        return true;
      }

      /// <summary>
      /// Reading a column that was never set throws, because the dictionary indexer finds no key.
      /// </summary>
      public override object GetValue(IDataColumn column) => Values[column];
    }

    private class ClusterProbePathData : PathData
    {
      public ClusterProbePathData(PathData pathData, string lastName)
        : base(pathData, lastName) {}

      public ClusterProbePathData(string lastName)
        : base(lastName) {}

      /// <summary>
      /// Paths are ordered by DisplayName alone, and any non-PathData object compares as -1.
      /// </summary>
      public override int CompareTo(object other) => !(other is PathData pathData) ? -1 : DisplayName.CompareTo(pathData.DisplayName);
    }
  }
}
