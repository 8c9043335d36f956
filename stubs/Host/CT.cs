/*
 * Stand-in for the host program's translation texts, in English.
 */
namespace Obsalin
{
    public class CT : Sunny.UI.BaseConfig<CT>
    {
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only leads with a phone";
        public string Interval { get; set; } = "Intervals";
        public string GetList { get; set; } = "First page";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Detail";
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (separated by ;)";
        public string ResetDefault { get; set; } = "Reset default";
        public string PhoneInitial { get; set; } = " : phones kept";
        public string Keyword { get; set; } = "Keyword";
        public string Category { get; set; } = "Category";
        public string Limit { get; set; } = "Limit";
        public string Settings { get; set; } = "Settings";
        public string Insert { get; set; } = "Insert";
        public string Update { get; set; } = "Update";
        public string Ignored { get; set; } = "Ignored";
        public string IntervalNotNumber { get; set; } = "Intervals must be whole numbers of seconds";
    }
}
