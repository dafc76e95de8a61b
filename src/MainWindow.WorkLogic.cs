/*
 * Crawls web pages for contact data and turns the matches into lead rows. The start button checks
 * for tasks and a connection, resets shared state, then runs every ExtractionTask at once; each
 * task starts either from search-engine result pages built from its keywords or from its list of
 * website addresses. Those start pages are marked in ExtractedUrls, the visited list shared by all
 * tasks, and handed to KeywordsExtractor or WebsiteExtractor. Per page, ExtractUrls downloads the
 * HTML through ExtractContent, pulls and filters links with GetUrls, and resolves and normalizes
 * them with GetAbsoluteUrlString and FixSingleUrl. ExtractAndListEmails matches emails, phones and
 * custom patterns into MainContentList rows, which the StringTo methods map to LeadDetail records.
 * Failures go to err_logs rather than being thrown.
 */
using Code7248.word_reader;
using ObsaTra.Models;
using ObsaTra.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Cache;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Threading.Tasks;
using System.Net;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.Windows.Threading;
using System.IO.Compression;
using LINQtoCSV;
using ArrayToExcel;
using System.Data;
using Newtonsoft.Json;

namespace ObsaTra
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Loads a list of web addresses from a file and returns them normalized, one per line.
        /// Word files go through TextExtractor; any other file is read as text. Only
        /// RegExPatternUrl matches survive, and they pass the restricted-list filters and FixUrls.
        /// The work is synchronous and the result is wrapped in a completed Task. It clears and
        /// refills the shared EmailsFetched and EmailsHolder lists and replaces the shared regex
        /// field, so calls must not overlap.
        /// </summary>
        private Task<string> ReadFileContentForUrls(string filePath)
        {
            string content = "";
            regex = new Regex(RegExPatternUrl, RegexOptions.IgnoreCase);
            EmailsFetched.Clear();
            EmailsHolder.Clear();
            // check if file that can contain emails
            try
            {
                // The extension test is case-sensitive, so a name such as "LIST.DOCX" takes the
                // plain-text branch.
                if (filePath.EndsWith(".doc") || filePath.EndsWith(".docx") || filePath.EndsWith(".docm"))
                {
                    TextExtractor extractor = new TextExtractor(filePath);
                    content = extractor.ExtractText();
                    // In this branch EmailsFetched is replaced by the match list rather than
                    // filled line by line.
                    EmailsFetched = regex.Matches(content).Cast<Match>().Select(m => m.Value).ToList();
                    EmailsHolder.AddRange(EmailsFetched);
                }
                else
                {

                    foreach (string line in File.ReadLines(filePath))
                    {
                        // A stop request ends reading early, but the lines already read are still
                        // matched and returned.
                        if (stopProcess) { break; }
                        EmailsFetched.Add(line);
                    }
                    // The lines are joined with spaces so that a single regex pass covers the
                    // whole file.
                    content = string.Join(" ", EmailsFetched);
                    IEnumerable<string> matches = regex.Matches(content).Cast<Match>().Select(m => m.Value);
                    EmailsHolder.AddRange(matches);
                }

                // lstRestricted1 entries are compared as suffixes here and lstRestricted2 entries
                // as substrings in the next step, both case-sensitive.
                var filteredData = EmailsHolder
                       .Where(t => !AppsVariables.lstRestricted1.Any(d => t.EndsWith(d)))
                      .ToList();

                filteredData = filteredData
                    .Where(t => !AppsVariables.lstRestricted2.Any(d => t.Contains(d)))
                    .ToList();

                content = string.Join(Environment.NewLine, filteredData);
                List<string> lines = FixUrls(content.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
                content = string.Join(Environment.NewLine, lines);

                return Task.FromResult(content);
            }
            catch (Exception ex)
            {

                // The error is shown; the caller gets whatever content held at that point
                // instead of an exception.
                Dispatcher.Invoke(() => Fun.Alert("Oops!", ex.Message, "OK").ShowDialog());
                return Task.FromResult(content);
            }
        }

        internal static List<string> FixUrls(string[] lines)
        {
            List<string> filePaths = new List<string>();
            foreach (string line in lines)
            {
                string pf = line.ToLower().Trim();
                // The & operators evaluate every StartsWith call, but with no side effects the
                // result matches &&.
                if (pf.StartsWith("https://") == false & pf.StartsWith("http://") == false & pf.StartsWith("www.") == false)
                {
                    pf = "http://www." + pf;
                }
                else
                {
                    if (pf.StartsWith("https://") & !pf.StartsWith("https://www."))
                    {
                        pf = pf.Replace("https://", "https://www.");
                    }
                    if (pf.StartsWith("http://") & !pf.StartsWith("http://www."))
                    {
                        pf = pf.Replace("http://", "http://www.");
                    }
                    if (pf.StartsWith("www."))
                    {
                        pf = pf.Replace("www.", "http://www.");
                    }
                    if (pf.Contains("&amp;"))
                    {
                        pf = pf.Replace("&amp;", "&");
                    }
                    if (pf.Contains("#"))
                    {
                        pf = pf.Remove(pf.IndexOf("#"));
                    }
                }

                string twfix = pf.Replace("http://www.", "https://www.");
                if (!filePaths.Contains(pf) && !filePaths.Contains(twfix))
                {
                    filePaths.Add(pf);
                }
            }
            return filePaths;
        }

        private string FixSingleUrl(string pf, int depth)
        {
            pf = pf.ToLower();
            if (pf.StartsWith("https://") & !pf.StartsWith("https://www."))
            {
                pf = pf.Replace("https://", "https://www.");
            }
            if (pf.StartsWith("http://") & !pf.StartsWith("http://www."))
            {
                pf = pf.Replace("http://", "http://www.");
            }
            if (pf.StartsWith("www."))
            {
                pf = pf.Replace("www.", "https://www.");
            }
            if (pf.EndsWith("."))
            {
                pf = pf.Remove(pf.LastIndexOf("."));
            }
            if (pf.EndsWith("/"))
            {
                pf = pf.Remove(pf.LastIndexOf("/"));
            }
            if (pf.EndsWith(";"))
            {
                pf = pf.Remove(pf.LastIndexOf(";"));
            }
            if (pf.Contains("#"))
            {
                pf = pf.Remove(pf.IndexOf("#"));
            }
            if (depth == 0 && pf.Contains("&"))
            {
                pf = pf.Remove(pf.IndexOf("&"));
            }
            return pf;
        }

        private string GetBaseDomain(string url)
        {
            url = FixSingleUrl(url, 0);
            Uri allUrl;
            string baseDomain = "";
            if (Uri.TryCreate(url, UriKind.Absolute, out allUrl))
            {
                baseDomain = (allUrl.Authority);
            }
            return baseDomain;
        }

        private static string GetAbsoluteUrlString(string baseUrl, string url)
        {
            if (url.StartsWith("http://") || url.StartsWith("https://") || url.StartsWith("www."))
                return url;

            try
            {
                var uri = new Uri(url, UriKind.RelativeOrAbsolute);
                if (!uri.IsAbsoluteUri)
                    uri = new Uri(new Uri(baseUrl), uri);
                return uri.ToString();
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Collects candidate links from a page. When the task's ExtractKeyword flag is set, bare
        /// URLs anywhere in the text are matched. Otherwise only anchor hrefs are matched, with the
        /// `&lt;a href="` prefix and every quote removed, and fragment-only, mailto, tel and
        /// javascript links dropped. Every result is then checked case-insensitively against all
        /// three restricted lists by substring. The result is never null.
        /// </summary>
        private List<string> GetUrls(string content, ExtractionTask et)
        {
            List<string> foundUrl = new List<string>();
            if (et.ExtractKeyword)
            {
                foundUrl = RegExUrl.Matches(content).Cast<Match>().Select(m => m.Value).ToList();
            }
            else
            {
                foundUrl = RegExUrlWeb.Matches(content).Cast<Match>().Select(m => m.Value.Replace("<a href=\"", "").Replace("\"", "")).ToList();
                foundUrl = foundUrl.Where(href => !href.StartsWith("#")).ToList();
                foundUrl = foundUrl.Where(href => !href.StartsWith("mailto:")).ToList();
                foundUrl = foundUrl.Where(href => !href.StartsWith("tel:")).ToList();
                foundUrl = foundUrl.Where(href => !href.StartsWith("javascript:")).ToList();
            }

            foundUrl = foundUrl
                .Where(t => !AppsVariables.lstRestricted1.Any(d => t.ToLower().Contains(d.ToLower())))
                .ToList();

            foundUrl = foundUrl
                .Where(t => !AppsVariables.lstRestricted2.Any(d => t.ToLower().Contains(d.ToLower())))
                .ToList();

            foundUrl = foundUrl
                .Where(t => !AppsVariables.lstRestricted3.Any(d => t.ToLower().Contains(d.ToLower())))
                .ToList();

            // Grouping keeps the first of each exact, case-sensitive string in page order.
            foundUrl = foundUrl.GroupBy(x => x).Select(x => x.First()).ToList();
            return foundUrl;
        }
        /// <summary>
        /// Runs on the thread pool and returns one row per match for each enabled kind: email,
        /// phone or custom. Each row is tagged with the page address and query. A stop or pause
        /// request breaks only the loop that sees it; the next kind's loop checks again on its
        /// first match. A regex timeout ends the whole page's extraction, but rows already added
        /// are still returned. Repeated matches on one page each add a row.
        /// </summary>
        private async Task<List<MainContentList>> ExtractAndListEmails(string content, ExtractionTask et, PauseOrCancelToken ct, string url, string query)
        {
            List<MainContentList> response = new List<MainContentList>();
            await Task.Run(() =>
            {
                try
                {
                    if (et.Email == true)
                    {
                        MatchCollection res = et.EmailRegex.Matches(content);
                        foreach (Match email in res)
                        {
                            if (email.Success)
                            {
                                if (TaskCancellingOrPausing || stopProcess)
                                {
                                    break;
                                }

                                // Addresses are lowercased before the restricted check and before
                                // being stored.
                                var data = email.Value.ToLower();
                                // check restricted word and domain
                                if (IsEmailValid(data, AppsVariables.lstRestricted1))
                                {
                                    response.Add(new MainContentList()
                                    {
                                        TaskType = et.TaskType,
                                        TaskName = et.Name,
                                        Email = data,
                                        Phone = "",
                                        Custom = "",
                                        Query = query,
                                        Url = url,
                                        Type = "Email",
                                        Icon = icon_email
                                    });
                                }
                            }
                        }
                    }

                    // Content is overwritten here, so when phones are enabled the custom regex
                    // below also runs on the tag-stripped text with &nbsp; turned into spaces.
                    // Otherwise it sees the raw HTML.
                    if (et.Phone == true)
                    {
                        // remove unncessary html in content so the phone number scrabaling will work like ( decline to cost up to "12.698" but it is "301.272.1166" )
                        content = Regex.Replace(content, htmlPattern, "", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                        content = content.Replace("&nbsp;", " ");
                        MatchCollection res = et.PhoneRegex.Matches(content);
                        string ph = "";
                        foreach (Match Phone in res)
                        {
                            if (Phone.Success)
                            {
                                if (TaskCancellingOrPausing || stopProcess)
                                {
                                    break;
                                }
                                // Separators are stripped before the length check. For example,
                                // "(301) 272-1166" becomes "3012721166"; its 10 characters are
                                // kept only if MinChar ≤ 10 ≤ MaxChar.
                                ph = Phone.Value.Replace(" ", "").Replace("-", "").Replace(".", "").Replace("(", "").Replace(")", "");
                                if (ph.Length < et.MinChar || ph.Length > et.MaxChar) { continue; }
                                // With the FilterData setting on, only numbers written with a
                                // leading "+" are kept.
                                if (ObsaTra.Properties.Settings.Default.FilterData == false || ph.StartsWith("+"))
                                {
                                    response.Add(new MainContentList()
                                    {
                                        TaskType = et.TaskType,
                                        TaskName = et.Name,
                                        Email = "",
                                        Phone = ph,
                                        Custom = "'" + ph,
                                        Query = query,
                                        Url = url,
                                        Type = "Phone",
                                        Icon = icon_phone
                                    });
                                }

                            }
                        }
                    }
                    if (et.Custom == true)
                    {
                        MatchCollection res = et.CustomRegex.Matches(content);
                        string cs;
                        foreach (Match Custom in res)
                        {
                            if (Custom.Success)
                            {
                                if (TaskCancellingOrPausing || stopProcess)
                                {
                                    break;
                                }
                                cs = Custom.Value;
                                response.Add(new MainContentList()
                                {
                                    TaskType = et.TaskType,
                                    TaskName = et.Name,
                                    Email = "",
                                    Phone = "",
                                    Custom = cs,
                                    Query = query,
                                    Url = url,
                                    Type = "Custom",
                                    Icon = icon_custom
                                });
                            }
                        }
                    }
                }
                catch (RegexMatchTimeoutException e)
                {
                    // This entry is added without the 100-entry check used by the download and
                    // link methods.
                    ErrorLog errLog = new ErrorLog() { Err_Brief = e.Message, Err_Detail = e.ToString(), Err_Func = "On ExtractAndListEmails at " + DateTime.Now };
                    err_logs.Add(errLog);
                }
            });
            return response;
        }

        private bool IsEmailValid(string email, List<string> restrictedList)
        {
            foreach (string domain in restrictedList)
            {
                if (email.IndexOf(domain) >= 0)
                {
                    // a restricted domain exists, return not valid
                    return false;
                }
            }
            // no restrictedDomains
            return true;
        }

        /// <summary>
        /// Downloads a page body as text using a new HttpClient for each call, with a timeout of
        /// TimeOutSpan seconds. The body is read whatever the status code, so error pages are
        /// scanned too. Any exception returns "", which callers treat as "no page". Setting
        /// ServicePointManager.SecurityProtocol changes a process-wide setting on every call.
        /// </summary>
        private async Task<string> ExtractContent(string url, ExtractionTask et, PauseOrCancelToken ct)
        {
            string result = "";

            try
            {
                using (HttpClient client = new HttpClient())
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (compatible; MonoWebLinkAnalyzer/1.0; MonoInc/1.0)");

                    client.Timeout = TimeSpan.FromSeconds(TimeOutSpan);
                    using (HttpResponseMessage response = await client.GetAsync(url))
                    {
                        using (HttpContent content = response.Content)
                        {
                            result = await content.ReadAsStringAsync();
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // Logging stops once the log holds more than 100 entries; the download still
                // returns "".
                if (err_logs.Count > 100) { return result; }
                ErrorLog errLog = new ErrorLog() { Err_Brief = e.Message, Err_Detail = url, Err_Func = "On ExtractContent at " + DateTime.Now };
                err_logs.Add(errLog);
            }


            return result;
        }

        /// <summary>
        /// Fetches a page and returns its content together with the new links to follow. It returns
        /// null when the download yields nothing. Each link is resolved and normalized; depth
        /// controls the '&amp;' trimming. Links already in the shared visited list are skipped, and
        /// when ScanDomainUrls is set, so are links whose authority differs from the page's. The
        /// links that survive are appended to the visited list before returning.
        /// </summary>
        private async Task<SearchList> ExtractUrls(string url, ExtractionTask et, PauseOrCancelToken ct, int depth)
        {
            string content = await ExtractContent(url, et, ct);
            if (string.IsNullOrEmpty(content)) { return null; }
            // A regex timeout inside GetUrls happens before the try block, so it reaches this
            // method's caller.
            List<string> extractedUrl = GetUrls(content, et);
            if (extractedUrl == null) { return null; }
            SearchList SearchedOutput = new SearchList();
            SearchedOutput.CurrentContent = content;
            HashSet<string> allContentUrl = new HashSet<string>();

            try
            {
                foreach (string hrefExtracted in extractedUrl)
                {
                    if (stopProcess) { break; }
                    string extractedUrlFixed = GetAbsoluteUrlString(url, hrefExtracted);
                    if (string.IsNullOrEmpty(extractedUrlFixed))
                    {
                        continue;
                    }
                    // fix url
                    string newUrl = FixSingleUrl(extractedUrlFixed, depth);
                    // ExtractedUrls is the shared visited list, so a link already queued by any
                    // task or page is never followed again. Pages are fetched on several threads
                    // at once, so every use of it takes its lock.
                    bool visited;
                    lock (ExtractedUrls) visited = ExtractedUrls.Contains(newUrl);
                    if (visited)
                    {
                        continue;
                    }
                    if (et.ScanDomainUrls && GetBaseDomain(url) != GetBaseDomain(newUrl))
                    {
                        continue;
                    }

                    allContentUrl.Add(newUrl);
                }

                // This checks the window-level ExtractKeyword set from the radio button, not the
                // task flag that GetUrls reads. In keyword mode, links containing any
                // lstRestricted2 entry are also dropped, case-sensitively.
                if (ExtractKeyword == true)
                {
                    var filteredCollection = allContentUrl
                         .Where(t => !AppsVariables.lstRestricted2.Any(d => t.Contains(d)))
                        .ToList();

                    filteredCollection = filteredCollection.GroupBy(x => x).Select(x => x.First()).ToList();

                    SearchedOutput.CurrentLinks = filteredCollection.ToList();
                }
                else
                {
                    SearchedOutput.CurrentLinks = allContentUrl.ToList();
                }

                if (SearchedOutput.CurrentLinks.Count > 0)
                {
                    // Recording the new links here keeps later pages, on this or any other task,
                    // from queuing them again.
                    lock (ExtractedUrls) ExtractedUrls.AddRange(SearchedOutput.CurrentLinks);
                    // urlsQ mirrors the visited-list size for progress display.
                    urlsQ = ExtractedUrls.Count;
                }



                return SearchedOutput;

            }
            catch (Exception e)
            {
                // As in ExtractContent, errors beyond 100 log entries are dropped, and the partly
                // built result is still returned.
                if (err_logs.Count > 100) { return SearchedOutput; }
                ErrorLog errLog = new ErrorLog() { Err_Brief = e.Message, Err_Detail = e.StackTrace.ToString(), Err_Func = "On ExtractUrls at" + DateTime.Now.ToString() };
                err_logs.Add(errLog);
            }

            return SearchedOutput;
        }

        /// <summary>
        /// The task whose Status the StringTo methods update; it must be set before
        /// StringToEmailUrlNew or StringToPhoneUrlNew runs.
        /// </summary>
        private ExtractionTask current_et { get; set; }

        /// <summary>
        /// Maps an email row to a LeadDetail, splitting the address at '@' into User and Domain.
        /// The email must contain an '@', or the Domain lookup throws. ctrSno is post-incremented,
        /// so each row takes the current value and the next row gets one more.
        /// </summary>
        private LeadDetail StringToEmailUrlNew(MainContentList pf)
        {
            string[] EmailParts = pf.Email.Split('@');
            current_et.Status = $"Urls Parsed : {FinishedUrlList.Count}";
            return new LeadDetail
            {
                SrNo = ctrSno++,
                EmailId = pf.Email,
                SourceFile = GetBaseDomain(pf.Url),
                SourcePath = pf.Url,
                Domain = EmailParts[1].ToLower(),
                User = EmailParts[0].ToLower(),
                Keyword = pf.Query,
                ImgSource = _imgSource
            };
        }

        /// <summary>
        /// The status counts EmailList entries whose Keyword occurs as a substring of the task's
        /// raw SearchList text, plus one. The LeadDetail takes EmailId from the row's Email field.
        /// </summary>
        private LeadDetail StringToPhoneUrlNew(MainContentList pf)
        {
            current_et.Status = $"Parsing : {pf.Query}...{EmailList.Count(U => current_et.SearchList.Contains(U.Keyword)) + 1}";

            return new LeadDetail
            {
                SrNo = ctrSno++,
                EmailId = pf.Email,
                SourceFile = GetBaseDomain(pf.Url),
                SourcePath = pf.Url,
                Keyword = pf.Query,
                ImgSource = _imgSource
            };
        }

        /// <summary>
        /// Maps a row of any kind to a LeadDetail. Email rows containing '@' get User and Domain
        /// split out. Phone rows get the digits as LeadId and the apostrophe form as PhoneId. Every
        /// other row, including an "Email" row without '@', takes the last shape, with LeadId set
        /// to Custom for "Custom" rows and to Email otherwise. Unlike the other two mappers, it
        /// leaves current_et alone and uses the row's own icon.
        /// </summary>
        private LeadDetail StringToDataUrlNew(MainContentList pf)
        {
            if (pf.Email.Contains("@") && pf.Type.Equals("Email"))
            {
                string[] EmailParts = pf.Email.Split('@');
                return new LeadDetail
                {
                    SrNo = ctrSno++,
                    EmailId = pf.Email,
                    SourceFile = GetBaseDomain(pf.Url),
                    SourcePath = pf.Url,
                    Domain = EmailParts[1].ToLower(),
                    User = EmailParts[0].ToLower(),
                    Keyword = pf.Query,
                    DataType = pf.Type,
                    LeadId = pf.Email,
                    CustomId = "",
                    PhoneId = "",
                    ImgSource = pf.Icon,
                    TaskName = pf.TaskName
                };
            }

            if (pf.Type.Equals("Phone")) // phone
            {
                return new LeadDetail
                {
                    SrNo = ctrSno++,
                    EmailId = pf.Email,
                    SourceFile = GetBaseDomain(pf.Url),
                    SourcePath = pf.Url,
                    Domain = "",
                    User = "",
                    Keyword = pf.Query,
                    DataType = pf.Type,
                    LeadId = pf.Phone,
                    CustomId = "",
                    PhoneId = pf.Custom,
                    ImgSource = pf.Icon,
                    TaskName = pf.TaskName
                };
            }
            return new LeadDetail //custom
            {
                SrNo = ctrSno++,
                EmailId = pf.Email,
                SourceFile = GetBaseDomain(pf.Url),
                SourcePath = pf.Url,
                Domain = "",
                User = "",
                Keyword = pf.Query,
                DataType = pf.Type,
                LeadId = pf.Type.Equals("Custom") ? pf.Custom : pf.Email,
                CustomId = "",
                PhoneId = "",
                ImgSource = pf.Icon,
                TaskName = pf.TaskName
            };
        }


        /// <summary>
        /// Resets the crawl state and reads the options from the window controls, so it must run on
        /// the UI thread before the background work starts. Both link regexes get a TimeOutSpan
        /// match timeout, which is what lets RegexMatchTimeoutException occur while scanning pages.
        /// </summary>
        private void InitiateStart()
        {

            _imgSource = icon_email;

            RegExUrl = new Regex(RegExPatternUrl, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant, TimeSpan.FromSeconds(TimeOutSpan));
            RegExUrlWeb = new Regex(hrefPattern, RegexOptions.IgnoreCase, TimeSpan.FromSeconds(TimeOutSpan));
            UrlList.Clear();
            SearchListCollection.Clear();
            level = 0;
            stopProcess = false;
            ScanPage = Convert.ToInt32(txtScanPage.Value);
            ScanDepth = txtScanDepth.Value;
            ScanOnlyUrls = (bool)ChkScanOnlyUrls.IsChecked;
            ExtractOnlySameDomain = (bool)ChkScanDomain.IsChecked;
            SaveAllColumns = (bool)ChkSaveAllColumns.IsChecked;
        }

        /// <summary>
        /// Builds one search-result page entry per checked engine, keyword and page number, with
        /// pages from SePageFrom to SePageTo inclusive. For example, 2 engines, 3 keywords and
        /// pages 1 to 2 give 12 entries. Each keyword is lowercased and trimmed, with spaces turned
        /// into '+', so "Red Shoes" becomes "red+shoes" in place of QUERY-STRING. If se is null the
        /// list is empty. Each engine id is appended to SeList on every call, including repeats.
        /// </summary>
        private List<SearchList> GenerateInitialUrls(string[] keywords, ExtractionTask et)
        {
            List<SearchList> SearchCollection = new List<SearchList>();
            if (se == null) { return SearchCollection; }
            foreach (SE equery in se.SearchEngines.SE.Where(s => lstSeView.Any(v => v.IsChecked && v.Name == s.id)))
            {
                SeList.Add(equery.id);
                foreach (string keyword in keywords)
                {
                    string kywd = keyword.ToLower().Trim().Replace(" ", "+");
                    for (double i = et.SePageFrom; i <= et.SePageTo; i++)
                    {
                        string qurl = equery.p1.Replace("QUERY-STRING", kywd);
                        if (equery.id.Equals("Google"))
                        {
                            // Google page 3 gets "&start=20"; page 1 gets no offset.
                            if (i > 1) { qurl += "&start=" + ((i - 1) * 10); }
                        }
                        else if (equery.id.Equals("Bing"))
                        {
                            // Bing page 1 gets "&first=1&FORM=PERE", page 2
                            // "&first=11&FORM=PERE2".
                            if (i == 1) { qurl += $"&first={(((i - 1) * 10) + 1)}&FORM=PERE"; }
                            else if (i > 1) { qurl += $"&first={(((i - 1) * 10) + 1)}&FORM=PERE{i}"; }
                        }
                        else if (equery.id.Equals("Ask"))
                        {
                            // Ask page 2 requests "page=2". Engines other than these three get no
                            // page parameter, so every page repeats the same URL.
                            if (i > 1) { qurl += "&qo=pagination&qsrc=998&page=" + i; }
                        }
                        // QueryUrlMask is the readable label, such as "Google Result Page 3",
                        // paired with the real query address.
                        SearchList sch = new SearchList { QueryKeyword = keyword, QueryUrl = qurl, QueryUrlMask = equery.id + " Result Page " + i };
                        SearchCollection.Add(sch);
                    }
                }
            }
            return SearchCollection;
        }

        /// <summary>
        /// Runs a full crawl for all tasks. It offers to add a task when there are none, stops
        /// without a connection, and offers to save rows already listed. It then resets options,
        /// restricted lists, progress and the visited list before any task starts. The extraction
        /// runs off the UI thread, and the progress display is closed only after every task has
        /// finished.
        /// </summary>
        private async void btnStartUrls_Click(object sender, RoutedEventArgs e)
        {
            if (EmailAccounts.Count == 0)
            {
                bool? retVal = Fun.Alert("Confirm!", "Please add extraction task(s) first and start searching..." + Environment.NewLine + "Do you want to add taks(s)?", "YES").ShowDialog();
                if (retVal == true) { AddNewTaskUrl(); }
                return;
            }

            if (Fun.CheckInternetAvailability() == false)
            {
                Fun.Alert("Oops!", "Internet Connection is not available, Please check your network", "OK").ShowDialog();
                return;
            }
            ExtractKeyword = (bool)OptKeywords.IsChecked;
            Clear_List = true;
            if (EmailList.Count > 0)
            {
                bool? retVal = Fun.Alert("Confirm!", "There are some data in LIST ?" + Environment.NewLine + "Do you want to save the list before new search ?", "YES", "exit.png").ShowDialog();
                if (retVal == true)
                {
                    SaveTxtNow();
                }
            }

            InitiateStart();
            GenerateRestrictedUrls();
            StartProgress();
            ExtractedUrls.Clear();
            OpenProDialog = false;
            // A new token source is made for each run; FetchAllTasksQueryUrls reads cts.Token from
            // this field.
            cts = new PauseOrCancelTokenSource();
            await Task.Run(async () =>
            {
                try
                {
                    await AccessTheExtractionAsync(cts.Token, EmailAccounts);
                }
                catch (OperationCanceledException oce)
                {
                    // Cancellation ends the run quietly; the ToString result is discarded.
                    oce.ToString();
                }
            });
            EndProgress();
            IsProcessing = false;
            btnFilterMenu.IsEnabled = true;
        }
        private async Task AccessTheExtractionAsync(PauseOrCancelToken ct, List<ExtractionTask> Extractors)
        {
            // All tasks start together and the wait lasts until each one ends.
            await Task.WhenAll(Extractors.Select(et => ExtractAndUpdateAsyncQueryUrls(et, ct)).ToList());
        }
        private async Task ExtractAndUpdateAsyncQueryUrls(ExtractionTask et, PauseOrCancelToken ct)
        {
            await FetchAllTasksQueryUrls(et, ct);
            // Pause and cancel are checked only after the task's whole fetch has completed.
            await ct.PauseIfRequested();
            ct.CancelIfRequested();
        }

        /// <summary>
        /// Seeds one task's crawl from its SearchList text, split on line breaks and commas, so
        /// "a.com, b.com" yields "a.com" and " b.com". A Description containing "Keywords" selects
        /// search-engine mode: result-page addresses are generated, marked visited and crawled by
        /// KeywordsExtractor. Otherwise each entry is normalized and crawled as a site by
        /// WebsiteExtractor.
        /// </summary>
        private async Task FetchAllTasksQueryUrls(ExtractionTask et, PauseOrCancelToken ct)
        {
            string[] lines = et.SearchList.Split(new[] { Environment.NewLine, "\n", "," }, StringSplitOptions.RemoveEmptyEntries);

            if (et.Description.Contains("Keywords"))
            {
                // This local list shadows the SearchListCollection field, which the next statement
                // reaches through this.
                List<SearchList> SearchListCollection = GenerateInitialUrls(lines, et);
                // The deeper levels of each keyword (FetchThroughURLsAllUrlsLevel) read them there.
                this.SearchListCollection.AddRange(SearchListCollection);

                foreach (SearchList ForBase in SearchListCollection)
                {
                    ForBase.SearchLevel = 0;
                    ForBase.CurrentContent = "";
                    ForBase.CurrentLinks = new List<string>();
                    ForBase.CurrentEmails = new List<string>();
                    ForBase.CurrentUrl = ForBase.QueryUrl;
                    // Query addresses are stored raw, not through FixSingleUrl, and they are also
                    // recorded in ExtractedUrlsKeyword.
                    lock (ExtractedUrls) ExtractedUrls.Add(ForBase.QueryUrl);
                    ExtractedUrlsKeyword.Add(ForBase.QueryUrl);
                }
                await Task.Run(async () =>
                {
                    try
                    {
                        await KeywordsExtractor(lines, et, SearchListCollection, cts.Token);
                    }
                    catch (OperationCanceledException oce)
                    {
                        oce.ToString();
                    }
                });
            }
            else
            {
                List<string> urlextract = new List<string>();

                // Each distinct normalized address becomes its own level-0 start page.
                urlextract = FixUrls(lines)
                   .GroupBy(x => x)
                   .Select(x => x.First())
                   .ToList();
                List<SearchList> SearchListCollection = new List<SearchList>();
                foreach (string url in urlextract)
                {
                    // QueryKeyword is set to the address itself, so rows found from this start
                    // page carry the site address as their Query.
                    SearchList s = new SearchList()
                    {
                        SearchLevel = 0,
                        CurrentContent = "",
                        CurrentLinks = new List<string>(),
                        CurrentEmails = new List<string>(),
                        CurrentUrl = url,
                        QueryUrl = url,
                        QueryUrlMask = url,
                        QueryKeyword = url
                    };
                    SearchListCollection.Add(s);
                    // Start pages are marked visited too, in the form ExtractUrls compares their
                    // links at level 0, so links back to them are not fetched again.
                    lock (ExtractedUrls) ExtractedUrls.Add(FixSingleUrl(url, 0));
                }

                await Task.Run(async () =>
                {

                    try
                    {
                        await WebsiteExtractor(SearchListCollection, et, cts.Token);
                    }
                    catch (OperationCanceledException oce)
                    {
                        oce.ToString();
                    }
                });
            }
        }
    }
}
