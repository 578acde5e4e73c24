/*
 * Template item meta with template defaults and a list of component presentation metas.
 */
using Garletor.Web.Delivery.Model.Meta;
using System;
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Model.Impl
{
    [Serializable]
    internal class TemplateItemMetaImpl : ItemMetaImpl, ITemplateItemMeta
    {
        public TemplateItemMetaImpl() 
        {
            ItemSelector = "template";
            ItemType = ItemTypes.COMPONENT_TEMPLATE;
            Title = "template";
            Trustee = "unknown";
            // Starts as an empty list, so callers can add to it without a null check unless the
            // list is replaced through its public setter.
            ComponentPresentationMeta = new List<IComponentPresentationMeta>();
        }
        public List<IComponentPresentationMeta> ComponentPresentationMeta { get; set; }
        public int Priority { get; protected set; }

        public string OutputFormat { get; protected set; }
    }
}
