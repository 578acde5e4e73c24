namespace Garletor.Web.Context.OData.Client
{
    using System;
    using Microsoft.OData.Client;
    using Microsoft.OData.Edm;
    using System.Xml;
    
    /// <summary>
    /// There are no comments for ODataContextualDelivery in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextualDelivery")]
    public class ODataContextualDelivery : Microsoft.OData.Client.DataServiceContext
    {
        /// <summary>
        /// Initialize a new ODataContextualDelivery object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public ODataContextualDelivery(System.Uri serviceRoot) : 
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            this.Format.LoadServiceModel = GeneratedEdmModel.GetInstance;
            this.Format.UseJson();
        }
        /// <summary>
        /// Since the namespace configured for this service reference
        /// in Visual Studio is different from the one indicated in the
        /// server schema, use type-mappers to map between the two.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected System.Type ResolveTypeFromName(string typeName)
        {
            System.Type resolvedType = this.DefaultResolveType(typeName, "ODataContextualDelivery", "Garletor.Web.Context.OData.Client");
            if ((resolvedType != null))
            {
                return resolvedType;
            }
            return null;
        }
        /// <summary>
        /// Since the namespace configured for this service reference
        /// in Visual Studio is different from the one indicated in the
        /// server schema, use type-mappers to map between the two.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected string ResolveNameFromType(System.Type clientType)
        {
            Microsoft.OData.Client.OriginalNameAttribute originalNameAttribute = ((Microsoft.OData.Client.OriginalNameAttribute)(System.Linq.Enumerable.SingleOrDefault(Microsoft.OData.Client.Utility.GetCustomAttributes(clientType, typeof(Microsoft.OData.Client.OriginalNameAttribute), true))));
            if (clientType.Namespace.Equals("Garletor.Web.Context.OData.Client", System.StringComparison.Ordinal))
            {

                if ((originalNameAttribute != null))
                {
                    return string.Concat("ODataContextualDelivery.", originalNameAttribute.OriginalName);
                }
                return string.Concat("ODataContextualDelivery.", clientType.Name);
            }
            return null;
        }
        /// <summary>
        /// There are no comments for ContextVocabularies in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ContextVocabularies")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public Microsoft.OData.Client.DataServiceQuery<ODataContextVocabulary> ContextVocabularies
        {
            get
            {
                if ((this._ContextVocabularies == null))
                {
                    this._ContextVocabularies = base.CreateQuery<ODataContextVocabulary>("ContextVocabularies");
                }
                return this._ContextVocabularies;
            }
        }
        /// <summary>
        /// There are no comments for ContextVocabularies in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ODataContextVocabulary> _ContextVocabularies;
        /// <summary>
        /// There are no comments for ContextMaps in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("ContextMaps")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public Microsoft.OData.Client.DataServiceQuery<ODataContextMap> ContextMaps
        {
            get
            {
                if ((this._ContextMaps == null))
                {
                    this._ContextMaps = base.CreateQuery<ODataContextMap>("ContextMaps");
                }
                return this._ContextMaps;
            }
        }
        /// <summary>
        /// There are no comments for ContextMaps in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<ODataContextMap> _ContextMaps;
        /// <summary>
        /// There are no comments for ContextVocabularies in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public void AddToContextVocabularies(ODataContextVocabulary oDataContextVocabulary)
        {
            base.AddObject("ContextVocabularies", oDataContextVocabulary);
        }
        /// <summary>
        /// There are no comments for ContextMaps in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public void AddToContextMaps(ODataContextMap oDataContextMap)
        {
            base.AddObject("ContextMaps", oDataContextMap);
        }
        /// <summary>
        /// Represent the OData edm model in text form, this is returned when $metadata is requested.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private abstract class GeneratedEdmModel
        {
            /// <summary>
            /// Static field to cache the generated Edm model
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            private static Microsoft.OData.Edm.IEdmModel ParsedModel = LoadModelFromString();
            /// <summary>
            /// The model embedded as a string
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            private const string Edmx = "<edmx:Edmx xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\" Version=\"4.0\">\r\n" +
                "  <edmx:DataServices>\r\n" +
                "    <Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"ODataContextualDelivery\">\r\n" +
                "      <EntityType Name=\"ODataContextVocabulary\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"id\"></PropertyRef>\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"id\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"propertyDefinitions\" Type=\"Collection(ODataContextualDelivery.ODataContextPropertyDefinition)\" Nullable=\"true\"></Property>\r\n" +
                "      </EntityType>\r\n" +
                "      <EntityType Name=\"ODataContextMap\">\r\n" +
                "        <Key>\r\n" +
                "          <PropertyRef Name=\"evidenceListsKey\"></PropertyRef>\r\n" +
                "        </Key>\r\n" +
                "        <Property Name=\"evidenceListsKey\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"aspects\" Type=\"Collection(ODataContextualDelivery.ODataAspect)\" Nullable=\"true\"></Property>\r\n" +
                "      </EntityType>\r\n" +
                "      <ComplexType Name=\"ODataContextPropertyDefinition\">\r\n" +
                "        <Property Name=\"propertyName\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"aspectName\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"expression\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"propertyType\" Type=\"ODataContextualDelivery.ODataContextPropertyType\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"identifier\" Type=\"Edm.Boolean\" Nullable=\"false\"></Property>\r\n" +
                "        <Property Name=\"expressionTrust\" Type=\"Edm.Int32\" Nullable=\"false\"></Property>\r\n" +
                "        <Property Name=\"defaultValue\" Type=\"ODataContextualDelivery.ODataContextPropertyValue\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"requires\" Type=\"Collection(Edm.String)\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"implies\" Type=\"Collection(Edm.String)\" Nullable=\"true\"></Property>\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ODataContextAspectDefinition\">\r\n" +
                "        <Property Name=\"aspectName\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"propertyDefinitions\" Type=\"Collection(ODataContextualDelivery.ODataContextPropertyDefinition)\" Nullable=\"true\"></Property>\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ODataContextPropertyValue\">\r\n" +
                "        <Property Name=\"booleanValue\" Type=\"Edm.Boolean\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"integerValue\" Type=\"Edm.Int32\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"floatValue\" Type=\"Edm.Double\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"setValue\" Type=\"Collection(Edm.String)\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"stringValue\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"versionValue\" Type=\"ODataContextualDelivery.ODataVersion\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"pathValue\" Type=\"ODataContextualDelivery.ODataContextSegmentPath\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"type\" Type=\"ODataContextualDelivery.ODataContextPropertyType\" Nullable=\"true\"></Property>\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ODataVersion\">\r\n" +
                "        <Property Name=\"name\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"majorVersionPart\" Type=\"ODataContextualDelivery.ODataVersionPart\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"minorVersionPart\" Type=\"ODataContextualDelivery.ODataVersionPart\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"incrementalVersionPart\" Type=\"ODataContextualDelivery.ODataVersionPart\" Nullable=\"true\"></Property>\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ODataVersionPart\">\r\n" +
                "        <Property Name=\"number\" Type=\"Edm.Int32\" Nullable=\"false\"></Property>\r\n" +
                "        <Property Name=\"modifier\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"modifierNumber\" Type=\"Edm.Int32\" Nullable=\"false\"></Property>\r\n" +
                "        <Property Name=\"modifierPriority\" Type=\"Edm.Int32\" Nullable=\"false\"></Property>\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ODataContextSegmentPath\">\r\n" +
                "        <Property Name=\"segments\" Type=\"Collection(Edm.String)\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"key\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ODataAspect\">\r\n" +
                "        <Property Name=\"contextProperties\" Type=\"Collection(ODataContextualDelivery.ODataContextProperty)\" Nullable=\"true\"></Property>\r\n" +
                "      </ComplexType>\r\n" +
                "      <ComplexType Name=\"ODataContextProperty\">\r\n" +
                "        <Property Name=\"propertyValue\" Type=\"ODataContextualDelivery.ODataContextPropertyValue\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"aspectName\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "        <Property Name=\"propertyName\" Type=\"Edm.String\" Nullable=\"true\"></Property>\r\n" +
                "      </ComplexType>\r\n" +
                "      <EnumType Name=\"ODataContextPropertyType\">\r\n" +
                "        <Member Name=\"PATH\"></Member>\r\n" +
                "        <Member Name=\"BOOLEAN\"></Member>\r\n" +
                "        <Member Name=\"INTEGER\"></Member>\r\n" +
                "        <Member Name=\"FLOAT\"></Member>\r\n" +
                "        <Member Name=\"SET\"></Member>\r\n" +
                "        <Member Name=\"STRING\"></Member>\r\n" +
                "        <Member Name=\"VERSION\"></Member>\r\n" +
                "      </EnumType>\r\n" +
                "      <EntityContainer Name=\"ODataContextualDelivery\">\r\n" +
                "        <EntitySet Name=\"ContextVocabularies\" EntityType=\"ODataContextualDelivery.ODataContextVocabulary\"></EntitySet>\r\n" +
                "        <EntitySet Name=\"ContextMaps\" EntityType=\"ODataContextualDelivery.ODataContextMap\"></EntitySet>\r\n" +
                "      </EntityContainer>\r\n" +
                "    </Schema>\r\n" +
                "  </edmx:DataServices>\r\n" +
                "</edmx:Edmx>";
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            public static Microsoft.OData.Edm.IEdmModel GetInstance()
            {
                return ParsedModel;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            private static Microsoft.OData.Edm.IEdmModel LoadModelFromString()
            {
                
                XmlReader reader = CreateXmlReader(Edmx);
                try
                {
                    return Microsoft.OData.Edm.Csdl.EdmxReader.Parse(reader);
                }
                finally
                {
                    ((System.IDisposable)(reader)).Dispose();
                }
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
            private static System.Xml.XmlReader CreateXmlReader(string edmxToParse)
            {
                return System.Xml.XmlReader.Create(new System.IO.StringReader(edmxToParse));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataContextVocabulary in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextVocabularySingle")]
    public class ODataContextVocabularySingle : Microsoft.OData.Client.DataServiceQuerySingle<ODataContextVocabulary>
    {
        /// <summary>
        /// Initialize a new ODataContextVocabularySingle object.
        /// </summary>
        public ODataContextVocabularySingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new ODataContextVocabularySingle object.
        /// </summary>
        public ODataContextVocabularySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new ODataContextVocabularySingle object.
        /// </summary>
        public ODataContextVocabularySingle(Microsoft.OData.Client.DataServiceQuerySingle<ODataContextVocabulary> query) : 
                base(query)
        {
        }
    }
    /// <summary>
    /// There are no comments for ODataContextVocabulary in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [Microsoft.OData.Client.EntitySetAttribute("ContextVocabularies")]
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextVocabulary")]
    public class ODataContextVocabulary : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new ODataContextVocabulary object.
        /// </summary>
        public ODataContextVocabulary()
        {
        }
        /// <summary>
        /// There are no comments for Property Id in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("id")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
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
        /// <summary>
        /// There are no comments for ODataContextVocabulary.Id in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Id;
        /// <summary>
        /// There are no comments for Property PropertyDefinitions in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("propertyDefinitions")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Collections.ObjectModel.ObservableCollection<ODataContextPropertyDefinition> PropertyDefinitions
        {
            get
            {
                return this._PropertyDefinitions;
            }
            set
            {
                this._PropertyDefinitions = value;
                this.OnPropertyChanged("propertyDefinitions");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextVocabulary.PropertyDefinitions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<ODataContextPropertyDefinition> _PropertyDefinitions = new System.Collections.ObjectModel.ObservableCollection<ODataContextPropertyDefinition>();
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataContextMap in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextMapSingle")]
    public class ODataContextMapSingle : Microsoft.OData.Client.DataServiceQuerySingle<ODataContextMap>
    {
        /// <summary>
        /// Initialize a new ODataContextMapSingle object.
        /// </summary>
        public ODataContextMapSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new ODataContextMapSingle object.
        /// </summary>
        public ODataContextMapSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new ODataContextMapSingle object.
        /// </summary>
        public ODataContextMapSingle(Microsoft.OData.Client.DataServiceQuerySingle<ODataContextMap> query) : 
                base(query)
        {
        }
    }
    /// <summary>
    /// There are no comments for ODataContextMap in the schema.
    /// </summary>
    /// <KeyProperties>
    /// EvidenceListsKey
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("evidenceListsKey")]
    [Microsoft.OData.Client.EntitySetAttribute("ContextMaps")]
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextMap")]
    public class ODataContextMap : Microsoft.OData.Client.BaseEntityType, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new ODataContextMap object.
        /// </summary>
        public ODataContextMap()
        {
        }
        /// <summary>
        /// There are no comments for Property EvidenceListsKey in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("evidenceListsKey")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string EvidenceListsKey
        {
            get
            {
                return this._EvidenceListsKey;
            }
            set
            {
                this._EvidenceListsKey = value;
                this.OnPropertyChanged("evidenceListsKey");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextMap.EvidenceListsKey in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _EvidenceListsKey;
        /// <summary>
        /// There are no comments for Property Aspects in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("aspects")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Collections.ObjectModel.ObservableCollection<ODataAspect> Aspects
        {
            get
            {
                return this._Aspects;
            }
            set
            {
                this._Aspects = value;
                this.OnPropertyChanged("aspects");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextMap.Aspects in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<ODataAspect> _Aspects = new System.Collections.ObjectModel.ObservableCollection<ODataAspect>();
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataContextPropertyDefinition in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextPropertyDefinition")]
    public class ODataContextPropertyDefinition : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new ODataContextPropertyDefinition object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static ODataContextPropertyDefinition CreateODataContextPropertyDefinition(bool identifier, int expressionTrust)
        {
            ODataContextPropertyDefinition odataContextPropertyDefinition = new ODataContextPropertyDefinition();
            odataContextPropertyDefinition.Identifier = identifier;
            odataContextPropertyDefinition.ExpressionTrust = expressionTrust;
            return odataContextPropertyDefinition;
        }
        /// <summary>
        /// There are no comments for Property PropertyName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("propertyName")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string PropertyName
        {
            get
            {
                return this._PropertyName;
            }
            set
            {
                this._PropertyName = value;
                this.OnPropertyChanged("propertyName");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.PropertyName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _PropertyName;
        /// <summary>
        /// There are no comments for Property AspectName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("aspectName")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string AspectName
        {
            get
            {
                return this._AspectName;
            }
            set
            {
                this._AspectName = value;
                this.OnPropertyChanged("aspectName");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.AspectName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AspectName;
        /// <summary>
        /// There are no comments for Property Expression in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("expression")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string Expression
        {
            get
            {
                return this._Expression;
            }
            set
            {
                this._Expression = value;
                this.OnPropertyChanged("expression");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.Expression in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Expression;
        /// <summary>
        /// There are no comments for Property PropertyType in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("propertyType")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Nullable<ODataContextPropertyType> PropertyType
        {
            get
            {
                return this._PropertyType;
            }
            set
            {
                this._PropertyType = value;
                this.OnPropertyChanged("propertyType");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.PropertyType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<ODataContextPropertyType> _PropertyType;
        /// <summary>
        /// There are no comments for Property Identifier in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("identifier")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public bool Identifier
        {
            get
            {
                return this._Identifier;
            }
            set
            {
                this._Identifier = value;
                this.OnPropertyChanged("identifier");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.Identifier in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _Identifier;
        /// <summary>
        /// There are no comments for Property ExpressionTrust in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("expressionTrust")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public int ExpressionTrust
        {
            get
            {
                return this._ExpressionTrust;
            }
            set
            {
                this._ExpressionTrust = value;
                this.OnPropertyChanged("expressionTrust");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.ExpressionTrust in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _ExpressionTrust;
        /// <summary>
        /// There are no comments for Property DefaultValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("defaultValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public ODataContextPropertyValue DefaultValue
        {
            get
            {
                return this._DefaultValue;
            }
            set
            {
                this._DefaultValue = value;
                this.OnPropertyChanged("defaultValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.DefaultValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ODataContextPropertyValue _DefaultValue;
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.Requires in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<string> _Requires = new System.Collections.ObjectModel.ObservableCollection<string>();
        /// <summary>
        /// There are no comments for Property Requires in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("requires")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Collections.ObjectModel.ObservableCollection<string> Requires
        {
            get
            {
                return this._Requires;
            }
            set
            {
                this._Requires = value;
                this.OnPropertyChanged("requires");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyDefinition.Implies in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<string> _Implies = new System.Collections.ObjectModel.ObservableCollection<string>();
        /// <summary>
        /// There are no comments for Property Implies in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("implies")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Collections.ObjectModel.ObservableCollection<string> Implies
        {
            get
            {
                return this._Implies;
            }
            set
            {
                this._Implies = value;
                this.OnPropertyChanged("implies");
            }
        }
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataContextAspectDefinition in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextAspectDefinition")]
    public class ODataContextAspectDefinition : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property AspectName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("aspectName")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string AspectName
        {
            get
            {
                return this._AspectName;
            }
            set
            {
                this._AspectName = value;
                this.OnPropertyChanged("aspectName");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextAspectDefinition.AspectName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AspectName;
        /// <summary>
        /// There are no comments for ODataContextAspectDefinition.PropertyDefinitions in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<ODataContextPropertyDefinition> _PropertyDefinitions = new System.Collections.ObjectModel.ObservableCollection<ODataContextPropertyDefinition>();
        /// <summary>
        /// There are no comments for Property PropertyDefinitions in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("propertyDefinitions")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Collections.ObjectModel.ObservableCollection<ODataContextPropertyDefinition> PropertyDefinitions
        {
            get
            {
                return this._PropertyDefinitions;
            }
            set
            {
                this._PropertyDefinitions = value;
                this.OnPropertyChanged("propertyDefinitions");
            }
        }
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataContextPropertyValue in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextPropertyValue")]
    public class ODataContextPropertyValue : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property BooleanValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("booleanValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Nullable<bool> BooleanValue
        {
            get
            {
                return this._BooleanValue;
            }
            set
            {
                this._BooleanValue = value;
                this.OnPropertyChanged("booleanValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyValue.BooleanValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<bool> _BooleanValue;
        /// <summary>
        /// There are no comments for Property IntegerValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("integerValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Nullable<int> IntegerValue
        {
            get
            {
                return this._IntegerValue;
            }
            set
            {
                this._IntegerValue = value;
                this.OnPropertyChanged("integerValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyValue.IntegerValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<int> _IntegerValue;
        /// <summary>
        /// There are no comments for Property FloatValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("floatValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Nullable<double> FloatValue
        {
            get
            {
                return this._FloatValue;
            }
            set
            {
                this._FloatValue = value;
                this.OnPropertyChanged("floatValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyValue.FloatValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<double> _FloatValue;
        /// <summary>
        /// There are no comments for Property SetValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("setValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Collections.ObjectModel.ObservableCollection<string> SetValue
        {
            get
            {
                return this._SetValue;
            }
            set
            {
                this._SetValue = value;
                this.OnPropertyChanged("setValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyValue.SetValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<string> _SetValue = new System.Collections.ObjectModel.ObservableCollection<string>();
        /// <summary>
        /// There are no comments for Property StringValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("stringValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string StringValue
        {
            get
            {
                return this._StringValue;
            }
            set
            {
                this._StringValue = value;
                this.OnPropertyChanged("stringValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyValue.StringValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _StringValue;
        /// <summary>
        /// There are no comments for Property VersionValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("versionValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public ODataVersion VersionValue
        {
            get
            {
                return this._VersionValue;
            }
            set
            {
                this._VersionValue = value;
                this.OnPropertyChanged("versionValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyValue.VersionValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ODataVersion _VersionValue;
        /// <summary>
        /// There are no comments for Property PathValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("pathValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public ODataContextSegmentPath PathValue
        {
            get
            {
                return this._PathValue;
            }
            set
            {
                this._PathValue = value;
                this.OnPropertyChanged("pathValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyValue.PathValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ODataContextSegmentPath _PathValue;
        /// <summary>
        /// There are no comments for Property Type in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("type")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Nullable<ODataContextPropertyType> Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
                this.OnPropertyChanged("type");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextPropertyValue.Type in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Nullable<ODataContextPropertyType> _Type;
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataVersion in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataVersion")]
    public class ODataVersion : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property Name in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("name")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
                this.OnPropertyChanged("name");
            }
        }
        /// <summary>
        /// There are no comments for ODataVersion.Name in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Name;
        /// <summary>
        /// There are no comments for Property MajorVersionPart in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("majorVersionPart")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public ODataVersionPart MajorVersionPart
        {
            get
            {
                return this._MajorVersionPart;
            }
            set
            {
                this._MajorVersionPart = value;
                this.OnPropertyChanged("majorVersionPart");
            }
        }
        /// <summary>
        /// There are no comments for ODataVersion.MajorVersionPart in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ODataVersionPart _MajorVersionPart;
        /// <summary>
        /// There are no comments for Property MinorVersionPart in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("minorVersionPart")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public ODataVersionPart MinorVersionPart
        {
            get
            {
                return this._MinorVersionPart;
            }
            set
            {
                this._MinorVersionPart = value;
                this.OnPropertyChanged("minorVersionPart");
            }
        }
        /// <summary>
        /// There are no comments for ODataVersion.MinorVersionPart in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ODataVersionPart _MinorVersionPart;
        /// <summary>
        /// There are no comments for Property IncrementalVersionPart in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("incrementalVersionPart")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public ODataVersionPart IncrementalVersionPart
        {
            get
            {
                return this._IncrementalVersionPart;
            }
            set
            {
                this._IncrementalVersionPart = value;
                this.OnPropertyChanged("incrementalVersionPart");
            }
        }
        /// <summary>
        /// There are no comments for ODataVersion.IncrementalVersionPart in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ODataVersionPart _IncrementalVersionPart;
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataVersionPart in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataVersionPart")]
    public class ODataVersionPart : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Create a new ODataVersionPart object.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static ODataVersionPart CreateODataVersionPart(int number, int modifierNumber, int modifierPriority)
        {
            ODataVersionPart odataVersionPart = new ODataVersionPart();
            odataVersionPart.Number = number;
            odataVersionPart.ModifierNumber = modifierNumber;
            odataVersionPart.ModifierPriority = modifierPriority;
            return odataVersionPart;
        }
        /// <summary>
        /// There are no comments for Property Number in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("number")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public int Number
        {
            get
            {
                return this._Number;
            }
            set
            {
                this._Number = value;
                this.OnPropertyChanged("number");
            }
        }
        /// <summary>
        /// There are no comments for ODataVersionPart.Number in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _Number;
        /// <summary>
        /// There are no comments for Property Modifier in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("modifier")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string Modifier
        {
            get
            {
                return this._Modifier;
            }
            set
            {
                this._Modifier = value;
                this.OnPropertyChanged("modifier");
            }
        }
        /// <summary>
        /// There are no comments for ODataVersionPart.Modifier in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Modifier;
        /// <summary>
        /// There are no comments for Property ModifierNumber in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("modifierNumber")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public int ModifierNumber
        {
            get
            {
                return this._ModifierNumber;
            }
            set
            {
                this._ModifierNumber = value;
                this.OnPropertyChanged("modifierNumber");
            }
        }
        /// <summary>
        /// There are no comments for ODataVersionPart.ModifierNumber in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _ModifierNumber;
        /// <summary>
        /// There are no comments for Property ModifierPriority in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("modifierPriority")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public int ModifierPriority
        {
            get
            {
                return this._ModifierPriority;
            }
            set
            {
                this._ModifierPriority = value;
                this.OnPropertyChanged("modifierPriority");
            }
        }
        /// <summary>
        /// There are no comments for ODataVersionPart.ModifierPriority in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _ModifierPriority;
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataContextSegmentPath in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextSegmentPath")]
    public class ODataContextSegmentPath : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property Segments in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("segments")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Collections.ObjectModel.ObservableCollection<string> Segments
        {
            get
            {
                return this._Segments;
            }
            set
            {
                this._Segments = value;
                this.OnPropertyChanged("segments");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextSegmentPath.Segments in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<string> _Segments = new System.Collections.ObjectModel.ObservableCollection<string>();
        /// <summary>
        /// There are no comments for Property Key in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("key")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
                this.OnPropertyChanged("key");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextSegmentPath.Key in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Key;
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataAspect in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataAspect")]
    public class ODataAspect : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property ContextProperties in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("contextProperties")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public System.Collections.ObjectModel.ObservableCollection<ODataContextProperty> ContextProperties
        {
            get
            {
                return this._ContextProperties;
            }
            set
            {
                this._ContextProperties = value;
                this.OnPropertyChanged("contextProperties");
            }
        }
        /// <summary>
        /// There are no comments for ODataAspect.ContextProperties in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private System.Collections.ObjectModel.ObservableCollection<ODataContextProperty> _ContextProperties = new System.Collections.ObjectModel.ObservableCollection<ODataContextProperty>();
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// There are no comments for ODataContextProperty in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("ODataContextProperty")]
    public class ODataContextProperty : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// There are no comments for Property PropertyValue in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("propertyValue")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public ODataContextPropertyValue PropertyValue
        {
            get
            {
                return this._PropertyValue;
            }
            set
            {
                this._PropertyValue = value;
                this.OnPropertyChanged("propertyValue");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextProperty.PropertyValue in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private ODataContextPropertyValue _PropertyValue;
        /// <summary>
        /// There are no comments for Property AspectName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("aspectName")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string AspectName
        {
            get
            {
                return this._AspectName;
            }
            set
            {
                this._AspectName = value;
                this.OnPropertyChanged("aspectName");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextProperty.AspectName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AspectName;
        /// <summary>
        /// There are no comments for Property PropertyName in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("propertyName")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public string PropertyName
        {
            get
            {
                return this._PropertyName;
            }
            set
            {
                this._PropertyName = value;
                this.OnPropertyChanged("propertyName");
            }
        }
        /// <summary>
        /// There are no comments for ODataContextProperty.PropertyName in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _PropertyName;
        /// <summary>
        /// There are no comments for PropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// There are no comments for OnPropertyChanged in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        protected virtual void OnPropertyChanged(string property)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
    }
}
namespace Garletor.Web.Context.OData.Client
{
    /// <summary>
    /// Class containing all extension methods
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// Get an entity of type global::Garletor.Web.Context.OData.Client.ODataContextVocabulary as global::Garletor.Web.Context.OData.Client.ODataContextVocabularySingle specified by key from an entity set
        /// </summary>
        /// <param name="source">source entity set</param>
        /// <param name="keys">dictionary with the names and values of keys</param>
        public static global::Garletor.Web.Context.OData.Client.ODataContextVocabularySingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Garletor.Web.Context.OData.Client.ODataContextVocabulary> source, global::System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new global::Garletor.Web.Context.OData.Client.ODataContextVocabularySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type global::Garletor.Web.Context.OData.Client.ODataContextVocabulary as global::Garletor.Web.Context.OData.Client.ODataContextVocabularySingle specified by key from an entity set
        /// </summary>
        /// <param name="source">source entity set</param>
        /// <param name="id">The value of id</param>
        public static global::Garletor.Web.Context.OData.Client.ODataContextVocabularySingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Garletor.Web.Context.OData.Client.ODataContextVocabulary> source,
            string id)
        {
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>
            {
                { "id", id }
            };
            return new global::Garletor.Web.Context.OData.Client.ODataContextVocabularySingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type global::Garletor.Web.Context.OData.Client.ODataContextMap as global::Garletor.Web.Context.OData.Client.ODataContextMapSingle specified by key from an entity set
        /// </summary>
        /// <param name="source">source entity set</param>
        /// <param name="keys">dictionary with the names and values of keys</param>
        public static global::Garletor.Web.Context.OData.Client.ODataContextMapSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Garletor.Web.Context.OData.Client.ODataContextMap> source, global::System.Collections.Generic.Dictionary<string, object> keys)
        {
            return new global::Garletor.Web.Context.OData.Client.ODataContextMapSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Get an entity of type global::Garletor.Web.Context.OData.Client.ODataContextMap as global::Garletor.Web.Context.OData.Client.ODataContextMapSingle specified by key from an entity set
        /// </summary>
        /// <param name="source">source entity set</param>
        /// <param name="evidenceListsKey">The value of evidenceListsKey</param>
        public static global::Garletor.Web.Context.OData.Client.ODataContextMapSingle ByKey(this global::Microsoft.OData.Client.DataServiceQuery<global::Garletor.Web.Context.OData.Client.ODataContextMap> source,
            string evidenceListsKey)
        {
            global::System.Collections.Generic.Dictionary<string, object> keys = new global::System.Collections.Generic.Dictionary<string, object>
            {
                { "evidenceListsKey", evidenceListsKey }
            };
            return new global::Garletor.Web.Context.OData.Client.ODataContextMapSingle(source.Context, source.GetKeyPath(global::Microsoft.OData.Client.Serializer.GetKeyString(source.Context, keys)));
        }
    }
}
