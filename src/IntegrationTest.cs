/*
 * Holds the shared setup for integration tests against the projects service. The fixture points
 * the static TerSettings at a QA environment and creates one ProAdmWorkerClass for that API
 * address. xUnit builds it once for the class through IClassFixture and passes it to each test
 * instance. Test methods run in the order set by PriorityOrderer.
 */
using Newtonsoft.Json;
using TerProAdmModule.Utils;
using Xunit;

namespace TerProAdmModule.Tests
{
    public class IntegrationTestFixture
    {
        public ProAdmWorkerClass m_worker;

        /// <summary>
        /// This must run before the worker is created, because the worker's constructor reads
        /// TerSettings.ProjectsApiUrl.
        /// </summary>
        static void OverrideMarketConfig()
        {
            TerSettings.Environment = "QA-UT";
            TerSettings.ProjectsApiUrl = "https://qa-projects.suite.example/";
            TerSettings.DataApiUrl = "https://qa-data.suite.example/";
            TerSettings.VmpBaseUrl = "https://qa-connected.suite.example/";
            TerSettings.VmpWebApiAppIdUri = "https://collaborationapiqa.tenant.example/";
            TerSettings.AzureAdAuthorityUrl = "https://login.microsoftonline.com/";
            TerSettings.ClientID = "<client-id>";
        }

        public string postId = "";
        public string mpId = "";
        public string projectId = "f3c110bc-aece-445b-a827-9bc9019a5b0b";
        public string providerTenantId = "<tenant-id>";
        public string user = "testuser@tenant.example";
        public string password = "<password>";
        public string contractId = "To be defined";

        public IntegrationTestFixture()
        {
            OverrideMarketConfig();

            // One worker is shared by every test in the class, because xUnit builds the fixture
            // only once.
            m_worker = new ProAdmWorkerClass(TerSettings.ProjectsApiUrl);
        }
    }

    /// <summary>
    /// The orderer is found by its full type name and its assembly name, so renaming either breaks
    /// the ordering.
    /// </summary>
    [TestCaseOrderer("TerProAdmModule.Tests.PriorityOrderer", "TerProAdmModule.Tests")]
    public class IntegrationTest : IClassFixture<IntegrationTestFixture>
    {
        IntegrationTestFixture fixture;

        public IntegrationTest(IntegrationTestFixture fixture)
        {
            this.fixture = fixture;
        }

    }
}
