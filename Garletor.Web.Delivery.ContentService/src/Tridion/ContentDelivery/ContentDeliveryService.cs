namespace Tridion.ContentDelivery
{
    /// <summary>
    /// There are no comments for ContentDeliveryService in the schema.
    /// </summary>
    public class ContentDeliveryService : System.Data.Services.Client.DataServiceContext
    {
        /// <summary>
        /// Initialize a new ContentDeliveryService object.
        /// </summary>
        /// <remarks>
        /// The server schema namespace equals this namespace, so no type mappers are needed.
        /// </remarks>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public ContentDeliveryService(System.Uri serviceRoot) : 
                base(serviceRoot)
        {
        }
    }

    /// <summary>
    /// There are no comments for Page in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ItemId
    /// PublicationId
    /// </KeyProperties>
    public class Page : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for ItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemId
        {
            get
            {
                return this._ItemId;
            }
            set
            {
                this._ItemId = value;
                this.OnPropertyChanged("ItemId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemId;

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PublicationId
        {
            get
            {
                return this._PublicationId;
            }
            set
            {
                this._PublicationId = value;
                this.OnPropertyChanged("PublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for TemplateId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<int> TemplateId
        {
            get
            {
                return this._TemplateId;
            }
            set
            {
                this._TemplateId = value;
                this.OnPropertyChanged("TemplateId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<int> _TemplateId;

        /// <summary>
        /// There are no comments for Title in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
                this.OnPropertyChanged("Title");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Title;

        /// <summary>
        /// There are no comments for Author in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Author
        {
            get
            {
                return this._Author;
            }
            set
            {
                this._Author = value;
                this.OnPropertyChanged("Author");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Author;

        /// <summary>
        /// There are no comments for PagePath in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string PagePath
        {
            get
            {
                return this._PagePath;
            }
            set
            {
                this._PagePath = value;
                this.OnPropertyChanged("PagePath");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _PagePath;

        /// <summary>
        /// There are no comments for Url in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Url
        {
            get
            {
                return this._Url;
            }
            set
            {
                this._Url = value;
                this.OnPropertyChanged("Url");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Url;

        /// <summary>
        /// There are no comments for CreationDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> CreationDate
        {
            get
            {
                return this._CreationDate;
            }
            set
            {
                this._CreationDate = value;
                this.OnPropertyChanged("CreationDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _CreationDate;

        /// <summary>
        /// There are no comments for ModificationDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> ModificationDate
        {
            get
            {
                return this._ModificationDate;
            }
            set
            {
                this._ModificationDate = value;
                this.OnPropertyChanged("ModificationDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _ModificationDate;

        /// <summary>
        /// There are no comments for InitialPublishDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> InitialPublishDate
        {
            get
            {
                return this._InitialPublishDate;
            }
            set
            {
                this._InitialPublishDate = value;
                this.OnPropertyChanged("InitialPublishDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _InitialPublishDate;

        /// <summary>
        /// There are no comments for LastPublishDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> LastPublishDate
        {
            get
            {
                return this._LastPublishDate;
            }
            set
            {
                this._LastPublishDate = value;
                this.OnPropertyChanged("LastPublishDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _LastPublishDate;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for StructureGroup in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public StructureGroup StructureGroup
        {
            get
            {
                return this._StructureGroup;
            }
            set
            {
                this._StructureGroup = value;
                this.OnPropertyChanged("StructureGroup");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private StructureGroup _StructureGroup;

        /// <summary>
        /// There are no comments for CustomMetas in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Data.Services.Client.DataServiceCollection<CustomMeta> CustomMetas
        {
            get
            {
                return this._CustomMetas;
            }
            set
            {
                this._CustomMetas = value;
                this.OnPropertyChanged("CustomMetas");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Data.Services.Client.DataServiceCollection<CustomMeta> _CustomMetas = new System.Data.Services.Client.DataServiceCollection<CustomMeta>(null, System.Data.Services.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for ComponentPresentations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Data.Services.Client.DataServiceCollection<ComponentPresentation> ComponentPresentations
        {
            get
            {
                return this._ComponentPresentations;
            }
            set
            {
                this._ComponentPresentations = value;
                this.OnPropertyChanged("ComponentPresentations");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Data.Services.Client.DataServiceCollection<ComponentPresentation> _ComponentPresentations = new System.Data.Services.Client.DataServiceCollection<ComponentPresentation>(null, System.Data.Services.Client.TrackingMode.None);
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for PageContent in the schema.
    /// </summary>
    /// <KeyProperties>
    /// PageId
    /// PublicationId
    /// </KeyProperties>
    public class PageContent : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for PageId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PageId
        {
            get
            {
                return this._PageId;
            }
            set
            {
                this._PageId = value;
                this.OnPropertyChanged("PageId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PageId;

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PublicationId
        {
            get
            {
                return this._PublicationId;
            }
            set
            {
                this._PublicationId = value;
                this.OnPropertyChanged("PublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for Content in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                this._Content = value;
                this.OnPropertyChanged("Content");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Content;

        /// <summary>
        /// There are no comments for CharSet in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string CharSet
        {
            get
            {
                return this._CharSet;
            }
            set
            {
                this._CharSet = value;
                this.OnPropertyChanged("CharSet");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _CharSet;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Component in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ItemId
    /// PublicationId
    /// </KeyProperties>
    public class Component : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for ItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemId
        {
            get
            {
                return this._ItemId;
            }
            set
            {
                this._ItemId = value;
                this.OnPropertyChanged("ItemId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemId;

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PublicationId
        {
            get
            {
                return this._PublicationId;
            }
            set
            {
                this._PublicationId = value;
                this.OnPropertyChanged("PublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PublicationId;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for CustomMetas in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Data.Services.Client.DataServiceCollection<CustomMeta> CustomMetas
        {
            get
            {
                return this._CustomMetas;
            }
            set
            {
                this._CustomMetas = value;
                this.OnPropertyChanged("CustomMetas");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Data.Services.Client.DataServiceCollection<CustomMeta> _CustomMetas = new System.Data.Services.Client.DataServiceCollection<CustomMeta>(null, System.Data.Services.Client.TrackingMode.None);
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for ComponentPresentation in the schema.
    /// </summary>
    public class ComponentPresentation : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PublicationId
        {
            get
            {
                return this._PublicationId;
            }
            set
            {
                this._PublicationId = value;
                this.OnPropertyChanged("PublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for ComponentId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ComponentId
        {
            get
            {
                return this._ComponentId;
            }
            set
            {
                this._ComponentId = value;
                this.OnPropertyChanged("ComponentId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ComponentId;

        /// <summary>
        /// There are no comments for TemplateId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int TemplateId
        {
            get
            {
                return this._TemplateId;
            }
            set
            {
                this._TemplateId = value;
                this.OnPropertyChanged("TemplateId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _TemplateId;

        /// <summary>
        /// There are no comments for OutputFormat in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string OutputFormat
        {
            get
            {
                return this._OutputFormat;
            }
            set
            {
                this._OutputFormat = value;
                this.OnPropertyChanged("OutputFormat");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _OutputFormat;

        /// <summary>
        /// There are no comments for Encoding in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Encoding
        {
            get
            {
                return this._Encoding;
            }
            set
            {
                this._Encoding = value;
                this.OnPropertyChanged("Encoding");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Encoding;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Template in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Template Template
        {
            get
            {
                return this._Template;
            }
            set
            {
                this._Template = value;
                this.OnPropertyChanged("Template");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Template _Template;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Template in the schema.
    /// </summary>
    public class Template : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for TemplatePriority in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int TemplatePriority
        {
            get
            {
                return this._TemplatePriority;
            }
            set
            {
                this._TemplatePriority = value;
                this.OnPropertyChanged("TemplatePriority");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _TemplatePriority;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for StructureGroup in the schema.
    /// </summary>
    public class StructureGroup : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Title in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
                this.OnPropertyChanged("Title");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Title;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for CustomMeta in the schema.
    /// </summary>
    public class CustomMeta : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for KeyName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string KeyName
        {
            get
            {
                return this._KeyName;
            }
            set
            {
                this._KeyName = value;
                this.OnPropertyChanged("KeyName");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _KeyName;

        /// <summary>
        /// There are no comments for StringValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string StringValue
        {
            get
            {
                return this._StringValue;
            }
            set
            {
                this._StringValue = value;
                this.OnPropertyChanged("StringValue");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _StringValue;

        /// <summary>
        /// There are no comments for FloatValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<double> FloatValue
        {
            get
            {
                return this._FloatValue;
            }
            set
            {
                this._FloatValue = value;
                this.OnPropertyChanged("FloatValue");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<double> _FloatValue;

        /// <summary>
        /// There are no comments for DateValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> DateValue
        {
            get
            {
                return this._DateValue;
            }
            set
            {
                this._DateValue = value;
                this.OnPropertyChanged("DateValue");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _DateValue;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Keyword in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// PublicationId
    /// </KeyProperties>
    public class Keyword : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Id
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
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Id;

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PublicationId
        {
            get
            {
                return this._PublicationId;
            }
            set
            {
                this._PublicationId = value;
                this.OnPropertyChanged("PublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for ItemType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemType
        {
            get
            {
                return this._ItemType;
            }
            set
            {
                this._ItemType = value;
                this.OnPropertyChanged("ItemType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemType;

        /// <summary>
        /// There are no comments for TaxonomyId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int TaxonomyId
        {
            get
            {
                return this._TaxonomyId;
            }
            set
            {
                this._TaxonomyId = value;
                this.OnPropertyChanged("TaxonomyId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _TaxonomyId;

        /// <summary>
        /// There are no comments for Title in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
                this.OnPropertyChanged("Title");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Title;

        /// <summary>
        /// There are no comments for Key in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Key;

        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Description;

        /// <summary>
        /// There are no comments for Abstract in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public bool Abstract
        {
            get
            {
                return this._Abstract;
            }
            set
            {
                this._Abstract = value;
                this.OnPropertyChanged("Abstract");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private bool _Abstract;

        /// <summary>
        /// There are no comments for Navigable in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public bool Navigable
        {
            get
            {
                return this._Navigable;
            }
            set
            {
                this._Navigable = value;
                this.OnPropertyChanged("Navigable");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private bool _Navigable;

        /// <summary>
        /// There are no comments for IsUsedForIdentification in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<bool> IsUsedForIdentification
        {
            get
            {
                return this._IsUsedForIdentification;
            }
            set
            {
                this._IsUsedForIdentification = value;
                this.OnPropertyChanged("IsUsedForIdentification");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<bool> _IsUsedForIdentification;

        /// <summary>
        /// There are no comments for HasChildren in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public bool HasChildren
        {
            get
            {
                return this._HasChildren;
            }
            set
            {
                this._HasChildren = value;
                this.OnPropertyChanged("HasChildren");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private bool _HasChildren;

        /// <summary>
        /// There are no comments for Left in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Left
        {
            get
            {
                return this._Left;
            }
            set
            {
                this._Left = value;
                this.OnPropertyChanged("Left");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Left;

        /// <summary>
        /// There are no comments for Right in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Right
        {
            get
            {
                return this._Right;
            }
            set
            {
                this._Right = value;
                this.OnPropertyChanged("Right");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Right;

        /// <summary>
        /// There are no comments for Depth in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Depth
        {
            get
            {
                return this._Depth;
            }
            set
            {
                this._Depth = value;
                this.OnPropertyChanged("Depth");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Depth;

        /// <summary>
        /// There are no comments for TotalRelatedItems in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public long TotalRelatedItems
        {
            get
            {
                return this._TotalRelatedItems;
            }
            set
            {
                this._TotalRelatedItems = value;
                this.OnPropertyChanged("TotalRelatedItems");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private long _TotalRelatedItems;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Parent in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Keyword Parent
        {
            get
            {
                return this._Parent;
            }
            set
            {
                this._Parent = value;
                this.OnPropertyChanged("Parent");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Keyword _Parent;

        /// <summary>
        /// There are no comments for CustomMetas in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Data.Services.Client.DataServiceCollection<CustomMeta> CustomMetas
        {
            get
            {
                return this._CustomMetas;
            }
            set
            {
                this._CustomMetas = value;
                this.OnPropertyChanged("CustomMetas");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Data.Services.Client.DataServiceCollection<CustomMeta> _CustomMetas = new System.Data.Services.Client.DataServiceCollection<CustomMeta>(null, System.Data.Services.Client.TrackingMode.None);

        /// <summary>
        /// There are no comments for KeywordRelations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Data.Services.Client.DataServiceCollection<KeywordRelation> KeywordRelations
        {
            get
            {
                return this._KeywordRelations;
            }
            set
            {
                this._KeywordRelations = value;
                this.OnPropertyChanged("KeywordRelations");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Data.Services.Client.DataServiceCollection<KeywordRelation> _KeywordRelations = new System.Data.Services.Client.DataServiceCollection<KeywordRelation>(null, System.Data.Services.Client.TrackingMode.None);
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for KeywordRelation in the schema.
    /// </summary>
    public class KeywordRelation : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for KeywordToId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int KeywordToId
        {
            get
            {
                return this._KeywordToId;
            }
            set
            {
                this._KeywordToId = value;
                this.OnPropertyChanged("KeywordToId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _KeywordToId;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Binary in the schema.
    /// </summary>
    public class Binary : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for BinaryId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int BinaryId
        {
            get
            {
                return this._BinaryId;
            }
            set
            {
                this._BinaryId = value;
                this.OnPropertyChanged("BinaryId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _BinaryId;

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PublicationId
        {
            get
            {
                return this._PublicationId;
            }
            set
            {
                this._PublicationId = value;
                this.OnPropertyChanged("PublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for Type in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
                this.OnPropertyChanged("Type");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Type;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for BinaryContent in the schema.
    /// </summary>
    /// <KeyProperties>
    /// BinaryId
    /// PublicationId
    /// VariantId
    /// </KeyProperties>
    public class BinaryContent : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for BinaryId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int BinaryId
        {
            get
            {
                return this._BinaryId;
            }
            set
            {
                this._BinaryId = value;
                this.OnPropertyChanged("BinaryId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _BinaryId;

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PublicationId
        {
            get
            {
                return this._PublicationId;
            }
            set
            {
                this._PublicationId = value;
                this.OnPropertyChanged("PublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for VariantId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string VariantId
        {
            get
            {
                return this._VariantId;
            }
            set
            {
                this._VariantId = value;
                this.OnPropertyChanged("VariantId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _VariantId;

        /// <summary>
        /// There are no comments for BinaryContentPath in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string BinaryContentPath
        {
            get
            {
                return this._BinaryContentPath;
            }
            set
            {
                this._BinaryContentPath = value;
                this.OnPropertyChanged("BinaryContentPath");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _BinaryContentPath;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for BinaryVariant in the schema.
    /// </summary>
    public class BinaryVariant : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for VariantId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string VariantId
        {
            get
            {
                return this._VariantId;
            }
            set
            {
                this._VariantId = value;
                this.OnPropertyChanged("VariantId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _VariantId;

        /// <summary>
        /// There are no comments for Path in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Path
        {
            get
            {
                return this._Path;
            }
            set
            {
                this._Path = value;
                this.OnPropertyChanged("Path");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Path;

        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
                this.OnPropertyChanged("Description");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Description;

        /// <summary>
        /// There are no comments for URLPath in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string URLPath
        {
            get
            {
                return this._URLPath;
            }
            set
            {
                this._URLPath = value;
                this.OnPropertyChanged("URLPath");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _URLPath;

        /// <summary>
        /// There are no comments for IsComponent in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public bool IsComponent
        {
            get
            {
                return this._IsComponent;
            }
            set
            {
                this._IsComponent = value;
                this.OnPropertyChanged("IsComponent");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private bool _IsComponent;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Binary in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public Binary Binary
        {
            get
            {
                return this._Binary;
            }
            set
            {
                this._Binary = value;
                this.OnPropertyChanged("Binary");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private Binary _Binary;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Comment in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    public class Comment : System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new Comment object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="itemPublicationId">Initial value of ItemPublicationId.</param>
        /// <param name="itemId">Initial value of ItemId.</param>
        /// <param name="itemType">Initial value of ItemType.</param>
        /// <param name="creationDate">Initial value of CreationDate.</param>
        /// <param name="lastModifiedDate">Initial value of LastModifiedDate.</param>
        /// <param name="status">Initial value of Status.</param>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Comment CreateComment(long ID, int itemPublicationId, int itemId, int itemType, System.DateTime creationDate, System.DateTime lastModifiedDate, int status)
        {
            Comment comment = new Comment();
            comment.Id = ID;
            comment.ItemPublicationId = itemPublicationId;
            comment.ItemId = itemId;
            comment.ItemType = itemType;
            comment.CreationDate = creationDate;
            comment.LastModifiedDate = lastModifiedDate;
            comment.Status = status;
            return comment;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public long Id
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
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private long _Id;

        /// <summary>
        /// There are no comments for ItemPublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemPublicationId
        {
            get
            {
                return this._ItemPublicationId;
            }
            set
            {
                this._ItemPublicationId = value;
                this.OnPropertyChanged("ItemPublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemPublicationId;

        /// <summary>
        /// There are no comments for ItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemId
        {
            get
            {
                return this._ItemId;
            }
            set
            {
                this._ItemId = value;
                this.OnPropertyChanged("ItemId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemId;

        /// <summary>
        /// There are no comments for ItemType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemType
        {
            get
            {
                return this._ItemType;
            }
            set
            {
                this._ItemType = value;
                this.OnPropertyChanged("ItemType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemType;

        /// <summary>
        /// There are no comments for Content in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                this._Content = value;
                this.OnPropertyChanged("Content");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Content;

        /// <summary>
        /// There are no comments for CreationDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.DateTime CreationDate
        {
            get
            {
                return this._CreationDate;
            }
            set
            {
                this._CreationDate = value;
                this.OnPropertyChanged("CreationDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _CreationDate;

        /// <summary>
        /// There are no comments for LastModifiedDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.DateTime LastModifiedDate
        {
            get
            {
                return this._LastModifiedDate;
            }
            set
            {
                this._LastModifiedDate = value;
                this.OnPropertyChanged("LastModifiedDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _LastModifiedDate;

        /// <summary>
        /// There are no comments for ModeratedDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> ModeratedDate
        {
            get
            {
                return this._ModeratedDate;
            }
            set
            {
                this._ModeratedDate = value;
                this.OnPropertyChanged("ModeratedDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _ModeratedDate;

        /// <summary>
        /// There are no comments for Moderator in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string Moderator
        {
            get
            {
                return this._Moderator;
            }
            set
            {
                this._Moderator = value;
                this.OnPropertyChanged("Moderator");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Moderator;

        /// <summary>
        /// There are no comments for Score in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<int> Score
        {
            get
            {
                return this._Score;
            }
            set
            {
                this._Score = value;
                this.OnPropertyChanged("Score");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<int> _Score;

        /// <summary>
        /// There are no comments for Status in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
                this.OnPropertyChanged("Status");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Status;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for User in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public User User
        {
            get
            {
                return this._User;
            }
            set
            {
                this._User = value;
                this.OnPropertyChanged("User");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private User _User;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for User in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    public class User : System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new User object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static User CreateUser(string ID)
        {
            User user = new User();
            user.Id = ID;
            return user;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Id;

        /// <summary>
        /// There are no comments for Name in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Name;

        /// <summary>
        /// There are no comments for EmailAddress in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string EmailAddress
        {
            get
            {
                return this._EmailAddress;
            }
            set
            {
                this._EmailAddress = value;
                this.OnPropertyChanged("EmailAddress");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _EmailAddress;

        /// <summary>
        /// There are no comments for ExternalId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string ExternalId
        {
            get
            {
                return this._ExternalId;
            }
            set
            {
                this._ExternalId = value;
                this.OnPropertyChanged("ExternalId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _ExternalId;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for Rating in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    public class Rating : System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new Rating object.
        /// </summary>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="ratingValue">Initial value of RatingValue.</param>
        /// <param name="itemPublicationId">Initial value of ItemPublicationId.</param>
        /// <param name="itemId">Initial value of ItemId.</param>
        /// <param name="itemType">Initial value of ItemType.</param>
        /// <param name="creationDate">Initial value of CreationDate.</param>
        /// <param name="lastModifiedDate">Initial value of LastModifiedDate.</param>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static Rating CreateRating(string ID, string ratingValue, int itemPublicationId, int itemId, int itemType, System.DateTime creationDate, System.DateTime lastModifiedDate)
        {
            Rating rating = new Rating();
            rating.Id = ID;
            rating.RatingValue = ratingValue;
            rating.ItemPublicationId = itemPublicationId;
            rating.ItemId = itemId;
            rating.ItemType = itemType;
            rating.CreationDate = creationDate;
            rating.LastModifiedDate = lastModifiedDate;
            return rating;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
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
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _Id;

        /// <summary>
        /// There are no comments for ItemPublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemPublicationId
        {
            get
            {
                return this._ItemPublicationId;
            }
            set
            {
                this._ItemPublicationId = value;
                this.OnPropertyChanged("ItemPublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemPublicationId;

        /// <summary>
        /// There are no comments for ItemId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemId
        {
            get
            {
                return this._ItemId;
            }
            set
            {
                this._ItemId = value;
                this.OnPropertyChanged("ItemId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemId;

        /// <summary>
        /// There are no comments for ItemType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int ItemType
        {
            get
            {
                return this._ItemType;
            }
            set
            {
                this._ItemType = value;
                this.OnPropertyChanged("ItemType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _ItemType;

        /// <summary>
        /// There are no comments for RatingValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public string RatingValue
        {
            get
            {
                return this._RatingValue;
            }
            set
            {
                this._RatingValue = value;
                this.OnPropertyChanged("RatingValue");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private string _RatingValue;

        /// <summary>
        /// There are no comments for CreationDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.DateTime CreationDate
        {
            get
            {
                return this._CreationDate;
            }
            set
            {
                this._CreationDate = value;
                this.OnPropertyChanged("CreationDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _CreationDate;

        /// <summary>
        /// There are no comments for LastModifiedDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.DateTime LastModifiedDate
        {
            get
            {
                return this._LastModifiedDate;
            }
            set
            {
                this._LastModifiedDate = value;
                this.OnPropertyChanged("LastModifiedDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _LastModifiedDate;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for User in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public User User
        {
            get
            {
                return this._User;
            }
            set
            {
                this._User = value;
                this.OnPropertyChanged("User");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private User _User;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }

    /// <summary>
    /// There are no comments for ItemStat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// PublicationId
    /// Type
    /// </KeyProperties>
    public class ItemStat : System.ComponentModel.INotifyPropertyChanged
    {
        #region Factory Method

        /// <summary>
        /// Create a new ItemStat object.
        /// </summary>
        /// <param name="publicationId">Initial value of PublicationId.</param>
        /// <param name="ID">Initial value of Id.</param>
        /// <param name="type">Initial value of Type.</param>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public static ItemStat CreateItemStat(int publicationId, int ID, int type)
        {
            ItemStat itemStat = new ItemStat();
            itemStat.PublicationId = publicationId;
            itemStat.Id = ID;
            itemStat.Type = type;
            return itemStat;
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Id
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
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Id;

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int PublicationId
        {
            get
            {
                return this._PublicationId;
            }
            set
            {
                this._PublicationId = value;
                this.OnPropertyChanged("PublicationId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for Type in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public int Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
                this.OnPropertyChanged("Type");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private int _Type;

        /// <summary>
        /// There are no comments for AverageRating in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<double> AverageRating
        {
            get
            {
                return this._AverageRating;
            }
            set
            {
                this._AverageRating = value;
                this.OnPropertyChanged("AverageRating");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<double> _AverageRating;

        /// <summary>
        /// There are no comments for NumberOfRatings in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<int> NumberOfRatings
        {
            get
            {
                return this._NumberOfRatings;
            }
            set
            {
                this._NumberOfRatings = value;
                this.OnPropertyChanged("NumberOfRatings");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<int> _NumberOfRatings;

        /// <summary>
        /// There are no comments for NumberOfComments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<int> NumberOfComments
        {
            get
            {
                return this._NumberOfComments;
            }
            set
            {
                this._NumberOfComments = value;
                this.OnPropertyChanged("NumberOfComments");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<int> _NumberOfComments;

        /// <summary>
        /// There are no comments for LastRatedDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> LastRatedDate
        {
            get
            {
                return this._LastRatedDate;
            }
            set
            {
                this._LastRatedDate = value;
                this.OnPropertyChanged("LastRatedDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _LastRatedDate;

        /// <summary>
        /// There are no comments for LastCommentedDate in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public System.Nullable<System.DateTime> LastCommentedDate
        {
            get
            {
                return this._LastCommentedDate;
            }
            set
            {
                this._LastCommentedDate = value;
                this.OnPropertyChanged("LastCommentedDate");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        private System.Nullable<System.DateTime> _LastCommentedDate;
        #endregion
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
        [System.CodeDom.Compiler.GeneratedCode("System.Data.Services.Design", "1.0.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
