/*
 * Decides whether a request path falls under any excluded path from the security settings, by a
 * plain prefix match.
 */
using System;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;

namespace Garletor.Web.Delivery.ADF {
    public class AmbientDataUtil {

        public static Boolean IsExcludedPath(string requestPath) {
            // The first call here also triggers loading of the whole configuration.
            foreach (String excludedPath in AmbientDataConfig.Instance.ExcludedPaths) {
                // A prefix match, so "/static" matches "/static/a.css" as well as "/static"
                // itself.
                if (requestPath.StartsWith(excludedPath)) {
                    return true;
                }
            }
            return false;
        }
    }
}
