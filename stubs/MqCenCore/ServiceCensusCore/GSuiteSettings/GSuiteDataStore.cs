// Stand-in for the maker's store of a Google Workspace integration's OAuth2 tokens: Google's own
// FileDataStore in one folder per integration, under the folder that GSUITE_DATA_STORE names
// (by default GSuiteDataStore in the local application data folder).
using System;
using System.IO;
using System.Threading.Tasks;
using Google.Apis.Util.Store;

namespace ServiceCensusCore.GSuiteSettings
{
    public partial class GSuiteDataStore : IDataStore
    {
        readonly FileDataStore _files;

        public int IntegrationID { get; }

        public GSuiteDataStore(int integrationID)
        {
            IntegrationID = integrationID;
            string root = Environment.GetEnvironmentVariable("GSUITE_DATA_STORE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GSuiteDataStore");
            _files = new FileDataStore(Path.Combine(root, integrationID.ToString()), true);
        }

        public Task StoreAsync<T>(string key, T value) { return _files.StoreAsync(key, value); }

        public Task DeleteAsync<T>(string key) { return _files.DeleteAsync<T>(key); }

        public Task<T> GetAsync<T>(string key) { return _files.GetAsync<T>(key); }

        public Task ClearAsync() { return _files.ClearAsync(); }

        /// <summary>Forgets every token stored for the integration.</summary>
        public void ClearToken() { ClearAsync().Wait(); }
    }
}
