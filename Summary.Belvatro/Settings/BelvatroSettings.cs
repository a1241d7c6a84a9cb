namespace Summary.Belvatro.Settings
{
    /// <summary>
    /// Stored in site settings and edited on the Belvatro settings group; the services use these
    /// values as fallbacks.
    /// </summary>
    public class BelvatroSettings
    {
        public string ApiAddress { get; set; }

        public string UserName { get; set; }

        public string UserPassword { get; set; }

        public string SqlServerInstance { get; set; }

        public string DbName { get; set; }

        public string DbUserName { get; set; }

        public string DbUserPassword { get; set; }
    }
}
