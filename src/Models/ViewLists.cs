/*
 * Row models for the settings and result lists. Each pairs a shown value with a check flag, and
 * the two e-mail tallies also carry a count that their constructors fill in. FileFilterList and
 * SaveResultList declare no members, so their instances hold no data.
 */
namespace ObsaTra.Models
{
    /// <summary>A search engine of the settings list, queried while checked.</summary>
    public class SeViewList
    {
        public string Name { get; set; }
        public bool IsChecked { get; set; }
    }

    public class LocationViewList
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public bool IsChecked { get; set; }
    }

    public class EmailDomainStats
    {
        /// <summary>
        /// The arguments go into the matching properties in order, and all three can still be set
        /// after construction.
        /// </summary>
        public EmailDomainStats(bool isChecked, string domain, int count)
        {
            Checked = isChecked;
            Domain = domain;
            Count = count;
        }

        public bool Checked { get; set; }
        public string Domain { get; set; }
        public int Count { get; set; }
    }

    public class EmailUserStats
    {
        public EmailUserStats(bool isChecked, string user, int count)
        {
            Checked = isChecked;
            User = user;
            Count = count;
        }

        public bool Checked { get; set; }
        public string User { get; set; }
        public int Count { get; set; }
    }

    public class FileFilterList
    {
    }

    public class SaveResultList
    {
    }
}
