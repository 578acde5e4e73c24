using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;
using System;
using System.Collections.Generic;
using System.Web;

namespace Garletor.Web.Delivery.ADF
{
    ///<summary>
    /// This HTTP module makes sure that all "Ambient" data is captured as it flows into the application. 
    /// (Ambient data = Information that's associated with a long\runing thread.
    ///  For example, data within the current user's session, or data within the current page request.)
    /// </summary>
    public class HttpModule : IHttpModule, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Same string as HttpContextItem, but one keys the session and the other the request
        /// items, so they never collide.
        /// </summary>
        private const string SessionKeyClaimstore = "Tridion.ContentDelivery.AmbientData.ClaimStore";

        /// <summary>
        /// The key under which the claim store is kept in the HTTP context items.
        /// </summary>
        public const string HttpContextItem = "Tridion.ContentDelivery.AmbientData.ClaimStore";

        /// <summary>
        /// Static constructor - logs the ambient data context initialization.
        /// </summary>
        static HttpModule()
        {
            Logger.Debug("Ambient Data context initialization.");
        }

        /// <summary>
        /// Initializes the specified application.
        /// </summary>
        /// <param name="application">The application.</param>
        public void Init(HttpApplication application)
        {
            // The start logic runs twice. BeginRequest comes before session state is acquired, so
            // Session is null there. PreRequestHandlerExecute runs again with the session loaded,
            // and only that run dispatches OData.
            application.BeginRequest += application_BeginRequest;
            application.PreRequestHandlerExecute += OnRequestStart;
            application.PostRequestHandlerExecute += OnRequestEnd;
        }

        /// <summary>
        /// Disposes the module.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Handles the BeginRequest event of the application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void application_BeginRequest(object sender, EventArgs e)
        {
            // Session is still null at this stage, so this claim store is not seeded from the
            // session. It is replaced when OnRequestStart runs.
            PerformRequestStart(sender as HttpApplication, false);
        }

        /// <summary>
        /// Handles the start of an HTTP request for the ambient data.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void OnRequestStart(object sender, EventArgs e)
        {            
            PerformRequestStart(sender as HttpApplication, true);
        }

        /// <summary>
        /// Ambient data performs the request start.
        /// </summary>
        /// <param name="application">The application.</param>
        /// <param name="dispatchOdataRequest">if set to <c>true</c> [dispatch odata request].</param>
        private void PerformRequestStart(HttpApplication application, bool dispatchOdataRequest)
        {
            // proceed
            if (application != null)
            {
                HttpContext current = HttpContext.Current;

                // Initialize request-local variables.
                System.Collections.IDictionary contextItems = current.Items;
                // The three template claim sets come back through out parameters and are handed
                // unchanged to the runtime below.
                IClaimStore claimStore = CreateRequestPrivateClaimStore(current.Session, out ISet<Uri> templateReadOnlyClaims, out ISet<Uri> templateImmutableClaims, out ISet<Uri> templateSessionScopeClaims);

                // Stored before the runtime is invoked so that GetRequestClaimStore returns this
                // store while the runtime runs.
                contextItems[HttpContextItem] = claimStore;

                // Invoke the runtime.
                AmbientRuntime.Instance.OnRequestStart(application, current, claimStore, templateReadOnlyClaims, templateImmutableClaims, templateSessionScopeClaims, dispatchOdataRequest);
            }
        }
        /// <summary>
        /// Handles the end of an HTTP request.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void OnRequestEnd(object sender, EventArgs e)
        {
            // Any exception at request end is logged and swallowed, so the response is never
            // failed by this cleanup.
            try
            {
                var application = sender as HttpApplication;
                
                if (application != null)
                {

                    HttpContext c = HttpContext.Current;
                    System.Web.SessionState.HttpSessionState session = c.Session;
                    System.Collections.IDictionary items = c.Items;

                    // Cleanup request-local variables.
                    IClaimStore claimStore = AmbientDataContext.CurrentClaimStore;

                    // Invoke the runtime.
                    AmbientRuntime.Instance.OnRequestEnd(application, claimStore);

                    // Perform cleanup.
                    if (claimStore != null)
                    {
                        // Request-scoped claims are dropped before saving, so only the
                        // longer-lived claims go into the session.
                        claimStore.RemoveRequestScopedClaims();
                    }

                    // Save the claim store.
                    if (session != null)
                    {
                        // The session write is done under a lock on the session object.
                        lock (session)
                        {
                            // A null claim store is written as well, which clears the value kept
                            // for this session.
                            session[SessionKeyClaimstore] = claimStore;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Error("Exception thrown:", ex);
            }
        }

        /// <summary>
        /// Set the current claim store for this thread's HTTP context.
        /// </summary>
        /// <param name="value">The new current claim store.</param>
        internal static void SetRequestClaimStore(IClaimStore value)
        {
            // Requires a live request; HttpContext.Current is null outside one.
            HttpContext.Current.Items[HttpContextItem] = value;
        }

        /// <summary>
        /// Get the claim store for this thread's HTTP context.
        /// </summary>
        /// <returns>The current claim store.</returns>
        internal static IClaimStore GetRequestClaimStore()
        {
            // Returns null when nothing is stored or the item is not an IClaimStore.
            return HttpContext.Current.Items[HttpContextItem] as IClaimStore;
        }

        #region Private and internal methods.

        /// <summary>
        /// Creates the request claim store.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="templateReadOnlyClaims">The template read only claims.</param>
        /// <param name="templateImmutableClaims">The template immutable claims.</param>
        /// <param name="templateSessionScopeClaims">The template session scope claims.</param>
        /// <returns></returns>
        public IClaimStore CreateRequestPrivateClaimStore(System.Web.SessionState.HttpSessionState session, out ISet<Uri> templateReadOnlyClaims, out ISet<Uri> templateImmutableClaims, out ISet<Uri> templateSessionScopeClaims)
        {
            IClaimStore existingClaimStore = null;
            // Without a session, or with nothing saved in it, the runtime receives null as the
            // existing store.
            if (session != null)
            {
                existingClaimStore = session[SessionKeyClaimstore] as IClaimStore;
            }

            return AmbientRuntime.Instance.CreateClaimStoreFromTemplate(existingClaimStore, out templateReadOnlyClaims, out templateImmutableClaims, out templateSessionScopeClaims);
        }

        #endregion
    }
}
