using System.CodeDom.Compiler;
using System.ComponentModel;
using Microsoft.OData.Client;

namespace Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform
{
    [OriginalNameAttribute("KeyValuePair")]
    public abstract class KeyValuePair : INotifyPropertyChanged
    {
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Key")]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
                this.OnPropertyChanged("Key");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Value")]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
                this.OnPropertyChanged("Value");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Key;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Value;
    }
    
    [OriginalNameAttribute("WebKeyValuePair")]
    public class WebKeyValuePair : INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new WebKeyValuePair object.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static WebKeyValuePair CreateWebKeyValuePair(string key, string value)
        {
            return new WebKeyValuePair { Key = key, Value = value };
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Key")]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
                this.OnPropertyChanged("Key");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Value")]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
                this.OnPropertyChanged("Value");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Key;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Value;
    }
    
    [OriginalNameAttribute("DeployerKeyValuePair")]
    public class DeployerKeyValuePair : INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new DeployerKeyValuePair object.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static DeployerKeyValuePair CreateDeployerKeyValuePair(string key, string value)
        {
            return new DeployerKeyValuePair { Key = key, Value = value };
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Key")]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
                this.OnPropertyChanged("Key");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Value")]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
                this.OnPropertyChanged("Value");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Key;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Value;
    }
    
    [OriginalNameAttribute("PreviewWebKeyValuePair")]
    public class PreviewWebKeyValuePair : INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new PreviewWebKeyValuePair object.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static PreviewWebKeyValuePair CreatePreviewWebKeyValuePair(string key, string value)
        {
            return new PreviewWebKeyValuePair { Key = key, Value = value };
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Key")]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
                this.OnPropertyChanged("Key");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Value")]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
                this.OnPropertyChanged("Value");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Key;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Value;
    }
    
    [OriginalNameAttribute("ContentKeyValuePair")]
    public class ContentKeyValuePair : INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new ContentKeyValuePair object.
        /// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static ContentKeyValuePair CreateContentKeyValuePair(string key, string value)
        {
            return new ContentKeyValuePair { Key = key, Value = value };
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Key")]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
                this.OnPropertyChanged("Key");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0"), OriginalNameAttribute("Value")]
        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
                this.OnPropertyChanged("Value");
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event PropertyChangedEventHandler PropertyChanged;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Key;
        
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Value;
    }

    #region Entity Set Query Extensions
    
