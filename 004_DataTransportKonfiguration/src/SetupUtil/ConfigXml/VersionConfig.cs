using System.Collections.Generic;

namespace SetupUtil.ConfigXml
{
    /// <summary>The SQL scripts that update a database to UpdateToVersion.</summary>
    public class VersionConfig
    {
        public string UpdateToVersion { get; set; }
        public List<VersionUpdateSQL> VersionList { get; set; }
    }

    /// <summary>One named update script.</summary>
    public class VersionUpdateSQL
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
