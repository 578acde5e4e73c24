namespace Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform
{
    /// <summary>
    /// There are no comments for WebCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("WebCapabilities")]
    [Microsoft.OData.Client.OriginalName("WebCapability")]
    public class WebCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
        /// <summary>
        /// Create a new WebCapability object.
        /// </summary>
        /// <param name="ID">Initial value of [key] property.</param>
        /// <param name="environment">Initial value of the Environment property.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static WebCapability CreateWebCapability(string ID, Environment environment)
        {
            WebCapability webCapability = new WebCapability();
            webCapability.Id = ID;
            if ((environment == null))
            {
                throw new System.ArgumentNullException("environment");
            }
            webCapability.Environment = environment;
            return webCapability;
        }
        #endregion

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
        /// There are no comments for LastUpdateTime in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("LastUpdateTime")]
        public System.Nullable<long> LastUpdateTime
        {
            get
            {
                return this._LastUpdateTime;
            }
            set
            {
                this._LastUpdateTime = value;
                this.OnPropertyChanged("LastUpdateTime");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<long> _LastUpdateTime;

        /// <summary>
        /// There are no comments for ExtensionProperties in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ExtensionProperties")]
        public System.Collections.ObjectModel.ObservableCollection<WebKeyValuePair> ExtensionProperties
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
        private System.Collections.ObjectModel.ObservableCollection<WebKeyValuePair> _ExtensionProperties = new System.Collections.ObjectModel.ObservableCollection<WebKeyValuePair>();
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for WebApplications in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("WebApplications")]
        public Microsoft.OData.Client.DataServiceCollection<WebApplication> WebApplications
        {
            get
            {
                return this._WebApplications;
            }
            set
            {
                this._WebApplications = value;
                this.OnPropertyChanged("WebApplications");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Microsoft.OData.Client.DataServiceCollection<WebApplication> _WebApplications = new Microsoft.OData.Client.DataServiceCollection<WebApplication>(null, Microsoft.OData.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public Environment Environment
        {
            get
            {
                return this._Environment;
            }
            set
            {
                this._Environment = value;
                this.OnPropertyChanged("Environment");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Environment _Environment;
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
    #region Service-Operations Client

    /// <summary>
    /// Service-Operations client proxy.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("AudienceManagerCapabilitySingle")]
    public class AudienceManagerCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<AudienceManagerCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AudienceManagerCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public AudienceManagerCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AudienceManagerCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public AudienceManagerCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AudienceManagerCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public AudienceManagerCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<AudienceManagerCapability> query)
            : base(query)
        {
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for AudienceManagerTargets in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("AudienceManagerTargets")]
        public Microsoft.OData.Client.DataServiceQuery<AudienceManagerTarget> AudienceManagerTargets
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._AudienceManagerTargets == null))
                {
                    this._AudienceManagerTargets = this.Context.CreateQuery<AudienceManagerTarget>(this.GetPath("AudienceManagerTargets"));
                }
                return this._AudienceManagerTargets;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Microsoft.OData.Client.DataServiceQuery<AudienceManagerTarget> _AudienceManagerTargets;

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public EnvironmentSingle Environment
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Environment == null))
                {
                    this._Environment = new EnvironmentSingle(this.Context, this.GetPath("Environment"));
                }
                return this._Environment;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private EnvironmentSingle _Environment;
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for AudienceManagerCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("AudienceManagerCapabilities")]
    [Microsoft.OData.Client.OriginalName("AudienceManagerCapability")]
    public class AudienceManagerCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
        /// <summary>
        /// Create a new AudienceManagerCapability object.
        /// </summary>
        /// <param name="ID">Initial value of [key] property.</param>
        /// <param name="environment">Initial value of the Environment property.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static AudienceManagerCapability CreateAudienceManagerCapability(string ID, Environment environment)
        {
            AudienceManagerCapability audienceManagerCapability = new AudienceManagerCapability();
            audienceManagerCapability.Id = ID;
            if ((environment == null))
            {
                throw new System.ArgumentNullException("environment");
            }
            audienceManagerCapability.Environment = environment;
            return audienceManagerCapability;
        }
        #endregion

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
        /// There are no comments for LastUpdateTime in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("LastUpdateTime")]
        public System.Nullable<long> LastUpdateTime
        {
            get
            {
                return this._LastUpdateTime;
            }
            set
            {
                this._LastUpdateTime = value;
                this.OnPropertyChanged("LastUpdateTime");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<long> _LastUpdateTime;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for AudienceManagerTargets in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("AudienceManagerTargets")]
        public Microsoft.OData.Client.DataServiceCollection<AudienceManagerTarget> AudienceManagerTargets
        {
            get
            {
                return this._AudienceManagerTargets;
            }
            set
            {
                this._AudienceManagerTargets = value;
                this.OnPropertyChanged("AudienceManagerTargets");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Microsoft.OData.Client.DataServiceCollection<AudienceManagerTarget> _AudienceManagerTargets = new Microsoft.OData.Client.DataServiceCollection<AudienceManagerTarget>(null, Microsoft.OData.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public Environment Environment
        {
            get
            {
                return this._Environment;
            }
            set
            {
                this._Environment = value;
                this.OnPropertyChanged("Environment");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Environment _Environment;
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
    [Microsoft.OData.Client.OriginalName("AudienceManagerSynchronizationCapabilitySingle")]
    public class AudienceManagerSynchronizationCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<AudienceManagerSynchronizationCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AudienceManagerSynchronizationCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public AudienceManagerSynchronizationCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AudienceManagerSynchronizationCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public AudienceManagerSynchronizationCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AudienceManagerSynchronizationCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public AudienceManagerSynchronizationCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<AudienceManagerSynchronizationCapability> query)
            : base(query)
        {
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for AudienceManagerSynchronizationTargets in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("AudienceManagerSynchronizationTargets")]
        public Microsoft.OData.Client.DataServiceQuery<AudienceManagerSynchronizationTarget> AudienceManagerSynchronizationTargets
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._AudienceManagerSynchronizationTargets == null))
                {
                    this._AudienceManagerSynchronizationTargets = this.Context.CreateQuery<AudienceManagerSynchronizationTarget>(this.GetPath("AudienceManagerSynchronizationTargets"));
                }
                return this._AudienceManagerSynchronizationTargets;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Microsoft.OData.Client.DataServiceQuery<AudienceManagerSynchronizationTarget> _AudienceManagerSynchronizationTargets;

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public EnvironmentSingle Environment
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Environment == null))
                {
                    this._Environment = new EnvironmentSingle(this.Context, this.GetPath("Environment"));
                }
                return this._Environment;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private EnvironmentSingle _Environment;
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for AudienceManagerSynchronizationCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("AudienceManagerSynchronizationCapabilities")]
    [Microsoft.OData.Client.OriginalName("AudienceManagerSynchronizationCapability")]
    public class AudienceManagerSynchronizationCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
        /// <summary>
        /// Create a new AudienceManagerSynchronizationCapability object.
        /// </summary>
        /// <param name="ID">Initial value of [key] property.</param>
        /// <param name="environment">Initial value of the Environment property.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static AudienceManagerSynchronizationCapability CreateAudienceManagerSynchronizationCapability(string ID, Environment environment)
        {
            AudienceManagerSynchronizationCapability audienceManagerSynchronizationCapability = new AudienceManagerSynchronizationCapability();
            audienceManagerSynchronizationCapability.Id = ID;
            if ((environment == null))
            {
                throw new System.ArgumentNullException("environment");
            }
            audienceManagerSynchronizationCapability.Environment = environment;
            return audienceManagerSynchronizationCapability;
        }
        #endregion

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
        /// There are no comments for LastUpdateTime in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("LastUpdateTime")]
        public System.Nullable<long> LastUpdateTime
        {
            get
            {
                return this._LastUpdateTime;
            }
            set
            {
                this._LastUpdateTime = value;
                this.OnPropertyChanged("LastUpdateTime");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<long> _LastUpdateTime;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for AudienceManagerSynchronizationTargets in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("AudienceManagerSynchronizationTargets")]
        public Microsoft.OData.Client.DataServiceCollection<AudienceManagerSynchronizationTarget> AudienceManagerSynchronizationTargets
        {
            get
            {
                return this._AudienceManagerSynchronizationTargets;
            }
            set
            {
                this._AudienceManagerSynchronizationTargets = value;
                this.OnPropertyChanged("AudienceManagerSynchronizationTargets");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Microsoft.OData.Client.DataServiceCollection<AudienceManagerSynchronizationTarget> _AudienceManagerSynchronizationTargets = new Microsoft.OData.Client.DataServiceCollection<AudienceManagerSynchronizationTarget>(null, Microsoft.OData.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public Environment Environment
        {
            get
            {
                return this._Environment;
            }
            set
            {
                this._Environment = value;
                this.OnPropertyChanged("Environment");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Environment _Environment;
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
    [Microsoft.OData.Client.OriginalName("SmartTargetManagementCapabilitySingle")]
    public class SmartTargetManagementCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<SmartTargetManagementCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SmartTargetManagementCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public SmartTargetManagementCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SmartTargetManagementCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public SmartTargetManagementCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SmartTargetManagementCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public SmartTargetManagementCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<SmartTargetManagementCapability> query)
            : base(query)
        {
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public EnvironmentSingle Environment
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Environment == null))
                {
                    this._Environment = new EnvironmentSingle(this.Context, this.GetPath("Environment"));
                }
                return this._Environment;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private EnvironmentSingle _Environment;
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for SmartTargetManagementCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("SmartTargetManagementCapabilities")]
    [Microsoft.OData.Client.OriginalName("SmartTargetManagementCapability")]
    public class SmartTargetManagementCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
        /// <summary>
        /// Create a new SmartTargetManagementCapability object.
        /// </summary>
        /// <param name="ID">Initial value of [key] property.</param>
        /// <param name="uRI">Initial value of URI property.</param>
        /// <param name="environment">Initial value of the Environment property.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static SmartTargetManagementCapability CreateSmartTargetManagementCapability(string ID, string uRI, Environment environment)
        {
            SmartTargetManagementCapability smartTargetManagementCapability = new SmartTargetManagementCapability();
            smartTargetManagementCapability.Id = ID;
            smartTargetManagementCapability.URI = uRI;
            if ((environment == null))
            {
                throw new System.ArgumentNullException("environment");
            }
            smartTargetManagementCapability.Environment = environment;
            return smartTargetManagementCapability;
        }
        #endregion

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
        /// There are no comments for LastUpdateTime in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("LastUpdateTime")]
        public System.Nullable<long> LastUpdateTime
        {
            get
            {
                return this._LastUpdateTime;
            }
            set
            {
                this._LastUpdateTime = value;
                this.OnPropertyChanged("LastUpdateTime");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<long> _LastUpdateTime;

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

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public Environment Environment
        {
            get
            {
                return this._Environment;
            }
            set
            {
                this._Environment = value;
                this.OnPropertyChanged("Environment");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Environment _Environment;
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
    [Microsoft.OData.Client.OriginalName("SmartTargetQueryCapabilitySingle")]
    public class SmartTargetQueryCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<SmartTargetQueryCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SmartTargetQueryCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public SmartTargetQueryCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SmartTargetQueryCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public SmartTargetQueryCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SmartTargetQueryCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public SmartTargetQueryCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<SmartTargetQueryCapability> query)
            : base(query)
        {
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public EnvironmentSingle Environment
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Environment == null))
                {
                    this._Environment = new EnvironmentSingle(this.Context, this.GetPath("Environment"));
                }
                return this._Environment;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private EnvironmentSingle _Environment;
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for SmartTargetQueryCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("SmartTargetQueryCapabilities")]
    [Microsoft.OData.Client.OriginalName("SmartTargetQueryCapability")]
    public class SmartTargetQueryCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
        /// <summary>
        /// Create a new SmartTargetQueryCapability object.
        /// </summary>
        /// <param name="ID">Initial value of [key] property.</param>
        /// <param name="uRI">Initial value of URI property.</param>
        /// <param name="environment">Initial value of the Environment property.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static SmartTargetQueryCapability CreateSmartTargetQueryCapability(string ID, string uRI, Environment environment)
        {
            SmartTargetQueryCapability smartTargetQueryCapability = new SmartTargetQueryCapability();
            smartTargetQueryCapability.Id = ID;
            smartTargetQueryCapability.URI = uRI;
            if ((environment == null))
            {
                throw new System.ArgumentNullException("environment");
            }
            smartTargetQueryCapability.Environment = environment;
            return smartTargetQueryCapability;
        }
        #endregion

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
        /// There are no comments for LastUpdateTime in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("LastUpdateTime")]
        public System.Nullable<long> LastUpdateTime
        {
            get
            {
                return this._LastUpdateTime;
            }
            set
            {
                this._LastUpdateTime = value;
                this.OnPropertyChanged("LastUpdateTime");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<long> _LastUpdateTime;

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

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public Environment Environment
        {
            get
            {
                return this._Environment;
            }
            set
            {
                this._Environment = value;
                this.OnPropertyChanged("Environment");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Environment _Environment;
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
    [Microsoft.OData.Client.OriginalName("ContextServiceCapabilitySingle")]
    public class ContextServiceCapabilitySingle : Microsoft.OData.Client.DataServiceQuerySingle<ContextServiceCapability>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ContextServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        public ContextServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContextServiceCapabilitySingle class.
        /// </summary>
        /// <param name="context">The OData context to use.</param>
        /// <param name="path">The OData paths to use.</param>
        /// <param name="isComposable">Whether the query is composable.</param>
        public ContextServiceCapabilitySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContextServiceCapabilitySingle class.
        /// </summary>
        /// <param name="query">The OData query to use.</param>
        public ContextServiceCapabilitySingle(Microsoft.OData.Client.DataServiceQuerySingle<ContextServiceCapability> query)
            : base(query)
        {
        }
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public EnvironmentSingle Environment
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Environment == null))
                {
                    this._Environment = new EnvironmentSingle(this.Context, this.GetPath("Environment"));
                }
                return this._Environment;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private EnvironmentSingle _Environment;
        #endregion
    }
    #endregion

    #region Entities

    /// <summary>
    /// There are no comments for ContextServiceCapability in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.EntitySet("ContextServiceCapabilities")]
    [Microsoft.OData.Client.OriginalName("ContextServiceCapability")]
    public class ContextServiceCapability : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method
        /// <summary>
        /// Create a new ContextServiceCapability object.
        /// </summary>
        /// <param name="ID">Initial value of [key] property.</param>
        /// <param name="uRI">Initial value of URI property.</param>
        /// <param name="environment">Initial value of the Environment property.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        public static ContextServiceCapability CreateContextServiceCapability(string ID, string uRI, Environment environment)
        {
            ContextServiceCapability contextServiceCapability = new ContextServiceCapability();
            contextServiceCapability.Id = ID;
            contextServiceCapability.URI = uRI;
            if ((environment == null))
            {
                throw new System.ArgumentNullException("environment");
            }
            contextServiceCapability.Environment = environment;
            return contextServiceCapability;
        }
        #endregion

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
        /// There are no comments for LastUpdateTime in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("LastUpdateTime")]
        public System.Nullable<long> LastUpdateTime
        {
            get
            {
                return this._LastUpdateTime;
            }
            set
            {
                this._LastUpdateTime = value;
                this.OnPropertyChanged("LastUpdateTime");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<long> _LastUpdateTime;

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

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Environment in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Environment")]
        public Environment Environment
        {
            get
            {
                return this._Environment;
            }
            set
            {
                this._Environment = value;
                this.OnPropertyChanged("Environment");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private Environment _Environment;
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
}