    public static class ExtensionMethods
    {
        // Extension Methods for Environment Entity Set
        public static EnvironmentSingle ByKey(this DataServiceQuery<Environment> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new EnvironmentSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static EnvironmentSingle ByKey(this DataServiceQuery<Environment> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new EnvironmentSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for PreviewWebServiceCapability Entity Set
        public static PreviewWebServiceCapabilitySingle ByKey(this DataServiceQuery<PreviewWebServiceCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new PreviewWebServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static PreviewWebServiceCapabilitySingle ByKey(this DataServiceQuery<PreviewWebServiceCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new PreviewWebServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for ContentServiceCapability Entity Set
        public static ContentServiceCapabilitySingle ByKey(this DataServiceQuery<ContentServiceCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new ContentServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static ContentServiceCapabilitySingle ByKey(this DataServiceQuery<ContentServiceCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new ContentServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for DeployerCapability Entity Set
        public static DeployerCapabilitySingle ByKey(this DataServiceQuery<DeployerCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new DeployerCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static DeployerCapabilitySingle ByKey(this DataServiceQuery<DeployerCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new DeployerCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for WebCapability Entity Set
        public static WebCapabilitySingle ByKey(this DataServiceQuery<WebCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WebCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static WebCapabilitySingle ByKey(this DataServiceQuery<WebCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new WebCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for AudienceManagerCapability Entity Set
        public static AudienceManagerCapabilitySingle ByKey(this DataServiceQuery<AudienceManagerCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new AudienceManagerCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static AudienceManagerCapabilitySingle ByKey(this DataServiceQuery<AudienceManagerCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new AudienceManagerCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for AudienceManagerSynchronizationCapability Entity Set
        public static AudienceManagerSynchronizationCapabilitySingle ByKey(this DataServiceQuery<AudienceManagerSynchronizationCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new AudienceManagerSynchronizationCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static AudienceManagerSynchronizationCapabilitySingle ByKey(this DataServiceQuery<AudienceManagerSynchronizationCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new AudienceManagerSynchronizationCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for SmartTargetManagementCapability Entity Set
        public static SmartTargetManagementCapabilitySingle ByKey(this DataServiceQuery<SmartTargetManagementCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new SmartTargetManagementCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static SmartTargetManagementCapabilitySingle ByKey(this DataServiceQuery<SmartTargetManagementCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new SmartTargetManagementCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for SmartTargetQueryCapability Entity Set
        public static SmartTargetQueryCapabilitySingle ByKey(this DataServiceQuery<SmartTargetQueryCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new SmartTargetQueryCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static SmartTargetQueryCapabilitySingle ByKey(this DataServiceQuery<SmartTargetQueryCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new SmartTargetQueryCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for ContextServiceCapability Entity Set
        public static ContextServiceCapabilitySingle ByKey(this DataServiceQuery<ContextServiceCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new ContextServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static ContextServiceCapabilitySingle ByKey(this DataServiceQuery<ContextServiceCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new ContextServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for ContextualImageDeliveryCapability Entity Set
        public static ContextualImageDeliveryCapabilitySingle ByKey(this DataServiceQuery<ContextualImageDeliveryCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new ContextualImageDeliveryCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static ContextualImageDeliveryCapabilitySingle ByKey(this DataServiceQuery<ContextualImageDeliveryCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new ContextualImageDeliveryCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for UGCCommunityServiceCapability Entity Set
        public static UGCCommunityServiceCapabilitySingle ByKey(this DataServiceQuery<UGCCommunityServiceCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new UGCCommunityServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static UGCCommunityServiceCapabilitySingle ByKey(this DataServiceQuery<UGCCommunityServiceCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new UGCCommunityServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for UGCModerationServiceCapability Entity Set
        public static UGCModerationServiceCapabilitySingle ByKey(this DataServiceQuery<UGCModerationServiceCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new UGCModerationServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static UGCModerationServiceCapabilitySingle ByKey(this DataServiceQuery<UGCModerationServiceCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new UGCModerationServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for WebApplication Entity Set
        public static WebApplicationSingle ByKey(this DataServiceQuery<WebApplication> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new WebApplicationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static WebApplicationSingle ByKey(this DataServiceQuery<WebApplication> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new WebApplicationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for PublicationMapping Entity Set
        public static PublicationMappingSingle ByKey(this DataServiceQuery<PublicationMapping> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new PublicationMappingSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static PublicationMappingSingle ByKey(this DataServiceQuery<PublicationMapping> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new PublicationMappingSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for AudienceManagerSynchronizationTarget Entity Set
        public static AudienceManagerSynchronizationTargetSingle ByKey(this DataServiceQuery<AudienceManagerSynchronizationTarget> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new AudienceManagerSynchronizationTargetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static AudienceManagerSynchronizationTargetSingle ByKey(this DataServiceQuery<AudienceManagerSynchronizationTarget> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new AudienceManagerSynchronizationTargetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for AudienceManagerTarget Entity Set
        public static AudienceManagerTargetSingle ByKey(this DataServiceQuery<AudienceManagerTarget> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new AudienceManagerTargetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static AudienceManagerTargetSingle ByKey(this DataServiceQuery<AudienceManagerTarget> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new AudienceManagerTargetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for UGCCommunityServiceTarget Entity Set
        public static UGCCommunityServiceTargetSingle ByKey(this DataServiceQuery<UGCCommunityServiceTarget> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new UGCCommunityServiceTargetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static UGCCommunityServiceTargetSingle ByKey(this DataServiceQuery<UGCCommunityServiceTarget> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new UGCCommunityServiceTargetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for UGCModerationServiceTarget Entity Set
        public static UGCModerationServiceTargetSingle ByKey(this DataServiceQuery<UGCModerationServiceTarget> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new UGCModerationServiceTargetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static UGCModerationServiceTargetSingle ByKey(this DataServiceQuery<UGCModerationServiceTarget> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new UGCModerationServiceTargetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
        
        // Extension Methods for TokenServiceCapability Entity Set
        public static TokenServiceCapabilitySingle ByKey(this DataServiceQuery<TokenServiceCapability> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new TokenServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        public static TokenServiceCapabilitySingle ByKey(this DataServiceQuery<TokenServiceCapability> source, string id)
        {
            System.Collections.Generic.Dictionary<string, object> k = new System.Collections.Generic.Dictionary<string, object>{
                {"id", id}
            };
            return new TokenServiceCapabilitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, k)));
        }
    }
    #endregion
}
