/*
 * Template item that copies the shared item fields and adds output format and priority from an
 * ITemplateItemMeta.
 */
using Garletor.Web.Delivery.Model.Meta;
using System;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class TemplateMetaImpl : ItemImpl, ITemplateMeta
    {

        internal TemplateMetaImpl() 
        {
        }

        /// <summary>
        /// templateMeta must be non-null; the base constructor reads it before these lines run.
        /// </summary>
        public TemplateMetaImpl(ITemplateItemMeta templateMeta) : base(templateMeta) 
        {
            OutputFormat = templateMeta.OutputFormat;
            Priority = templateMeta.Priority;
        }

        public int Priority { get; set; }
        public string OutputFormat { get; set; }
    }
}
