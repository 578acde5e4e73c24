namespace Garletor.Web.Delivery.ContentService
{
    #region Entities

    /// <summary>
    /// There are no comments for Keyword in the schema.
    /// </summary>
    /// <KeyProperties>
    /// PublicationId
    /// Id
    /// ItemType
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("PublicationId", "Id", "ItemType")]
    [Microsoft.OData.Client.EntitySet("Keywords")]
    [Microsoft.OData.Client.OriginalName("Keyword")]
    public class Keyword : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Id")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _Id;

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("PublicationId")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for ItemType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ItemType")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _ItemType;

        /// <summary>
        /// There are no comments for TaxonomyId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("TaxonomyId")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _TaxonomyId;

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
        /// There are no comments for Key in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Key")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Key;

        /// <summary>
        /// There are no comments for Description in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Description")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Description;

        /// <summary>
        /// There are no comments for ParentURI in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ParentURI")]
        public string ParentURI
        {
            get
            {
                return this._ParentURI;
            }
            set
            {
                this._ParentURI = value;
                this.OnPropertyChanged("ParentURI");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _ParentURI;

        /// <summary>
        /// There are no comments for Abstract in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Abstract")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private bool _Abstract;

        /// <summary>
        /// There are no comments for Navigable in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Navigable")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private bool _Navigable;

        /// <summary>
        /// There are no comments for UsedForIdentification in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("UsedForIdentification")]
        public bool UsedForIdentification
        {
            get
            {
                return this._UsedForIdentification;
            }
            set
            {
                this._UsedForIdentification = value;
                this.OnPropertyChanged("UsedForIdentification");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private bool _UsedForIdentification;

        /// <summary>
        /// There are no comments for HasChildren in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("HasChildren")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private bool _HasChildren;

        /// <summary>
        /// There are no comments for Left in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Left")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _Left;

        /// <summary>
        /// There are no comments for Right in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Right")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _Right;

        /// <summary>
        /// There are no comments for Depth in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Depth")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _Depth;

        /// <summary>
        /// There are no comments for TotalRelatedItems in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("TotalRelatedItems")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private long _TotalRelatedItems;

        /// <summary>
        /// There are no comments for CustomMetas in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("CustomMetas")]
        public System.Collections.ObjectModel.ObservableCollection<CustomMeta> CustomMetas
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Collections.ObjectModel.ObservableCollection<CustomMeta> _CustomMetas = new System.Collections.ObjectModel.ObservableCollection<CustomMeta>();

        /// <summary>
        /// There are no comments for KeywordRelations in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("KeywordRelations")]
        public System.Collections.ObjectModel.ObservableCollection<KeywordRelation> KeywordRelations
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Collections.ObjectModel.ObservableCollection<KeywordRelation> _KeywordRelations = new System.Collections.ObjectModel.ObservableCollection<KeywordRelation>();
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

    #region Complex Types

    /// <summary>
    /// There are no comments for ComponentPresentation in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("ComponentPresentation")]
    public class ComponentPresentation : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("PublicationId")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for ComponentId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ComponentId")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _ComponentId;

        /// <summary>
        /// There are no comments for ComponentTemplateId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ComponentTemplateId")]
        public int ComponentTemplateId
        {
            get
            {
                return this._ComponentTemplateId;
            }
            set
            {
                this._ComponentTemplateId = value;
                this.OnPropertyChanged("ComponentTemplateId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _ComponentTemplateId;

        /// <summary>
        /// There are no comments for Content in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Content")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Content;

        /// <summary>
        /// There are no comments for FileLocation in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("FileLocation")]
        public string FileLocation
        {
            get
            {
                return this._FileLocation;
            }
            set
            {
                this._FileLocation = value;
                this.OnPropertyChanged("FileLocation");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _FileLocation;
        #endregion

        #region Navigation Properties

        /// <summary>
        /// There are no comments for Meta in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Meta")]
        public ComponentPresentationMeta Meta
        {
            get
            {
                return this._Meta;
            }
            set
            {
                this._Meta = value;
                this.OnPropertyChanged("Meta");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private ComponentPresentationMeta _Meta;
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

    /// <summary>
    /// There are no comments for ComponentPresentationMeta in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("ComponentPresentationMeta")]
    public class ComponentPresentationMeta : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("PublicationId")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for ComponentId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ComponentId")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _ComponentId;

        /// <summary>
        /// There are no comments for ComponentTemplateId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ComponentTemplateId")]
        public int ComponentTemplateId
        {
            get
            {
                return this._ComponentTemplateId;
            }
            set
            {
                this._ComponentTemplateId = value;
                this.OnPropertyChanged("ComponentTemplateId");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _ComponentTemplateId;

        /// <summary>
        /// There are no comments for TemplatePriority in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("TemplatePriority")]
        public System.Nullable<int> TemplatePriority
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<int> _TemplatePriority;

        /// <summary>
        /// There are no comments for ContentType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("ContentType")]
        public string ContentType
        {
            get
            {
                return this._ContentType;
            }
            set
            {
                this._ContentType = value;
                this.OnPropertyChanged("ContentType");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _ContentType;

        /// <summary>
        /// There are no comments for Encoding in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Encoding")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Encoding;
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

    /// <summary>
    /// There are no comments for CustomMeta in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("CustomMeta")]
    public class CustomMeta : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for KeyName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("KeyName")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _KeyName;

        /// <summary>
        /// There are no comments for StringValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("StringValue")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _StringValue;

        /// <summary>
        /// There are no comments for FloatValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("FloatValue")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<double> _FloatValue;

        /// <summary>
        /// There are no comments for DateValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("DateValue")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Nullable<System.DateTime> _DateValue;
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

    /// <summary>
    /// There are no comments for KeywordRelation in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("KeywordRelation")]
    public class KeywordRelation : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for KeywordToId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("KeywordToId")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _KeywordToId;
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

    /// <summary>
    /// There are no comments for KeywordURI in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("KeywordURI")]
    public class KeywordURI : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for KeywordURIs in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("KeywordURIs")]
        public System.Collections.ObjectModel.ObservableCollection<string> KeywordURIs
        {
            get
            {
                return this._KeywordURIs;
            }
            set
            {
                this._KeywordURIs = value;
                this.OnPropertyChanged("KeywordURIs");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Collections.ObjectModel.ObservableCollection<string> _KeywordURIs = new System.Collections.ObjectModel.ObservableCollection<string>();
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

    /// <summary>
    /// There are no comments for PublicationMapping in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("PublicationMapping")]
    public class PublicationMapping : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for PublicationId in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("PublicationId")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _PublicationId;

        /// <summary>
        /// There are no comments for Protocol in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Protocol")]
        public string Protocol
        {
            get
            {
                return this._Protocol;
            }
            set
            {
                this._Protocol = value;
                this.OnPropertyChanged("Protocol");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Protocol;

        /// <summary>
        /// There are no comments for Domain in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Domain")]
        public string Domain
        {
            get
            {
                return this._Domain;
            }
            set
            {
                this._Domain = value;
                this.OnPropertyChanged("Domain");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Domain;

        /// <summary>
        /// There are no comments for Port in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Port")]
        public string Port
        {
            get
            {
                return this._Port;
            }
            set
            {
                this._Port = value;
                this.OnPropertyChanged("Port");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Port;

        /// <summary>
        /// There are no comments for Path in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Path")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Path;

        /// <summary>
        /// There are no comments for PathScanDepth in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("PathScanDepth")]
        public int PathScanDepth
        {
            get
            {
                return this._PathScanDepth;
            }
            set
            {
                this._PathScanDepth = value;
                this.OnPropertyChanged("PathScanDepth");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private int _PathScanDepth;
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

    /// <summary>
    /// There are no comments for PublicationUrl in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("PublicationUrl")]
    public class PublicationUrl : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Urls in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Urls")]
        public System.Collections.ObjectModel.ObservableCollection<string> Urls
        {
            get
            {
                return this._Urls;
            }
            set
            {
                this._Urls = value;
                this.OnPropertyChanged("Urls");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private System.Collections.ObjectModel.ObservableCollection<string> _Urls = new System.Collections.ObjectModel.ObservableCollection<string>();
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

    /// <summary>
    /// There are no comments for Link in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("Link")]
    public class Link : System.ComponentModel.INotifyPropertyChanged
    {
        #region Primitive Properties

        /// <summary>
        /// There are no comments for Url in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Url")]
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
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Url;

        /// <summary>
        /// There are no comments for Anchor in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Anchor")]
        public string Anchor
        {
            get
            {
                return this._Anchor;
            }
            set
            {
                this._Anchor = value;
                this.OnPropertyChanged("Anchor");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Anchor;

        /// <summary>
        /// There are no comments for Parameters in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Parameters")]
        public string Parameters
        {
            get
            {
                return this._Parameters;
            }
            set
            {
                this._Parameters = value;
                this.OnPropertyChanged("Parameters");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Parameters;

        /// <summary>
        /// There are no comments for Attributes in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Attributes")]
        public string Attributes
        {
            get
            {
                return this._Attributes;
            }
            set
            {
                this._Attributes = value;
                this.OnPropertyChanged("Attributes");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Attributes;

        /// <summary>
        /// There are no comments for Text in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("Text")]
        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                this._Text = value;
                this.OnPropertyChanged("Text");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _Text;

        /// <summary>
        /// There are no comments for TextOnFail in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("TextOnFail")]
        public bool TextOnFail
        {
            get
            {
                return this._TextOnFail;
            }
            set
            {
                this._TextOnFail = value;
                this.OnPropertyChanged("TextOnFail");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private bool _TextOnFail;

        /// <summary>
        /// There are no comments for TargetURI in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("TargetURI")]
        public string TargetURI
        {
            get
            {
                return this._TargetURI;
            }
            set
            {
                this._TargetURI = value;
                this.OnPropertyChanged("TargetURI");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _TargetURI;

        /// <summary>
        /// There are no comments for LinkUUID in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [Microsoft.OData.Client.OriginalName("LinkUUID")]
        public string LinkUUID
        {
            get
            {
                return this._LinkUUID;
            }
            set
            {
                this._LinkUUID = value;
                this.OnPropertyChanged("LinkUUID");
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private string _LinkUUID;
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
