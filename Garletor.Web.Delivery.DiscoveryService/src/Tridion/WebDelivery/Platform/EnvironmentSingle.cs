/*
 * Represents an OData query that resolves to a single Environment entity and lets callers navigate
 * from it to each capability entity, each as a further single-entity query. Every navigation
 * property follows one pattern. It refuses to compose when this query is not composable;
 * otherwise, on first access, it creates a typed query whose path is this query's path plus the
 * property's segment. It caches that query in a private field and returns the same object
 * afterwards. Building these child queries only composes request paths, and a request is sent only
 * when a child query is executed. The constructors pass the context, path and composability, or an
 * existing query, straight to the base class.
 */
using Microsoft.OData.Client;

namespace Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform
{
    /// <summary>
    /// There are no comments for EnvironmentSingle in the schema.
    /// </summary>
    [global::Microsoft.OData.Client.OriginalNameAttribute("EnvironmentSingle")]
    public class EnvironmentSingle : global::Microsoft.OData.Client.DataServiceQuerySingle<global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.Environment>
    {
        /// <summary>Initialize a new <see cref="EnvironmentSingle" /> instance.</summary>
        public EnvironmentSingle(global::Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) { }

        /// <summary>Initialize a new <see cref="EnvironmentSingle" /> instance.</summary>
        public EnvironmentSingle(global::Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) { }

        /// <summary>Initialize a new <see cref="EnvironmentSingle" /> instance.</summary>
        public EnvironmentSingle(global::Microsoft.OData.Client.DataServiceQuerySingle<global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.Environment> query)
            : base(query) { }

        /// <summary>
        /// Starts null and holds the child query once built. The cache belongs to this instance, so
        /// two EnvironmentSingle objects over the same path each build their own child.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.PreviewWebServiceCapabilitySingle _PreviewWebServiceCapability;
        /// <summary>There are no comments for Property PreviewWebServiceCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("PreviewWebServiceCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.PreviewWebServiceCapabilitySingle PreviewWebServiceCapability
        {
            get
            {
                // IsComposable is false when this query cannot take further path segments, so
                // navigation throws NotSupportedException before anything is cached.
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // GetPath appends the segment to this query's path. For a query at Environment,
                // the child addresses Environment/PreviewWebServiceCapability, and it shares this
                // query's context.
                if (this._PreviewWebServiceCapability == null)
                    this._PreviewWebServiceCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.PreviewWebServiceCapabilitySingle(this.Context, this.GetPath("PreviewWebServiceCapability"));
                return this._PreviewWebServiceCapability;
            }
        }

        /// <summary>
        /// Cached child query for the content-service capability, null until the property below is
        /// first read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContentServiceCapabilitySingle _ContentServiceCapability;
        /// <summary>There are no comments for Property ContentServiceCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("ContentServiceCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContentServiceCapabilitySingle ContentServiceCapability
        {
            get
            {
                // The composability check runs on every read, not only the first, and a
                // non-composable query never reaches the cache.
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // The segment is a fixed literal equal to the name in OriginalNameAttribute, so
                // renaming the C# property does not change the requested path.
                if (this._ContentServiceCapability == null)
                    this._ContentServiceCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContentServiceCapabilitySingle(this.Context, this.GetPath("ContentServiceCapability"));
                return this._ContentServiceCapability;
            }
        }

