/*
 * One remedy for a known error: the database type it applies to, a short title, the explanation
 * of the cause, the steps to take and a help link. The shorter forms name no database and no
 * explanation; they take DatabaseType.ALL.
 */
using System.Runtime.Serialization;

namespace SBO.KnownError.Model
{
    public enum DatabaseType
    {
        ALL,
        SQL,
        MSSQL,
        HANA
    }

    [DataContract]
    public class Solution
    {
        [DataMember(Name = "databaseType")]
        public DatabaseType DatabaseType { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }

        [DataMember(Name = "moreInfo")]
        public string MoreInfo { get; set; }

        public Solution(DatabaseType databaseType, string title, string description, string text, string moreInfo = null)
        {
            DatabaseType = databaseType;
            Title = title;
            Description = description;
            Text = text;
            MoreInfo = moreInfo;
        }

        public Solution(string reason, string solution, string moreInfo = null)
            : this(DatabaseType.ALL, reason, null, solution, moreInfo)
        {
        }
    }
}
