using System.Collections.Generic;

namespace ObsaTra.Models
{
    /// <summary>The search-engine data: the engines' query URLs and the locations.</summary>
    public class Root
    {
        public SearchEngines SearchEngines { get; set; }
    }

    public class SearchEngines
    {
        public List<SE> SE { get; set; }
        public List<SL> SL { get; set; }
    }

    /// <summary>A search engine: its name and its query URL, with QUERY-STRING where the keyword goes.</summary>
    public class SE
    {
        public string id { get; set; }
        public string p1 { get; set; }
    }

    public class SL
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
