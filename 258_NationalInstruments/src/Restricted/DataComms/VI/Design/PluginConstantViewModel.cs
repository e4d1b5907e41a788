using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
	/// <summary>
	/// A constant whose data type follows the selected resource. The type change is deferred until
	/// the outermost transaction completes, not applied during the property change.
	/// </summary>
	internal class PluginConstantViewModel : IONameConstantViewModel
	{
        private bool _shouldChangeDatatype;
        private string _newUdrClass;
        private ValriTor _newDataType;

        public PluginConstantViewModel(ILiteralModel literal)
            : base(literal)
        {
            // The names cover the type and each of its base types, so a type derived from
            // TagPlugin still gets the tag filter.
            var classNames = GetClassNames(literal.DataType).ToArray();

            // The first match wins if the chain holds more than one of these names. If none match,
            // ParadigmFilter is left untouched.
            if (classNames.Contains("TagPlugin"))
            {
                InstanceData["ParadigmFilter"] = 0;
            }
            else if (classNames.Contains("StreamPlugin"))
            {
                InstanceData["ParadigmFilter"] = 1;
            }
            else if (classNames.Contains("MessagePlugin"))
            {
                InstanceData["ParadigmFilter"] = 2;
            }
        }

        /// <summary>
        /// Yields the type's own name first, then recurses into the base type while the type is
        /// composite. Example: a type whose base is TagPlugin yields its own name, then
        /// "TagPlugin", then that type's bases.
        /// </summary>
        private static IEnumerable<string> GetClassNames(ValriTor type)
        {
            // The class name is the Xcore "Def Qual Name" of the given type.  This is presumably equivalent to "TypeQualifiedName" but since
            // all IO Types have a unique file name, we can just use the file name (the last component of the name) instead
            yield return type.GetTypeDefinitionQualifiedName().Last;
            if (type.IsComposite())
            {
                foreach (string name in GetClassNames(type.GetBaseType()))
                {
                    yield return name;
                }
            }
            yield break;
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            var nameControlResourceDataTypeProvider = Provider as INameControlResourceDataTypeProvider;
            // A type update is queued only for a "Data" change, with a provider that implements
            // the interface and a non-empty selected resource.
            if (propertyName == "Data" && nameControlResourceDataTypeProvider != null && !String.IsNullOrEmpty(SelectedResource))
            {
                // Hold off creating UDR updating on the Element, otherwise will cause:
                //      ValriTor.NewRefnumFromUdrClass -> TextBlockModel.get_DataType -> Literal.OnPropertyChanged -> LabVIEW DataTypes Defaults Subscriptor
                //      -> eventually results in InvalidOperationException
                _shouldChangeDatatype = true;
                // The type and its UDR class are computed now but written later, in
                // OutermostTransactionComplete.
                _newDataType = nameControlResourceDataTypeProvider.GetResourceDataType(InstanceData, SelectedResource);
                _newUdrClass = RefnumAttributes.GetRefnumUdrClass(_newDataType);
            }
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        protected override void OutermostTransactionComplete()
        {
            // The base runs first. The queued change then opens its own transaction.
            base.OutermostTransactionComplete();
            // Now that we've exited the re-entrant loop, change the datatype.  If this is done during the normal property change, it can lead to
            // INotifyCollectionChange exceptions in LabVIEW Defaults Manager (Dependency Manager?)
            if (_shouldChangeDatatype)
            {
                // Cleared before applying, so each queued change is applied once per outermost
                // transaction.
                _shouldChangeDatatype = false;
                using (IActiveTransaction transaction = Element.TransactionManager.BeginTransaction("Update Data Type"))
                {
                    var ioNameConstant = Element as IONameConstant;
                    // IONameConstant.UdrClass is read from the data type: the type set here carries _newUdrClass.
                    ioNameConstant.DataType = _newDataType;
                    transaction.Commit();
                }
                // Raised after the commit so bindings read the new type.
                this.NotifyPropertyChanged(nameof(DataType));
            }
        }
	}
}
