using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;
using NationalInstruments.X3.Shared;
using System.Xml.Serialization;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// This class provides MEF-related helper functions, along with serialization helper functions.
    /// </summary>
    /// <threadsafety static="true" instance="true"/>
    [Export(typeof(MEFAndSerializationHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MEFAndSerializationHelper : IPartImportsSatisfiedNotification
    {
        #region MEF Import Properties

        [Import]
        public ICompositionHost Host { get; set; }
        
        [Import]
        public GuidedHelpParser GuidedHelpParser { get; set; }

        [Import]
        public GuidedHelpGenerator GuidedHelpGenerator { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// The serializer that helps serialize AbstractSimpleData with all available ISimpleDataType SimpleData classes.
        /// </summary>
        public XmlSerializer XmlSimpleDataSerializerWithMEFTypes { get; private set; }

        #endregion

        #region IPartImportsSatisfiedNotification

        /// <summary>
        /// MEF calls this after all imports, including SimpleDataLazy, are filled, so the type list
        /// can be built from the full set of plug-ins before the serializer is created.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Call this method to get the list of all types that SerializationDataTypeArray should return.
            InitializeTypeList();


            // Wall-clock timing around the serializer constructor, written to the debug log only;
            // it does not affect the result.
            DateTime preTime = DateTime.Now;

            // As of SL5, this call takes approximately 0.35 seconds. However, this call only needs to be performed 
            // once per application domain. ("Once per application domain" meaning "once per application".)
            XmlSimpleDataSerializerWithMEFTypes = new XmlSerializer(typeof(AbstractSimpleData), SerializationDataTypeArray);

            DateTime postTime = DateTime.Now;

            X3Log.DebugLog.WriteLine("Time to create XmlSerializer for MEFAndSerializationHelper (seconds): " + (postTime - preTime).TotalSeconds);
        }

        #endregion

        #region Initialization Methods

        /// <summary>
        /// This method initializes the list of all SimpleData types imported through MEF, which is used by the serializer.
        /// </summary>
        public void InitializeTypeList()
        {
            // A plug-in set with no SimpleData exports leaves this empty, and the serializer is
            // then built with an empty extra-type array.
            List<Type> SerializationDataTypeList = new List<Type>();

            // We get all of the SimpleData in order to see what the serializer for SimpleData should to do. 
            foreach (var lazyObject in SimpleDataLazy)
            {
                // Each factory's Value is resolved and CreateData is called once here, only to
                // learn the concrete runtime type; the created instance is discarded.
                Type currentDataType = lazyObject.Value.CreateData().GetType();

                // We use a List to find out what the final array should contain. If there are duplicates, 
                // the ISimpleDataType should not be created to prevent problems.
                if (!SerializationDataTypeList.Contains(currentDataType))
                {
                    SerializationDataTypeList.Add(currentDataType);
                }
                else
                {
                    // Two SimpleData factories creating the same concrete type would give the
                    // serializer an ambiguous type list, so a duplicate stops initialization here
                    // instead of failing later inside the XmlSerializer constructor.
                    throw new TypeLoadException("Warning: There is a naming conflict between MEF imported classes. Do you have a duplicate plug-in in your plug-in directory?");
                }
            }

            // Copy the finalized list to SerializationDataTypeArray.
            SerializationDataTypeArray = SerializationDataTypeList.ToArray();
        }

        #endregion

        #region Import Lazy IEnumerables

        /// <summary>
        /// All of the SimpleEdit controls, found through MEF.
        /// </summary>
        /// <remarks>
        /// Use ManyLazy(EditFactory => EditFactory.Value.CreateControl()) to get the entire object.
        /// </remarks>
        [ImportMany]
        public IEnumerable<Lazy<ISimpleControlType, ISimpleControlTypeMetaData>> SimpleEditControlsLazy { get; set; }

        /// <summary>
        /// All of the TemplateLayoutControls, found through MEF.
        /// </summary>
        /// <remarks>
        /// Use ManyLazy(TemplateFactory => TemplateFactory.Value.CreateControl()) to get the entire object.
        /// </remarks>
        [ImportMany]
        public IEnumerable<Lazy<ITemplateLayoutControlType, ITemplateLayoutControlTypeMetaData>> TemplateLayoutControlsLazy { get; set; }

        /// <summary>
        /// All of the TemplateData types, found through MEF.
        /// </summary>
        /// <remarks>
        /// Use ManyLazy(TemplateDataFactory => TemplateDataFactory.Value.CreateData()) to get the entire object.
        /// </remarks>
        [ImportMany]
        public IEnumerable<Lazy<ITemplateDataType, ITemplateDataTypeMetaData>> TemplateDataListLazy { get; set; }

        /// <summary>
        /// All of the SimpleData types, found through MEF.
        /// </summary>
        /// <remarks>
        /// Use ManyLazy(SimpleDataFactory => SimpleDataFactory.Value.CreateData()) to get the entire object.
        /// </remarks>
        [ImportMany]
        public IEnumerable<Lazy<ISimpleDataType, ISimpleDataTypeMetaData>> SimpleDataLazy { get; set; }

        #endregion

        #region Public Members

        /// <summary>
        /// An array of all possible SimpleData classes. Used by XmlSimpleDataSerializerWithMEFTypes to serialize and deserialize concrete types.
        /// </summary>
        public Type[] SerializationDataTypeArray { get; private set; }

        #endregion

        /// <summary>
        /// Returns an object from a MEF controlType or extension. For example, to get an ISimpleControl, call GetMEFObject<ISimpleControl>(simpleData.UniqueID).CreateControl()
        /// </summary>
        /// <typeparam name="T">This should be ITemplateLayoutControl, ISimpleControl, TemplateData, or ISimpleData. The function returns null if Interface is unsupported.</typeparam>
        /// <param name="uniqueID">The UniqueID attributed to your MEF Exported object</param>
        /// <returns>A MEF imported object from its class export</returns>
        public T GetMEFObject<T>(string uniqueID) where T : class
        {
            // A null uniqueID returns null for every T, before any plug-in is looked up.
            if (uniqueID == null)
            {
                return null;
            }
            // Instantiate and set the TemplateLayout Control.
            if (typeof(T) == typeof(ITemplateLayoutControl))
            {
                ITemplateLayoutControlType TemplateLayoutType = GetMEFIObjectTemplateLayoutControl(uniqueID);
                if (TemplateLayoutType != null)
                {
                    return TemplateLayoutType.CreateControl() as T;
                }
            }
            // Instantiate and set the SimpleEdit Control. If the uniqueID from the XML fails to find a valid control, attempt to get the NoControlFound Control instead.
            else if (typeof(T) == typeof(ISimpleControl))
            {
                ISimpleControlType SimpleEdit = GetMEFObjectSimpleEditControl(uniqueID);
                if (SimpleEdit != null)
                {
                    return SimpleEdit.CreateControl() as T;
                }
                else
                {
                    // The DLL for the NoControlFound control should always be available (if built incorrectly, may not be available)
                    ISimpleControlType NoControlFound = GetMEFObjectSimpleEditControl("NoControlFound");
                    if (NoControlFound != null)
                    {
                        return NoControlFound.CreateControl() as T;
                    }

                }

            }
            // Instantiate and set the TemplateData 
            else if (typeof(T) == typeof(TemplateData))
            {
                ITemplateDataType templateDataType = GetMEFObjectTemplateData(uniqueID);
                if (templateDataType != null)
                {
                    return templateDataType.CreateData() as T;
                }

            }
            // Instantiate and set the SimpleData
            else if (typeof(T) == typeof(AbstractSimpleData))
            {
                
                ISimpleDataType SimpleData = GetMEFObjectISimpleDataType(uniqueID);
                if (SimpleData != null)
                {
                    // The "as T" cast yields null when the created object is not assignable to T,
                    // and that null is returned unchanged.
                    T tempT = SimpleData.CreateData() as T;

                    // Only SimpleData instances get Initialize called here; controls and
                    // TemplateData are returned as created.
                    if (tempT is IInitialize)
                    {
                        // Initialize must be called before use.
                        (tempT as IInitialize).Initialize();
                    }

                    return tempT;
                }
            }
            // Reached when T is not one of the four supported types, or when no export matches
            // uniqueID (for ISimpleControl, also when the "NoControlFound" fallback is missing).
            return null;
        }
        #region Private functions to find a MEF control

        /// <summary>
        /// Returns the instantiated ISimpleControl MEF control (e.g. TextSimpleEdit). To get ISimpleData info, use the overloaded function if possible.
        /// </summary>
        /// <param name="uniqueID">UniqueID in MEFExport metadata.</param> 
        /// <returns>Returns the instantiated ISimpleControl MEF control (e.g. TextSimpleEdit)</returns>
        private ISimpleControlType GetMEFObjectSimpleEditControl(string uniqueID)
        {
            // Every export's metadata UniqueID is compared, so an export whose UniqueID is null
            // throws NullReferenceException here; matching is ordinal and case-sensitive.
            var temp = SimpleEditControlsLazy.Select(lazyObject => new { lazyObject, lazyObject.Metadata }).Where(a => a.Metadata.UniqueID.Equals(uniqueID)).Select(a => a.lazyObject.Value);
            
            // Count() and FirstOrDefault() each walk the query, but Lazy.Value is created once per
            // export, so the factory object is not built twice; with several matches the first in
            // import order wins.
            if (temp.Count() > 0)
            {
                return temp.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Returns the instantiated TemplateLayoutControl MEF control.
        /// </summary>
        /// <param name="uniqueID">UniqueID in MEFExport metadata.</param> 
        /// <returns>Returns the instantiated TemplateLayoutControl MEF control</returns>
        private ITemplateLayoutControlType GetMEFIObjectTemplateLayoutControl(string uniqueID)
        {
            // Same lookup rule as for SimpleEdit controls: first export with an exactly equal
            // UniqueID, otherwise null.
            var temp = TemplateLayoutControlsLazy.Select(lazyObject => new { lazyObject, lazyObject.Metadata }).Where(a => a.Metadata.UniqueID.Equals(uniqueID)).Select(a => a.lazyObject.Value);

            if (temp.Count() > 0)
            {
                return temp.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Returns the instantiated TemplateData MEF control.
        /// </summary>
        /// <param name="uniqueID">UniqueID in MEFExport metadata.</param> 
        /// <returns>Returns the instantiated TemplateData MEF control</returns>
        private ITemplateDataType GetMEFObjectTemplateData(string uniqueID)
        {
            // Same lookup rule: first TemplateData export with an exactly equal UniqueID,
            // otherwise null.
            var temp = TemplateDataListLazy.Select(lazyObject => new { lazyObject, lazyObject.Metadata }).Where(a => a.Metadata.UniqueID.Equals(uniqueID)).Select(a => a.lazyObject.Value);

            if (temp.Count() > 0)
            {
                return temp.FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Returns the instantiated ISimpleData MEF control (e.g. TextSimpleData)
        /// </summary>
        /// <param name="uniqueID">UniqueID of the ISimpleDataType corresponding to the ISimpleData.</param> 
        /// <returns>Returns the instantiated ISimpleDataType MEF control</returns>
        private ISimpleDataType GetMEFObjectISimpleDataType(string uniqueID)
        {
            // Same lookup rule: first SimpleData export with an exactly equal UniqueID, otherwise
            // null.
            var temp = SimpleDataLazy.Select(lazyObject => new { lazyObject, lazyObject.Metadata }).Where(a => a.Metadata.UniqueID.Equals(uniqueID)).Select(a => a.lazyObject.Value);

            if (temp.Count() > 0)
            {
                return temp.FirstOrDefault();
            }

            return null;
        }

        #endregion
    }

}
