using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using NationalInstruments.Config.Certificates.Models;
using NationalInstruments.Config.Data.SystemApi;

namespace NationalInstruments.Config.NetworkConfig.Models
{
    /// <summary>
    /// Implements a property model that represents the WLAN client certificate.
    /// </summary>
    public class ClientCertificatePropertyModel : SingleValuePropertyModel, IGetChoicesAsync
    {
        /// <summary>
        /// Each property model owns its own certificate model, so a refresh started here updates
        /// only this model's choices.
        /// </summary>
        private CertificateManagementModel _certificateModel;
        private ObservableCollection<Certificate> _clientCertificates;

        /// <summary>
        /// Instantiates a new instance of the <see cref="ClientCertificatePropertyModel"/> class.
        /// </summary>
        /// <param name="bag">Sysapi property bag.</param>
        public ClientCertificatePropertyModel(NationalInstruments.SystemApi.SysPropertyBag bag) :
            base(bag, (NationalInstruments.SystemApi.AttributeTagID)Constants.NetworkAttribute.WlanClientCertificate)
        {
            _certificateModel = new CertificateManagementModel();
            _certificateModel.ResetComplete += (sender, e) =>
            {
                // Any status other than OK empties the choice list instead of keeping the entries
                // from the previous refresh.
                if ((HttpStatusCode)e.Response.StatusCode == HttpStatusCode.OK)
                {
                    //Remove all certificates except the currently selected one
                    string currentID = (string)base.Value;
                    for (int i = 0; i < _clientCertificates.Count; i++)
                    {
                        if (_clientCertificates[i].ID != currentID)
                        {
                            // Stepping i back after RemoveAt keeps the next item, which shifted
                            // into slot i, from being skipped.
                            _clientCertificates.RemoveAt(i);
                            i--;
                        }
                    }

                    //Add any new certificates (not already in _clientCertificates) that are client certificates
                    int newIndex = 0;
                    // After the removal pass only the selected certificate can remain, so every
                    // other client certificate is inserted before it in server order.
                    for (int i = 0; i < _certificateModel.Certificates.Count; i++)
                    {
                        if (_certificateModel.Certificates[i].Type == CertificateType.ClientCertificate)
                        {
                            if (_certificateModel.Certificates[i].ID != currentID || newIndex == _clientCertificates.Count)
                            {
                                _clientCertificates.Insert(newIndex, _certificateModel.Certificates[i]);
                            }

                            // newIndex also counts the selected certificate, so it is skipped over
                            // (or inserted, when the list did not hold it yet) and later entries land
                            // after it. Example: server list A, B(selected), C gives A, B, C.
                            newIndex++;
                        }
                    }
                }
                else
                {
                    _clientCertificates.Clear();
                }
            };

            _certificateModel.PropertyChanged += new PropertyChangedEventHandler(CertificateModel_PropertyChanged);

            // The ResetComplete handler above reads this field only when it runs, so assigning it
            // after the subscription is fine.
            _clientCertificates = new ObservableCollection<Certificate>();
        }

        /// <summary>
        /// The underlying property holds a certificate ID string; this exposes the matching
        /// Certificate, or null when no loaded choice has that ID.
        /// </summary>
        public override object Value
        {
            get
            {
                string currentID = (string)base.Value;
                foreach (var cert in _clientCertificates)
                {
                    if (cert.ID == currentID)
                    {
                        return cert;
                    }
                }

                return null;
            }
            set
            {
                if (value == null)
                {
                    // Clearing the selection stores an empty ID rather than null.
                    base.Value = string.Empty;
                }
                else
                {
                    base.Value = ((Certificate)value).ID;
                }
            }
        }

        /// <summary>
        /// Gets whether or not the list of certificates is currently being updated
        /// </summary>
        public bool IsSearching
        {
            get
            {
                return _certificateModel.IsSearching;
            }
        }

        /// <summary>
        /// Gets the observable collection of Client Certificates.
        /// </summary>
        public ObservableCollection<Certificate> Choices
        {
            get
            {
                return _clientCertificates;
            }
        }
        
        /// <summary>
        /// Update the collection of client certificates.
        /// </summary>
        public void BeginChoiceUpdate()
        {                   
            _certificateModel.Reset();
        }

        /// <summary>
        /// When the certificate model's IsSearching property changes, updates its own version.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CertificateModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsSearching is forwarded; other property changes on the certificate model are
            // not raised from this model.
            if (e.PropertyName == "IsSearching")
            {
                base.OnPropertyChanged("IsSearching");
            }
        }
    }
}
