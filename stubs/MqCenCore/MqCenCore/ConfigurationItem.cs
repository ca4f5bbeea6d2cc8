// Stand-in for the maker's configuration item: the ids of its fields in the census.
namespace MqCenCore
{
    public partial class ConfigurationItem
    {
        public enum DtsFields
        {
            ListenPort = 501, AuthEndPoint = 502, MailClientID = 503, MailSecret = 504, CodeChallenge = 505,
            Scope = 506, RefreshToken = 507, AccessToken = 508, TokenEnd = 509,
            PopHost = 540, PopPort = 541, PopUser = 542, PopInterval = 543,
        }
    }
}
