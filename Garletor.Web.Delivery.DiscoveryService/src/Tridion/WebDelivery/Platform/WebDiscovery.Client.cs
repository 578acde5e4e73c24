namespace Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform
{
    #region Entities

    /// <summary>
    /// There are no comments for Environment in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("Environments")]
    [Microsoft.OData.Client.OriginalName("Environment")]
    public class Environment : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("TokenServiceCapabilitySingle")]
    public class TokenServiceCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<TokenServiceCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the TokenServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public TokenServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TokenServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public TokenServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the TokenServiceCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public TokenServiceCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<TokenServiceCapability> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for TokenServiceCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("TokenServiceCapabilities")]
    [Microsoft.OData.Client.OriginalName("TokenServiceCapability")]
    public class TokenServiceCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;

        /// <summary>
        /// There are no comments for URI in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("URI")]
        public string URI
        {
            get
            {
                return this._URI;
            }
            set
            {
                this._URI = value;
                this.OnPropertyChanged("URI");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _URI;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("ContentServiceCapabilitySingle")]
    public class ContentServiceCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<ContentServiceCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ContentServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public ContentServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContentServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public ContentServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContentServiceCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public ContentServiceCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<ContentServiceCapability> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for ContentServiceCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("ContentServiceCapabilities")]
    [Microsoft.OData.Client.OriginalName("ContentServiceCapability")]
    public class ContentServiceCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;

        /// <summary>
        /// There are no comments for URI in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("URI")]
        public string URI
        {
            get
            {
                return this._URI;
            }
            set
            {
                this._URI = value;
                this.OnPropertyChanged("URI");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _URI;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("ContextualImageDeliveryCapabilitySingle")]
    public class ContextualImageDeliveryCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<ContextualImageDeliveryCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ContextualImageDeliveryCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public ContextualImageDeliveryCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContextualImageDeliveryCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public ContextualImageDeliveryCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContextualImageDeliveryCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public ContextualImageDeliveryCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<ContextualImageDeliveryCapability> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for ContextualImageDeliveryCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("ContextualImageDeliveryCapabilities")]
    [Microsoft.OData.Client.OriginalName("ContextualImageDeliveryCapability")]
    public class ContextualImageDeliveryCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;

        /// <summary>
        /// There are no comments for URI in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("URI")]
        public string URI
        {
            get
            {
                return this._URI;
            }
            set
            {
                this._URI = value;
                this.OnPropertyChanged("URI");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _URI;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("UGCCommunityServiceCapabilitySingle")]
    public class UGCCommunityServiceCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<UGCCommunityServiceCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UGCCommunityServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public UGCCommunityServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UGCCommunityServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public UGCCommunityServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UGCCommunityServiceCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public UGCCommunityServiceCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<UGCCommunityServiceCapability> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for UGCCommunityServiceCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("UGCCommunityServiceCapabilities")]
    [Microsoft.OData.Client.OriginalName("UGCCommunityServiceCapability")]
    public class UGCCommunityServiceCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for UGCCommunityServiceTargets in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("UGCCommunityServiceTargets")]
        public Microsoft.OData.Client.DataServiceCollection<UGCCommunityServiceTarget> UGCCommunityServiceTargets
        {
            get
            {
                return this._UGCCommunityServiceTargets;
            }
            set
            {
                this._UGCCommunityServiceTargets = value;
                this.OnPropertyChanged("UGCCommunityServiceTargets");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Microsoft.OData.Client.DataServiceCollection<UGCCommunityServiceTarget> _UGCCommunityServiceTargets = new Microsoft.OData.Client.DataServiceCollection<UGCCommunityServiceTarget>(null, Microsoft.OData.Client.TrackingMode.None);
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("UGCCommunityServiceTargetSingle")]
    public class UGCCommunityServiceTargetSingle : Microsoft.OData.Client.DataServiceQuerySingle<UGCCommunityServiceTarget>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UGCCommunityServiceTargetSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public UGCCommunityServiceTargetSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UGCCommunityServiceTargetSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public UGCCommunityServiceTargetSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UGCCommunityServiceTargetSingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public UGCCommunityServiceTargetSingle(Microsoft.OData.Client.DataServiceQuerySingle<UGCCommunityServiceTarget> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for UGCCommunityServiceTarget in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Name
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("Name")]
    [Microsoft.OData.Client.EntitySet("UGCCommunityServiceTargets")]
    [Microsoft.OData.Client.OriginalName("UGCCommunityServiceTarget")]
    public class UGCCommunityServiceTarget : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Name")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.OnPropertyChanged("Name");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Name;

        /// <summary>
        /// There are no comments for URI in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("URI")]
        public string URI
        {
            get
            {
                return this._URI;
            }
            set
            {
                this._URI = value;
                this.OnPropertyChanged("URI");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _URI;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("PublicationMappingSingle")]
    public class PublicationMappingSingle : Microsoft.OData.Client.DataServiceQuerySingle<PublicationMapping>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PublicationMappingSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public PublicationMappingSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PublicationMappingSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public PublicationMappingSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PublicationMappingSingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public PublicationMappingSingle(Microsoft.OData.Client.DataServiceQuerySingle<PublicationMapping> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for PublicationMapping in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("Id")]
    [Microsoft.OData.Client.EntitySet("PublicationMappings")]
    [Microsoft.OData.Client.OriginalName("PublicationMapping")]
    public class PublicationMapping : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("Id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;

        /// <summary>
        /// There are no comments for ExtensionProperties in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ExtensionProperties")]
        public System.Collections.ObjectModel.ObservableCollection<ContentKeyValuePair> ExtensionProperties
        {
            get
            {
                return this._ExtensionProperties;
            }
            set
            {
                this._ExtensionProperties = value;
                this.OnPropertyChanged("ExtensionProperties");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Collections.ObjectModel.ObservableCollection<ContentKeyValuePair> _ExtensionProperties = new System.Collections.ObjectModel.ObservableCollection<ContentKeyValuePair>();
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("WebApplicationSingle")]
    public class WebApplicationSingle : Microsoft.OData.Client.DataServiceQuerySingle<WebApplication>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the WebApplicationSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public WebApplicationSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WebApplicationSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public WebApplicationSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WebApplicationSingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public WebApplicationSingle(Microsoft.OData.Client.DataServiceQuerySingle<WebApplication> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for WebApplication in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("WebApplications")]
    [Microsoft.OData.Client.OriginalName("WebApplication")]
    public class WebApplication : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("PreviewWebServiceCapabilitySingle")]
    public class PreviewWebServiceCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<PreviewWebServiceCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PreviewWebServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public PreviewWebServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PreviewWebServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public PreviewWebServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PreviewWebServiceCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public PreviewWebServiceCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<PreviewWebServiceCapability> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for PreviewWebServiceCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("PreviewWebServiceCapabilities")]
    [Microsoft.OData.Client.OriginalName("PreviewWebServiceCapability")]
    public class PreviewWebServiceCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("DeployerCapabilitySingle")]
    public class DeployerCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<DeployerCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DeployerCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public DeployerCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DeployerCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public DeployerCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DeployerCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public DeployerCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<DeployerCapability> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for DeployerCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("DeployerCapabilities")]
    [Microsoft.OData.Client.OriginalName("DeployerCapability")]
    public class DeployerCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("UGCModerationServiceCapabilitySingle")]
    public class UGCModerationServiceCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<UGCModerationServiceCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UGCModerationServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public UGCModerationServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UGCModerationServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public UGCModerationServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UGCModerationServiceCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public UGCModerationServiceCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<UGCModerationServiceCapability> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for UGCModerationServiceCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("UGCModerationServiceCapabilities")]
    [Microsoft.OData.Client.OriginalName("UGCModerationServiceCapability")]
    public class UGCModerationServiceCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("UGCModerationServiceTargetSingle")]
    public class UGCModerationServiceTargetSingle : Microsoft.OData.Client.DataServiceQuerySingle<UGCModerationServiceTarget>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UGCModerationServiceTargetSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public UGCModerationServiceTargetSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UGCModerationServiceTargetSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public UGCModerationServiceTargetSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the UGCModerationServiceTargetSingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public UGCModerationServiceTargetSingle(Microsoft.OData.Client.DataServiceQuerySingle<UGCModerationServiceTarget> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for UGCModerationServiceTarget in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("UGCModerationServiceTargets")]
    [Microsoft.OData.Client.OriginalName("UGCModerationServiceTarget")]
    public class UGCModerationServiceTarget : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("AudienceManagerTargetSingle")]
    public class AudienceManagerTargetSingle : Microsoft.OData.Client.DataServiceQuerySingle<AudienceManagerTarget>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AudienceManagerTargetSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public AudienceManagerTargetSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AudienceManagerTargetSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public AudienceManagerTargetSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AudienceManagerTargetSingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public AudienceManagerTargetSingle(Microsoft.OData.Client.DataServiceQuerySingle<AudienceManagerTarget> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for AudienceManagerTarget in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("AudienceManagerTargets")]
    [Microsoft.OData.Client.OriginalName("AudienceManagerTarget")]
    public class AudienceManagerTarget : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("AudienceManagerSynchronizationTargetSingle")]
    public class AudienceManagerSynchronizationTargetSingle : Microsoft.OData.Client.DataServiceQuerySingle<AudienceManagerSynchronizationTarget>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AudienceManagerSynchronizationTargetSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public AudienceManagerSynchronizationTargetSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AudienceManagerSynchronizationTargetSingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public AudienceManagerSynchronizationTargetSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AudienceManagerSynchronizationTargetSingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public AudienceManagerSynchronizationTargetSingle(Microsoft.OData.Client.DataServiceQuerySingle<AudienceManagerSynchronizationTarget> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for AudienceManagerSynchronizationTarget in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("AudienceManagerSynchronizationTargets")]
    [Microsoft.OData.Client.OriginalName("AudienceManagerSynchronizationTarget")]
    public class AudienceManagerSynchronizationTarget : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("id")]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
                this.OnPropertyChanged("id");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Id;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
    #endregion

    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("WebCapabilitySingle")]
    public class WebCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<WebCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the WebCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public WebCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WebCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public WebCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the WebCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public WebCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<WebCapability> query)
            : base(query)
        {
        }
        #endregion
    }
    #endregion

}
