namespace TerProAdmModule.Utils
{
    /// <summary>
    /// Process-wide settings of the services; the host program sets them, no address is built in.
    /// </summary>
    public static class TerSettings
    {
        public static string Environment { get; set; }
        public static string ProjectsApiUrl { get; set; }
        public static string DataApiUrl { get; set; }
        public static string VmpBaseUrl { get; set; }
        public static string VmpWebApiAppIdUri { get; set; }
        public static string AzureAdAuthorityUrl { get; set; }
        public static string ClientID { get; set; }
    }
}