        /// <summary>
        /// Cached deployer-capability child, created at most once per instance while this query is
        /// composable.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.DeployerCapabilitySingle _DeployerCapability;
        /// <summary>There are no comments for Property DeployerCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("DeployerCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.DeployerCapabilitySingle DeployerCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // Constructing the child neither validates the segment nor contacts the service;
                // only an executed request shows whether this environment exposes the capability.
                if (this._DeployerCapability == null)
                    this._DeployerCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.DeployerCapabilitySingle(this.Context, this.GetPath("DeployerCapability"));
                return this._DeployerCapability;
            }
        }

        /// <summary>
        /// Cached web-capability child; it stays null while navigation keeps failing the
        /// composability check.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.WebCapabilitySingle _WebCapability;
        /// <summary>There are no comments for Property WebCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("WebCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.WebCapabilitySingle WebCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // Example: a query at Environment produces a child at Environment/WebCapability,
                // and every later read returns that same object.
                if (this._WebCapability == null)
                    this._WebCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.WebCapabilitySingle(this.Context, this.GetPath("WebCapability"));
                return this._WebCapability;
            }
        }

        /// <summary>
        /// Cached audience-manager child, built on first navigation and then reused for this
        /// query's lifetime.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.AudienceManagerCapabilitySingle _AudienceManagerCapability;
        /// <summary>There are no comments for Property AudienceManagerCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("AudienceManagerCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.AudienceManagerCapabilitySingle AudienceManagerCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // The child receives this query's context, so executing it goes through the same
                // DataServiceContext and its settings.
                if (this._AudienceManagerCapability == null)
                    this._AudienceManagerCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.AudienceManagerCapabilitySingle(this.Context, this.GetPath("AudienceManagerCapability"));
                return this._AudienceManagerCapability;
            }
        }

        /// <summary>
        /// Cached child for the audience-manager synchronization capability, separate from the
        /// audience-manager child above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.AudienceManagerSynchronizationCapabilitySingle _AudienceManagerSynchronizationCapability;
        /// <summary>There are no comments for Property AudienceManagerSynchronizationCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("AudienceManagerSynchronizationCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.AudienceManagerSynchronizationCapabilitySingle AudienceManagerSynchronizationCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // Its path segment differs from the audience-manager one, so the two children
                // address different navigation properties even though their names share a prefix.
                if (this._AudienceManagerSynchronizationCapability == null)
                    this._AudienceManagerSynchronizationCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.AudienceManagerSynchronizationCapabilitySingle(this.Context, this.GetPath("AudienceManagerSynchronizationCapability"));
                return this._AudienceManagerSynchronizationCapability;
            }
        }

        /// <summary>
        /// Cached smart-target management child, null until first accessed.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.SmartTargetManagementCapabilitySingle _SmartTargetManagementCapability;
        /// <summary>There are no comments for Property SmartTargetManagementCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("SmartTargetManagementCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.SmartTargetManagementCapabilitySingle SmartTargetManagementCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // A second read skips construction and returns the cached child, so a caller
                // holding the first reference and a later reader use one object.
                if (this._SmartTargetManagementCapability == null)
                    this._SmartTargetManagementCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.SmartTargetManagementCapabilitySingle(this.Context, this.GetPath("SmartTargetManagementCapability"));
                return this._SmartTargetManagementCapability;
            }
        }

        /// <summary>
        /// Cached smart-target query child, kept apart from the management child because each needs
        /// its own path.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.SmartTargetQueryCapabilitySingle _SmartTargetQueryCapability;
        /// <summary>There are no comments for Property SmartTargetQueryCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("SmartTargetQueryCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.SmartTargetQueryCapabilitySingle SmartTargetQueryCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // The child type fixes the entity type that executing this path returns.
                if (this._SmartTargetQueryCapability == null)
                    this._SmartTargetQueryCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.SmartTargetQueryCapabilitySingle(this.Context, this.GetPath("SmartTargetQueryCapability"));
                return this._SmartTargetQueryCapability;
            }
        }

        /// <summary>
        /// Cached context-service child.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContextServiceCapabilitySingle _ContextServiceCapability;
        /// <summary>There are no comments for Property ContextServiceCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("ContextServiceCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContextServiceCapabilitySingle ContextServiceCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // Only the segment and the child type change from the other properties; the check,
                // the lazy creation and the caching are the same.
                if (this._ContextServiceCapability == null)
                    this._ContextServiceCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContextServiceCapabilitySingle(this.Context, this.GetPath("ContextServiceCapability"));
                return this._ContextServiceCapability;
            }
        }

        /// <summary>
        /// Cached contextual image delivery child.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContextualImageDeliveryCapabilitySingle _ContextualImageDeliveryCapability;
        /// <summary>There are no comments for Property ContextualImageDeliveryCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("ContextualImageDeliveryCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContextualImageDeliveryCapabilitySingle ContextualImageDeliveryCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // Example: a query at Environment gives
                // Environment/ContextualImageDeliveryCapability; a non-composable query throws
                // instead.
                if (this._ContextualImageDeliveryCapability == null)
                    this._ContextualImageDeliveryCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.ContextualImageDeliveryCapabilitySingle(this.Context, this.GetPath("ContextualImageDeliveryCapability"));
                return this._ContextualImageDeliveryCapability;
            }
        }

        /// <summary>
        /// Cached UGC community-service child.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.UGCCommunityServiceCapabilitySingle _UGCCommunityServiceCapability;
        /// <summary>There are no comments for Property UGCCommunityServiceCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("UGCCommunityServiceCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.UGCCommunityServiceCapabilitySingle UGCCommunityServiceCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // This navigation addresses the capability under one environment; reading its
                // UGCCommunityServiceTargets in the same response needs an expand on the executed
                // query, as the discovery client adds to its own capability query.
                if (this._UGCCommunityServiceCapability == null)
                    this._UGCCommunityServiceCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.UGCCommunityServiceCapabilitySingle(this.Context, this.GetPath("UGCCommunityServiceCapability"));
                return this._UGCCommunityServiceCapability;
            }
        }

        /// <summary>
        /// Cached UGC moderation-service child, separate from the community-service child.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.UGCModerationServiceCapabilitySingle _UGCModerationServiceCapability;
        /// <summary>There are no comments for Property UGCModerationServiceCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("UGCModerationServiceCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.UGCModerationServiceCapabilitySingle UGCModerationServiceCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // Built lazily like the others; the moderation segment is sent only when the child
                // is executed.
                if (this._UGCModerationServiceCapability == null)
                    this._UGCModerationServiceCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.UGCModerationServiceCapabilitySingle(this.Context, this.GetPath("UGCModerationServiceCapability"));
                return this._UGCModerationServiceCapability;
            }
        }

        /// <summary>
        /// Cached token-service child.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        private global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.TokenServiceCapabilitySingle _TokenServiceCapability;
        /// <summary>There are no comments for Property TokenServiceCapability in the schema.</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.3.0")]
        [global::Microsoft.OData.Client.OriginalNameAttribute("TokenServiceCapability")]
        public global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.TokenServiceCapabilitySingle TokenServiceCapability
        {
            get
            {
                if (!this.IsComposable)
                    throw new global::System.NotSupportedException("The previous function is not composable.");
                // The discovery client reads the token-service capability through a direct
                // capability query rather than through this navigation, so both routes can reach
                // the same data.
                if (this._TokenServiceCapability == null)
                    this._TokenServiceCapability = new global::Garletor.Web.Delivery.DiscoveryService.Tridion.WebDelivery.Platform.TokenServiceCapabilitySingle(this.Context, this.GetPath("TokenServiceCapability"));
                return this._TokenServiceCapability;
            }
        }
    }
}
