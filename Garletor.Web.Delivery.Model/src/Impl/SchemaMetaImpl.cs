/*
 * Schema metadata holder whose setters are private, so only code inside this class can assign
 * them.
 */
using System;
using Garletor.Web.Delivery.Model.Meta;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class SchemaMetaImpl : ISchemaMeta
    {
        internal SchemaMetaImpl() 
        {

        }

        public int SchemaId {get;private set;}

        public int PublicationId {get;private set;}

        public string Title { get; private set; }
    }
}
