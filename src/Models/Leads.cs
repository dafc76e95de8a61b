using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ObsaTra.Models
{
    /// <summary>One row of the data list: a lead (e-mail, phone or custom match) and where it was found.</summary>
    public class LeadDetail
    {
        public int SrNo { get; set; }
        public string LeadId { get; set; }
        public string DataType { get; set; }
        public string EmailId { get; set; }
        public string PhoneId { get; set; }
        public string CustomId { get; set; }
        public string Email { get; set; }
        public string Domain { get; set; }
        public string User { get; set; }
        public string Keyword { get; set; }
        public string SourceFile { get; set; }
        public string SourcePath { get; set; }
        public string RawUrl { get; set; }
        public string DateOn { get; set; }
        public string TaskName { get; set; }
        public string ImgSource { get; set; }
    }

    /// <summary>One row of the URL list.</summary>
    public class UrlDetail
    {
        public string UrlFull { get; set; }
        public string Status { get; set; }
        public int Level { get; set; }
    }

    /// <summary>One lead as the extraction finds it in a page, before it is listed.</summary>
    public class MainContentList
    {
        public string TaskType { get; set; }
        public string TaskName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Custom { get; set; }
        public string Query { get; set; }
        public string Url { get; set; }
        public string Type { get; set; }
        public string Icon { get; set; }
    }

    /// <summary>A page to fetch (a start URL or a search result page) with what was fetched from it.</summary>
    public class SearchList
    {
        public string QueryKeyword { get; set; }
        public string QueryUrl { get; set; }
        public string QueryUrlMask { get; set; }
        public string CurrentUrl { get; set; }
        public string CurrentContent { get; set; }
        public List<MainContentList> CurrentContents { get; set; }
        public List<string> CurrentLinks { get; set; }
        public List<string> CurrentEmails { get; set; }
        public int SearchLevel { get; set; }
    }

    /// <summary>An extraction task of the task list: its URLs or keywords and how to scan them.</summary>
    public class ExtractionTask
    {
        public int TaskId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string TaskType { get; set; }
        public string Status { get; set; }
        /// <summary>The URLs or keywords, as text.</summary>
        public string SearchList { get; set; }
        public string ScanOption { get; set; }
        public string SeDescription { get; set; }
        public bool ListDuplicates { get; set; }
        public bool ScanOnlyUrls { get; set; }
        public bool ScanDomainUrls { get; set; }
        public bool ExtractKeyword { get; set; }
        public double MaxSearch { get; set; }
        public double ScanLevel { get; set; }
        public double SePageFrom { get; set; }
        public double SePageTo { get; set; }
        public double MinChar { get; set; }
        public double MaxChar { get; set; }
        public bool Email { get; set; }
        public bool Phone { get; set; }
        public bool Custom { get; set; }
        public string EmailRegexPattern { get; set; }
        public string PhoneRegexPattern { get; set; }
        public string CustomRegexPattern { get; set; }
        public Regex EmailRegex { get; set; }
        public Regex PhoneRegex { get; set; }
        public Regex CustomRegex { get; set; }
    }

    public class ErrorLog
    {
        public string Err_Func { get; set; }
        public string Err_Brief { get; set; }
        public string Err_Detail { get; set; }
    }
}
