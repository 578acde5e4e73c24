using System;
using System.Collections.Generic;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.ServicesCore;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Class defining USPs of how the CIL functionality handles CIS and CIL versioning.
    /// </summary>
    public class ODataClientVersionChecking
    {
        private readonly Version _cisVersion;
        private readonly Version _cilVersion;

        /// <summary>
        /// The service reports its version in this response header on the metadata request.
        /// </summary>
        private static readonly string CIS_VERSION_HEADER = "X-GARLETOR-CIS-Version";
       
        /// <summary>
        /// Creates a new instance and reads the CIS version reported by the service.
        /// </summary>
        public ODataClientVersionChecking(string serviceUri, IOAuthTokenProvider tokenProvider)
        {
            try
            {
                _cilVersion = ReflectionUtils.AssemblyVersion;

                // The version is preset to 8.1.0 so it stays set if the request below fails and
                // the catch block only logs.
                _cisVersion = new Version("8.1.0");

                // Any trailing slashes are removed first so the metadata path gets exactly one
                // separator.
                serviceUri = serviceUri.TrimEnd('/') + "/$metadata";

                IDictionary<string, string> authHeader = null;

                if (tokenProvider != null)
                {
                    authHeader = new Dictionary<string, string>()
                        {
                            {
                                tokenProvider.AuthRequestHeaderName,
                                tokenProvider.AuthRequestHeaderValue
                            }
                        };
                }
                string responseCisVersion;
                using (var res = HttpUtils.CreateRequest(HttpUtils.CreateUri(serviceUri, UriKind.Absolute), authHeader, null).GetResponse())
                {
                    responseCisVersion = res.Headers[CIS_VERSION_HEADER];
                }

                if (responseCisVersion != null)
                    Version.TryParse(responseCisVersion, out _cisVersion);
                else
                    _cisVersion = new Version("8.1.0");

                Logger.Info(StringUtils.Format("CIS Version: {0}", _cisVersion));
                Logger.Info(StringUtils.Format("CIL Version: {0} (File Version: {1})", _cilVersion, ReflectionUtils.AssemblyFileVersion));

                // In strict mode the check runs once here and fails construction when the service
                // version is lower than this assembly's version.
                if (CommonConfigReader.ServiceVersionCompatabilityCheck == CommonConfigReader.CompatibilityCheck.Strict &&
                    _cisVersion < _cilVersion)
                {
                    var msg = String.Format("Incompatible versions between CIS:{0} and CIL:{1}", CisVersion, CilVersion);
                    Logger.Info(msg);
                    throw new NotSupportedException(msg);
                }
            }
            catch (NotSupportedException)
            {
                // The incompatibility error is rethrown so the broad catch below does not turn it
                // into a log message.
                throw;
            }
            catch
            {
                // Other failures are only logged, leaving the client usable with the default
                // service version.
                Logger.Error(StringUtils.Format(
                    "The service endpoint '{0}' was not reachable so version information is no longer available.",
                    serviceUri));
            }
        }

        /// <summary>
        /// Accessor for the CIS version.
        /// </summary>
        /// <remarks>
        /// Representation of the expected OData compatibility version between CIS & CIL client libraries.
        /// </remarks>
        /// <value>The CIS version.</value>
        public Version CisVersion
        {
            get { return _cisVersion; }
        }

        /// <summary>
        /// Accessor for the CIL version.
        /// </summary>
        /// <remarks>
        /// Representation of the expected OData compatibility version between CIS & CIL client libraries.
        /// </remarks>
        /// <value>The CIL version.</value>
        public Version CilVersion
        {
            get { return _cilVersion; }
        }

        /// <summary>
        /// Attaches event handler for version checking to service reqeust creation.
        /// </summary>
        /// <param name="odataService">CIS service being handled.</param>
        public void AttachServiceRequestVersionChecking(IODataServiceBase odataService)
        {
            // In lenient mode no check is done at construction; instead every request is checked
            // against the attributes of the calling methods.
            if (CommonConfigReader.ServiceVersionCompatabilityCheck == CommonConfigReader.CompatibilityCheck.Lenient)
            {
                odataService.PreBuildingRequest += CheckVersionCompatability;
            }
        }

        /// <summary>
        /// Handlers request building event to check CIS and CIL version compatibility.
        /// </summary>
        /// <param name="sender">CIS service being handled.</param>
        /// <param name="e">Event arguments for rquest building.</param>
        private void CheckVersionCompatability(object sender, BuildRequestArgs e)
        {
            // SupportedCisVersion attributes are collected from the current call stack, so any
            // caller marked as needing a newer service aborts the request before it is sent.
            var attrList = ReflectionUtils.CollectAttributesFromCallStack<SupportedCisVersion>();

            foreach (var attr in attrList)
            {
                if (!attr.IsSupported(CisVersion))
                {
                    throw new NotSupportedException(String.Format("'{0}' called but marked as requiring CIS:{1} (running CIS:{2}, CIL:{3})",
                        attr.Method, attr, CisVersion, CilVersion));
                }
            }
        }

    }
}
