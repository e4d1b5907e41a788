/*
 * Works out whether a terminal carries ActiveX enum information and, if it does, turns that
 * information into ring entries, either on a new ring literal or on an existing ring selector
 * model. Each lookup branches on the terminal's owner: an ActiveXMethodCall supplies the parameter
 * type and signature, and a PropertyNode supplies the instance type's field named by the property
 * path. The owner and its types are read under the terminal's model read lock. Enum details come
 * from the host's ActiveX library manager, and when they are null the literal path returns null
 * and the ring path does nothing.
 */
using System;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Helper to populate the ActiveX EnumType Inforamtion onto a ControlModel or a new ring LiteralModel 
    /// </summary>
    public static class ActiveXEnumInformationHelper
    {
        /// <summary>
        /// Determines if this terminal contains enum type information.
        /// </summary>
        internal static bool IsActiveXEnumTypeTerminal(Terminal terminal)
        {
            // The type is Unset whenever the owner is neither an ActiveX method call nor a
            // property node, so such terminals are never reported as enum terminals.
            var terminalType = GetTerminalTypeToCheckForEnumAttribute(terminal);
            return !terminalType.IsUnset() && ActiveXNITypeHelper.HasEnumTypeAttribute(terminalType);
        }

        /// <summary>
        /// Creates a literal for ActiveX Enum type terminal.
        /// </summary>
        internal static Literal CreateLiteralForActiveXEnumTypeTerminal(Terminal terminal)
        {
            return CreateRingLiteralContainingActiveXEnumInformation(GetActiveXEnumTypeInformationForGivenTerminal(terminal));
        }

        /// <summary>
        /// Configures a ring control for a ActiveX enum type control.
        /// </summary>
        internal static void ConfigureRingControl(Terminal terminal, RingSelectorModel controlmodel)
        {
            var activeXEnumTypeInformation = GetActiveXEnumTypeInformationForGivenTerminal(terminal);
            AddSelectorInfoToRingSelectorModel(controlmodel, activeXEnumTypeInformation);
        }

        /// <summary>
        /// Returns the ValriTor that is checked for the enum attribute, or Unset when the owner
        /// type or terminal kind gives none.
        /// </summary>
        private static ValriTor GetTerminalTypeToCheckForEnumAttribute(Terminal terminal)
        {
            // The read lock covers only the owner casts and type lookups, so the fallback Unset
            // return runs after the lock is released.
            using (terminal.AcquireModelReadLock())
            {
                var acm = terminal.Owner as ActiveXMethodCall;
                if (acm != null)
                {
                    return acm.GetParameterTypeForTerminal(terminal);
                }
                var pn = terminal.Owner as PropertyNode;
                if (pn != null)
                {
                    return GetActiveXPropertyNodeTerminalType(pn, terminal);
                }
            }
            return ValriTor.Unset;
        }

        /// <summary>
        /// Returns the type of an item on a Property Node, if the Property Node is refering to an Active X method.
        /// If the Property Node deale with ActiveX reference returns the type of the value.
        /// </summary>
        private static ValriTor GetActiveXPropertyNodeTerminalType(PropertyNode propertyNode, Terminal terminal)
        {
            // Only property item terminals map to a property path, and any other terminal on the
            // node yields Unset.
            var propertyItem = terminal as PropertyItemTerminal;
            if (propertyItem == null)
            {
                return ValriTor.Unset;
            }
            var primaryParent = propertyNode.InstanceDataType;
            // Only the member name of the first path segment is matched against the refnum's
            // fields; First throws InvalidOperationException when no field has that name, and a
            // non-refnum instance type gives Unset.
            return primaryParent.IsActiveXRefnum() ? primaryParent.GetFields().First(x => x.GetName() == (propertyItem.Property.Path.First().MemberName)):
                ValriTor.Unset;
        }



        /// <summary>
        /// Uses the same owner dispatch as the type check, but returns full enum information
        /// instead of a type, or null for any other owner.
        /// </summary>
        private static ActiveXEnumTypeInformation GetActiveXEnumTypeInformationForGivenTerminal(Terminal terminal)
        {
            using (terminal.AcquireModelReadLock())
            {
                var acm = terminal.Owner as ActiveXMethodCall;
                if (acm != null)
                {
                    return GetActiveXEnumTypeInformationForActivexMethodCallTerminal(acm, terminal);
                }
                var pn = terminal.Owner as PropertyNode;
                if (pn != null)
                {
                    return GetActiveXEnumTypeInformationForActiveXPropertyNodeTerminal(pn, terminal);
                }
            }
            // A null result here flows to both consumers, which then create no literal or leave
            // the ring model unchanged.
            return null;
        }

        /// <summary>
        /// Combines the call target's signature with the terminal's parameter type, so the manager
        /// can resolve the enum for that specific parameter.
        /// </summary>
        private static ActiveXEnumTypeInformation GetActiveXEnumTypeInformationForActivexMethodCallTerminal(ActiveXMethodCall activeXMethodCall, Terminal terminal)
        {
            var signature = activeXMethodCall.CallTarget.Signature;
            var terminalType = activeXMethodCall.GetParameterTypeForTerminal(terminal);
            // Enum details come from the ActiveX library manager of the method call's host, not
            // from the ValriTor alone.
            var activeXLibraryManager = ActiveXLibraryManagerHelper.GetActiveXLibraryManager(activeXMethodCall.Host);
            return ActiveXLibraryManagerHelper.GetEnumInformationForParameter(terminalType, signature, activeXLibraryManager);
        }

        /// <summary>
        /// Finds the property's field by the first path segment's member name and passes both that
        /// field and the owning instance type to the manager; First throws when no field matches.
        /// </summary>
        private static ActiveXEnumTypeInformation GetActiveXEnumTypeInformationForActiveXPropertyNodeTerminal(PropertyNode propertyNode, Terminal terminal)
        {
            var propertyItem = terminal as PropertyItemTerminal;
            if (propertyItem == null)
            {
                return null;
            }
            var primaryParent = propertyNode.InstanceDataType;
            // Unlike the type check, this lookup does not test IsActiveXRefnum before reading the
            // instance type's fields.
            var propertyValriTor = primaryParent.GetFields().First(x => x.GetName() == (propertyItem.Property.Path.First().MemberName));
            var activeXLibraryManager = ActiveXLibraryManagerHelper.GetActiveXLibraryManager(propertyNode.Host);
            return ActiveXLibraryManagerHelper.GetEnumInformationForProperty(propertyValriTor, primaryParent, activeXLibraryManager);
        }



        /// <summary>
        /// Builds a Literal with a fresh RingBehavior facade holding one RingConstantInfo per enum
        /// member, or returns null when no enum information was found.
        /// </summary>
        private static Literal CreateRingLiteralContainingActiveXEnumInformation(ActiveXEnumTypeInformation activeXEnumTypeInformation)
        {
            if (activeXEnumTypeInformation == null)
            {
                return null;
            }
            var literalModel = Literal.Create(ElementCreateInfo.ForNew);
            var ringLiteralModel = RingBehavior.Create(ElementCreateInfo.ForNew);
            ringLiteralModel.AllowNonSequentialValues = false;
            ringLiteralModel.AllowUndefinedValueEntry = false;
            // Members are paired by position: item i takes DisplayValues[i] and Values[i], so with
            // display values "A","B" and values 1,2 the ring gets A=1 and B=2; ElementAt throws if
            // either sequence holds fewer than NumberOfEnumMembers items.
            for (var i = 0; i < activeXEnumTypeInformation.NumberOfEnumMembers; i++)
            {
                var ringConstantInfo = RingConstantInfo.Create(ElementCreateInfo.ForNew);
                ringConstantInfo.DisplayValue = activeXEnumTypeInformation.DisplayValues.ElementAt(i);
                ringConstantInfo.Value = activeXEnumTypeInformation.Values.ElementAt(i);
                ringConstantInfo.ValueType = activeXEnumTypeInformation.UnderlyingTypeOfEnum;
                ringLiteralModel.AddSelectorInfo(ringConstantInfo);
            }
            // The ring behavior is attached to the literal only after all of its entries have been
            // added.
            literalModel.AddLiteralFacade(ringLiteralModel);
            return literalModel;
        }

        /// <summary>
        /// Applies the same ring flags and per-member entries as the literal path, but adds them to
        /// the caller's existing model, which is left unchanged if either argument is null.
        /// </summary>
        private static void AddSelectorInfoToRingSelectorModel(RingSelectorModel controlmodel, ActiveXEnumTypeInformation activeXEnumTypeInformation)
        {
            if (activeXEnumTypeInformation == null || controlmodel == null)
            {
                return;
            }
            controlmodel.AllowNonSequentialValues = false;
            controlmodel.AllowUndefinedValueEntry = false;
            for (var i = 0; i < activeXEnumTypeInformation.NumberOfEnumMembers; i++)
            {
                var ringSelectorInfoModel = RingSelectorInfoModel.Create(ElementCreateInfo.ForNew);
                ringSelectorInfoModel.DisplayValue = activeXEnumTypeInformation.DisplayValues.ElementAt(i);
                ringSelectorInfoModel.Value = activeXEnumTypeInformation.Values.ElementAt(i);
                ringSelectorInfoModel.ValueType = activeXEnumTypeInformation.UnderlyingTypeOfEnum;
                controlmodel.AddSelectorInfo(ringSelectorInfoModel);
            }
        }
    }
}
