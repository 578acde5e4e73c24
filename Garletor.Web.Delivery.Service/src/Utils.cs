namespace Garletor.Web.Delivery.Service
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Security.Authentication;
    using System.Threading;
    using Garletor.Web.Delivery.Core;
    using Garletor.Web.Delivery.ServicesCore.ClaimStore;

    /// <summary>
    /// Provides general purpose static helper methods.
    /// </summary>
    internal static class Utils
    {
        private static readonly string PREVIEW_SESSION_TOKEN_HTTPHEADER = "X-Preview-Session-Token";

        private static readonly string PREVIEW_SESSION_TOKEN_COOKIENAME = "preview-session-token";

        /// <summary>
        /// Number of retries for important operations.
        /// </summary>
        internal static readonly int RETRY_COUNT = 4;

        /// <summary>
        /// Variable to use for thread locking when using Retry method.
        /// </summary>
        internal static object _retryLock = new object();

        /// <summary>
        /// Generic method to perform an action with a retry approach.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="block">fucntion to be executed.</param>
        /// <param name="retryCount">number of retries.</param>
        /// <returns>Whatever the funciton should return.</returns>
        /// <exception cref="Exception">If any exception is thrown, it will be replayed to the caller.</exception>
        internal static T PerformRetry<T>(Func<T> block, int retryCount)
        {
            // With zero the block runs exactly once and nothing is caught.
            if (retryCount == 0)
                return block();
            
            // Each pass uses one attempt, so retryCount n allows n attempts in all; 4 gives one
            // first try and three retries. On the last attempt retryCount has reached 0, so a
            // caught exception is rethrown rather than retried.
            while (--retryCount >= 0)
            {
                try
                {
                    return block();
                }
                catch (AuthenticationException e)
                {
                    if (retryCount > 0)
                        Logger.Debug("Request failed due to authentication exception. Trying again.");
                    else
                        throw e;
                }
                catch (IOException e)
                {
                    if (retryCount > 0)
                        Logger.Debug("Request failed due to IO exception. Trying again.");
                    else
                        throw e;
                }
                catch (WebException e)
                {
                    // Only timeouts are retried; any other WebException status is rethrown at
                    // once, even with attempts left.
                    if (e.Status == WebExceptionStatus.Timeout && retryCount > 0)
                    {
                        // Waits 4 seconds before retrying a timeout; authentication and IO
                        // failures are retried with no delay.
                        Thread.Sleep(4000);

                        Logger.Debug("Request failed due to a timeout. Trying again.");
                    }
                    else
                        throw e;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Performs an action with a retry approach. For important operations.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="block">fucntion to be executed.</param>
        /// <param name="retryCount">number of retries.</param>
        /// <returns>Whatever the funciton should return.</returns>
        /// <exception cref="Exception">If any exception is thrown, it will be replayed to the caller.</exception>
        internal static T Retry<T>(Func<T> block, int retryCount = 1, bool locking = false)
        {
            // A negative count returns default(T) without running the block.
            if (retryCount < 0)
            {
                return default(T);
            }

            if (locking)
            {
                // One static lock serves every locked caller and is held across all attempts and
                // waits, so a slow call delays all other locked callers.
                lock (_retryLock)
                {
                    return PerformRetry(block, retryCount);
                };
            }
            return PerformRetry(block, retryCount);
        }

        /// <summary>
        /// Determines whether DXA Preview session is available in the current request.
        /// </summary>
        /// <returns>True if Preview session is available for the current request; otherwise false.</returns>
        internal static bool IsPreviewSessionAvailable
        {
            get
            {
                IClaimStore claimStore = AmbientDataContext.CurrentClaimStore;
                // The header is checked before the cookie; either one is enough. With no claim
                // store, or neither value present, this is false.
                if (claimStore != null)
                {
                    // After a merge of the service's reply the claim holds a Dictionary<string, object>.
                    System.Collections.IDictionary headers = claimStore.Get<object>(new Uri(WebClaims.REQUEST_HEADERS)) as System.Collections.IDictionary;
                    if (headers != null)
                    {
                        // The header name is looked up in lower case, so the claim's header keys
                        // are expected in that form.
                        if (headers.Contains(PREVIEW_SESSION_TOKEN_HTTPHEADER.ToLower()))
                            return true;
                    }

                    System.Collections.IDictionary cookies = claimStore.Get<object>(new Uri(WebClaims.REQUEST_COOKIES)) as System.Collections.IDictionary;
                    if (cookies != null)
                    {
                        // The cookie name is matched as written.
                        if (cookies.Contains(PREVIEW_SESSION_TOKEN_COOKIENAME))
                            return true;
                    }             
                }
                return false;
            }
        }
    }
}
