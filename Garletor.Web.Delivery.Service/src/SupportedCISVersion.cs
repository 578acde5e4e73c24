/*
 * Method attribute that records a version range with an optional upper bound and tests a given
 * version against that range.
 */
using System;
using System.Runtime.CompilerServices;

namespace Garletor.Web.Delivery.Service
{
    /// <summary>
    /// Used on Service implementations to annotate methods with the indications
    /// of the versions of CIS they support.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SupportedCisVersion : Attribute
    {
        private readonly string _method;

        /// <summary>
        /// Unparsable or empty strings leave Start or End null, so the default empty endVersion
        /// gives an open-ended range. CallerMemberName fills memberName with the name of the member
        /// the attribute is applied to.
        /// </summary>
        public SupportedCisVersion(string startVersion, string endVersion = "", [CallerMemberName] string memberName = "")
        {
            _method = memberName;
            Version version;
            if (Version.TryParse(startVersion, out version))
            {
                Start = version;
            }
            if (Version.TryParse(endVersion, out version))
            {
                End = version;
            }
        }

        public string Method
        {
            get { return _method; }
        }

        public Version Start { get; set; }

        public Version End { get; set; }

        /// <summary>
        /// A null version always counts as supported. With Start 8.1 and End 8.5, version 8.3
        /// passes and 8.6 fails.
        /// </summary>
        public bool IsSupported(Version version)
        {
            var isSupported = true;
            if (version != null)
            {
                isSupported = version >= Start;
                if (End != null)
                {
                    isSupported &= version <= End;
                }
            }
            return isSupported;
        }

        public override string ToString()
        {
            // With no End, End differs from Start, so Start 8.1 prints as "8.1 - " with an empty
            // upper bound.
            if (End != Start)
            {
                return string.Format("{0} - {1}", Start, End);
            }
            return Start.ToString();
        }
    }
}
