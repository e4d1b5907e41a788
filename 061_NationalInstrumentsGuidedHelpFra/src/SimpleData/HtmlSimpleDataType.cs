using System;
using System.ComponentModel.Composition;
using System.Xml.Serialization;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using System.Windows.Controls;
using System.Windows;
using NationalInstruments.GuidedHelpFramework.Model.Interfaces;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// The SimpleDataType MEF class for Html. Used by MEF Import.
    /// </summary>
    /// <threadsafety static="true" instance="true"/>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportMetadata("UniqueID", "HTML")]
    [Export(typeof(ISimpleDataType))]
    public sealed class HtmlSimpleDataType : SimpleDataType<HtmlSimpleData>
    {
    }

    /// <summary>
    /// The SimpleData class for Html. This class is copied and deserialized, and contains user-entered values.
    /// </summary>
    /// <threadsafety static="true" instance="true"/>
    public class HtmlSimpleData : AbstractSimpleData, IParseGenerate, IPartImportsSatisfiedNotification
    {
        #region Public properties

        /// <summary>Version number of HtmlSimpleData. Version is an obsolete feature</summary>
        public override string Version 
        { 
            get
            {
                return "0";
            }
        }

        /// <summary>MEF import for ClientWrapper. ClientWrapper used with pseudo-paths.</summary>
        [Import(typeof(IClientWrapper))]
        [XmlIgnore] 
        public IClientWrapper Client { get; set; }

        /// <summary>
        /// MEF import for Product resource information.
        /// </summary>
        [XmlIgnore] 
        [Import(typeof(IProductInfo))]
        public IProductInfo ProductResources { get; set; }

        /// <summary>
        /// MEF import for PseudoPaths
        /// </summary>
        [Import(typeof(IPseudoPaths))]
        [XmlIgnore] 
        public IPseudoPaths PseudoPaths { get; set; }
        #endregion

        #region Private fields
        private string _localWebPrefix = null;
        private string _webpage = null;
        #endregion

        /// <summary>Constructor sets UniqueID</summary>
        public HtmlSimpleData() 
        {
            UniqueID = "HTML";
        }

        /// <summary> 
        /// Gets or sets the Webpage attribute. It is an absolute URI, or a pseudo-path to a Webserver hosted location.
        /// The pseudo-path is converted into an absolute path when Uri is called; the displayed Uri is the absolute path.
        /// Uri can parse a pseudo path that equals or starts in the root dir for the guided help files (e.g. ShowMe folder) in the Webserver.
        /// In that case, make sure that folder is put in Guided Help Framework's Plugin directory by your installer or copied to the viewer.
        /// </summary>
        public string Webpage
        {
            get
            {
                return _webpage;
            }
            set
            {
                // The equality check keeps repeated sets of the same value from raising change
                // notifications.
                if (_webpage == value)
                {
                    // Do not do anything if it is the same value.
                    return;
                }

                // Otherwise, set the value and raise notifications
                this._webpage = value;
                this.RaiseSimpleDataChanged();
                this.RaisePropertyChanged("Webpage");
                // Uri is derived from Webpage, so its binding must be told to refresh whenever
                // Webpage changes.
                this.RaisePropertyChanged("Uri");
            }
        }

        /// <summary>
        /// Gets the unupdatable (not settable by property designer) property "absolute" URI.
        /// </summary>
        public Uri Uri
        {
            get
            {
                // Finds the current PseudoWebserver Uri. Uses that pseudo-path if available. If the website is an absolute path (not a pseudopath),
                // node that AbsoluteUri will work and give back that webpage.
                if (Webpage != null)
                {
                    string webpage = Webpage;

                    // _localWebPrefix is set only in OnImportsSatisfied when ProductResources is
                    // present; if it is still null, the local server prefix is not considered.
                    if (_localWebPrefix != null && Webpage.StartsWith(_localWebPrefix, System.StringComparison.OrdinalIgnoreCase))
                    {
                        // It appears to use the local server
                        if (PseudoPaths != null)
                        {
                            // Only PseudoPaths is checked for null; Client is also used here
                            // without a check.
                            string prefix = Client.GetUriForWebServer(PseudoPaths.WebServerDirectory).AbsoluteUri;
                            webpage = prefix + "/" + Webpage.Substring(_localWebPrefix.Length);
                        }
                        else
                        {
                            return null;
                        }

                    }
                    else if (!Webpage.StartsWith("http://", System.StringComparison.OrdinalIgnoreCase) && !Webpage.StartsWith("https://", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // Make sure it can be launched by the browser correctly. A host name entered without a scheme won't launch; with "http://" prefixed it does.
                        webpage = "http://" + Webpage;
                    }
                    Uri uri = null;
                    try
                    {
                        // Relative or malformed text fails here; the getter reports that case as a
                        // null Uri instead of throwing.
                        uri = new Uri(webpage, UriKind.Absolute);
                    }
                    catch (UriFormatException)
                    {
                        // Return null in this case, which indicates the Uri is invalid.
                        return null;
                    }
                    return uri;
                }
                return null;
            }
        }

        #region IParseGenerate functions

        public bool TryParse(System.Collections.ObjectModel.Collection<AttributeValue> attributeValues)
        {
            // Try to find the webpage attribute. If it doesn't exist, return. Else, set the Webpage property.
            AttributeValue attributeValue = ListHelper.Find<AttributeValue>(attributeValues, a => a.Attribute.Equals("Webpage"));
            // A missing "Webpage" attribute leaves the current Webpage unchanged and reports
            // failure.
            if (attributeValue == null)
            {
                return false;
            }
            Webpage = attributeValue.Value;
            return true;
        }

        public System.Collections.ObjectModel.Collection<AttributeValue> Generate()
        {
            System.Collections.ObjectModel.Collection<AttributeValue> attributeValues = new System.Collections.ObjectModel.Collection<AttributeValue>();

            // Just an attribute value generated with the name "Webpage" and equal to the current Webpage property.
            attributeValues.Add(new AttributeValue("Webpage", Webpage));
            return attributeValues;
        }

        /// <summary>IPartImportsSatisfiedNotification method - Module's OnImportsSatisfied(), handling localized stuff.</summary>
        public void OnImportsSatisfied()
        {
            string defaultWebpage = String.Empty;

            // Without ProductResources neither Webpage nor _localWebPrefix gets a default, so both
            // stay null.
            if (ProductResources != null)
            {
                // Set the default Webpage and _localWebPrefix if they exist in the .xap file / ProductResources file. If they are not available, set them to a default website and "http://".
                if (ProductResources.ProductInfo.TryGetValue("Webpage", out defaultWebpage))
                {
                    Webpage = defaultWebpage;
                }
                else
                {
                    Webpage = "http://www.vendor.example";
                }
                // The same out variable is reused; the prefix read here overwrites the value
                // already copied into Webpage, which does not affect Webpage.
                if (ProductResources.ProductInfo.TryGetValue("LocalWebPrefix", out defaultWebpage))
                {
                    _localWebPrefix = defaultWebpage;
                }
                else
                {
                    _localWebPrefix = "http://";
                }
            }
        }
        #endregion


    }

}
