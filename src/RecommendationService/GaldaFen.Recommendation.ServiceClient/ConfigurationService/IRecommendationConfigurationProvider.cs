/*
 * Contract for resolving a user's configuration Guid and exposing the full (consumer, group,
 * cohort) to configuration map.
 */
using System;
using System.Collections.Generic;

namespace GaldaFen.Recommendation.ServiceClient.ConfigurationService
{
    public interface IRecommendationConfigurationProvider
    {
        bool TryGetConfigurationId(UserConfigurationInfo configurationInfo, out Guid configurationId);
        Dictionary<Tuple<string, string, Guid?>, Guid> GetConfiguration();
    }
}
