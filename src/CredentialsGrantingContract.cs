using System;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Contract for a CredentialsGranting behavior.
    /// Note this type is only defined to show the public facing API for CredentialsGrantingBehavior.
    /// </summary>
    public abstract class CredentialsGrantingContract
    {
        /// <summary>
        /// The Geocode service endpoint to use.
        /// </summary>
        /// <value>the geocode endpoint</value>
        public abstract string GeocodeEndpoint { get; }

        /// <summary>
        /// The Imagery service endpoint to use
        /// </summary>
        /// <value>the image endpoint</value>
        public abstract string ImageryEndpoint { get; }

        /// <summary>
        /// The Route service endpoitn to use
        /// </summary>
        public abstract string RouteEndpoint { get; }

        /// <summary>
        /// The search service endpoint to use.
        /// </summary>
        /// <value>The search endpoint.</value>
        public abstract string SearchEndpoint { get; }

        /// <summary>
        /// Creates the credentials.
        /// </summary>
        /// <param name="pluginToken">The plugin token.</param>
        /// <param name="invokeWhenComplete">The invoke when complete.</param>
        public abstract void CreateCredentials(Plugins.PluginToken pluginToken, Action<CredentialsResult> invokeWhenComplete);
    }

    /// <summary>
    /// Represents the result of a credentials grant request
    /// </summary>
    public class CredentialsResult
    {

        /// <summary>
        /// Gets the status of credentials request.
        /// </summary>
        /// <value>
        /// The status of credentials request
        /// </value>
        public CredentialsRequestStatus Status { get; private set; }


        /// <summary>
        /// Gets the authentication key.
        /// </summary>
        /// <value>
        /// The authentication key from the server 
        /// </value>
        public string AuthenticationKey { get; private set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="CredentialsResult"/> class.
        /// </summary>
        /// <param name="status">The status of the request.</param>
        /// <param name="authenticationKey">The authentication key, if any.</param>
        internal CredentialsResult(CredentialsRequestStatus status, string authenticationKey)
        {
            // Only this assembly creates results. AuthenticationKey may be null when Status is not
            // Success.
            this.Status = status;
            this.AuthenticationKey = authenticationKey;
        }
    }

    /// <summary>
    /// Status of a credentials requests
    /// </summary>
    public enum CredentialsRequestStatus
    {
        /// <summary>
        /// Credentials were successfully provided
        /// </summary>
        Success, // default is 'Success'

        /// <summary>
        /// Could not create credentials because the system is offline
        /// </summary>
        SystemOffline,

        /// <summary>
        /// Could not create credentials because something went wrong with the service
        /// </summary>
        ServerRequestFailure
    }

}
