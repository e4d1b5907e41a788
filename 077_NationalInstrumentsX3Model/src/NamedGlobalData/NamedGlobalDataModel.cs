/*
 * Keeps a set of named global data items as children of a content element, and lets callers look
 * them up, add them, pick an unused name, change a value and delete an item, all by name. Data is
 * a type-filtered view over Children, so adding to it adds a child, and only NamedGlobalDatum
 * children show in it. Every by-name call goes through TryFindDatum, so names must match exactly
 * and case matters. The value-change and delete calls throw when no item has the given name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.Model.NamedGlobalData
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof (NamedGlobalDataModel))]
    public class NamedGlobalDataModel: Content, IModel
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public TypeFilteredCollection<NamedGlobalDatum, Element> Data { get; private set; }

        public NamedGlobalDataModel()
        {
            Data = new TypeFilteredCollection<NamedGlobalDatum, Element>(Children);
        }

        public void InitializeNew()
        {
        }

        public void AddDatum(NamedGlobalDatum namedGlobalDatum)
        {
            // Throws instead of adding, so each name appears at most once in Data.
            if (TryFindDatum(namedGlobalDatum.Name) != null)
                throw new InvalidOperationException("Adding duplicate datum " + namedGlobalDatum.Name);
            Data.Add(namedGlobalDatum);
        }

        public NamedGlobalDatum TryFindDatum(string name)
        {
            return Data.Where(t => t.Name == name).FirstOrDefault();
        }

        /// <summary>
        /// Returns startingName when it is free. Otherwise it appends a space and a counter that
        /// starts at 2. For example, with "Speed" and "Speed 2" taken, it returns "Speed 3".
        /// </summary>
        public string GetNameNotInUse(string startingName)
        {
            if (TryFindDatum(startingName) == null)
                return startingName;
            var uniqueName = startingName;
            var i = 2;
            while (TryFindDatum(uniqueName) != null)
            {
                uniqueName = startingName + " " + i;
                i++;
            }
            return uniqueName;
        }

        public void ChangeConstantValue(string name, string value)
        {
            var datum = TryFindDatum(name);
            if (datum != null)
            {
                datum.Value = value;
                return;
            }
            throw new InvalidOperationException("Can't find constant " + name);
        }

        public void DeleteDatum(string name)
        {
            var datum = TryFindDatum(name);
            if (datum != null)
            {
                datum.Delete();
                return;
            }
            throw new InvalidOperationException("Deleting constant that doesn't exist named " + name);
        }

        public IModelGenerator CreateGenerator()
        {
            // Each call asks the imported composition host for a new generator instance, so Host
            // must be imported before this is called.
            return Host.CompositionContainer.CreateInstance<NamedGlobalDataGenerator>();
        }

        public IList<ModelBatchRule> ModelBatchRules
        {
            get { return new List<ModelBatchRule>(); }
        }

        public string ModelName
        {
            get { return "NamedGlobalData"; }
        }

        public IWiringBehavior DefaultWiringBehavior
        {
            get { throw new NotSupportedException(); }
        }
    }
}
