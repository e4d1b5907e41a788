/*
 * Shared utilities for model elements. They provide a transacted property write that records the
 * old and new values and then notifies observers, and a way to force semantic analysis through a
 * committed user transaction. They also provide generic clamping with a fixed stream-length range,
 * and a test for nodes that compile to constants.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public static class ModelHelpers
    {
        public static void SetTransactedProperty<T>(Element element, T newValue, String propertyName, 
            ref T backingField, PropertySetter<T> setter)
        {
            // Uses semantic transaction hints when the caller gives none.
            SetTransactedProperty(element, newValue, propertyName, ref backingField, setter,
                                  TransactionHints.Semantic);
        }

        public static void SetTransactedProperty<T>(Element element, T newValue, String propertyName,
            ref T backingField, PropertySetter<T> setter,TransactionHints transactionHints)
        {
            // The backing field is updated before enlisting, so the new value is already visible
            // when observers are notified. The setter delegate is handed to the transaction
            // recruiter together with both values.
            var oldValue = backingField;
            backingField = newValue;
            element.TransactionRecruiter.EnlistPropertyItem(element, propertyName, oldValue, newValue, setter, transactionHints);
            NotifyObservers(element, propertyName);
        }

        public static void NotifyObservers(Element element, String propertyName)
        {
            // Elements that do not implement IDspNotifyPropertyChanged get no notification.
            var glyph = element as IDspNotifyPropertyChanged;
            if(glyph != null)
            {
                glyph.NotifyObservers(propertyName);
            }
        }

        public static void ForceSemanticAnalysis(this DspDiagramModel model)
        {
            using(var transaction = model.TransactionManager.BeginTransaction("Force Semantic Analysis", TransactionPurpose.User))
            {
                // Enlisting a trigger under a placeholder property name inside a committed user
                // transaction is what requests semantic analysis. No model value is changed.
                model.TransactionRecruiter.EnlistToTriggerSemanticAnalysis(model, "DummyProperty");
                transaction.Commit();
            }
        }

        /// <summary>
        /// On a tie, both Max and Min return value2.
        /// </summary>
        public static T Max<T>(T value1, T value2) where T : IComparable<T>
        {
            return value1.CompareTo(value2) > 0 ? value1 : value2;
        }

        public static T Min<T>(T value1, T value2) where T : IComparable<T>
        {
            return value1.CompareTo(value2) < 0 ? value1 : value2;
        }

        public static T Coerce<T>(this T value, T min, T max) where T : IComparable<T>
        {
            // The lower bound is applied first, then the upper: Coerce(15, 0, 10) gives Max 15,
            // then Min 10. If min exceeds max, the result is always max.
            value = Max(value, min);
            value = Min(value, max);
            return value;
        }

        /// <summary>
        /// Clamps stream lengths to 0 through 10,000,000. For uint the lower bound never changes
        /// the value.
        /// </summary>
        public static uint CoerceStreamLength(this uint value)
        {
            return Coerce(value, 0u, 10000000u);
        }

        public static int CoerceStreamLength(this int value)
        {
            return Coerce(value, 0, 10000000);
        }

        public static Boolean IsCompiledAsConstant(this Node node)
        {
            // Null yields false. Literals always count, and stream constants decide for
            // themselves.
            return node != null && (node is Literal || (node is StreamConstant && ((StreamConstant) node).IsCompiledAsConstant()));
        }
    }
}
