using System.Collections.Generic;
namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Allows the Contributor factory application access to UI thread only contributor 
    /// creation logic. The contributor application will be allowed to call a DependencyObject override
    /// </summary>
    public abstract class ContributorHelperContract
    {
        /// <summary>
        /// Creates an asynchronous contributor
        /// </summary>
        /// <param name="contributorFactoryContractName">The name of the contract for the factory type to create the contributor</param>
        /// <param name="parameters">The parameters to use when creating the contributor</param>
        /// <param name="initialContributorText">The initial contributor text for the copyright control</param>
        /// <returns> The contributor object with a default attribution text</returns>
        public abstract Contributor CreateAsyncContributor(
            string contributorFactoryContractName,
            IDictionary<string, object> parameters,
            string initialContributorText = null);

        /// <summary>
        /// Creates a DemandLoadContributor
        /// </summary>
        /// <param name="contributorFactoryContractName">The factory type that creates the supporting demand load contributor</param>
        /// <param name="parameters">The parameters to pass into the factory</param>
        /// <param name="initialContributorText">The initial contributor text for the CopyrightControl</param>
        public abstract Contributor CreateDemandLoadContributor(
            string contributorFactoryContractName,
            IDictionary<string, object> parameters,
            string initialContributorText);
    }
}
