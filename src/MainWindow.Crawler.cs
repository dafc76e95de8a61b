/*
 * Runs the crawl for a lead-extraction window and keeps the window's lists, counts, progress text
 * and error log up to date. Keyword runs and website runs set the shared level field before each
 * stage. They then call AccessTheSenderAsync for the starting pages and AccessTheSenderAsyncNext
 * for deeper pages, and each of these starts one task per SearchList entry and waits for all of
 * them. Fetched pages end in UpdateListNext, which must run on the UI thread because it writes to
 * controls. The shared state is level, stopProcess, ExtractedUrlsKeyword, EmailList,
 * FinishedUrlList and err_logs. The rest of the code fills the skip-fragment lists, clears and
 * restores the result lists, and drives the progress dialog and the timer label.
 */
#pragma warning disable CA2000
#pragma warning disable CA2016
#pragma warning disable CA2200
#pragma warning disable CA1859
#pragma warning disable CS4014
#pragma warning disable CS0618
#pragma warning disable SYSLIB0014
#pragma warning disable SYSLIB0011
using Microsoft.Win32;
using ObsaTra.Models;
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Documents; 
using System.Windows.Threading;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using LINQtoCSV;
using System.Timers;
using System.Linq;
using System.Windows.Controls.Primitives;
using Path = System.IO.Path;

namespace ObsaTra
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handles the keywords one at a time. For each keyword it takes only the SearchList
        /// entries whose QueryKeyword matches, then runs FetchThroughURLsAllUrlsLevel with a bare
        /// entry that holds just the keyword. A keyword with no matching entries passes empty
        /// lists, so both sender calls finish at once. An exception from any step ends the loop
        /// over all keywords and is logged once by the outer catch.
        /// </summary>
        private async Task KeywordsExtractor(string[] lines, ExtractionTask et, List<SearchList> SearchListCollection, PauseOrCancelToken ct)
        {
            try
            {
                foreach (var k in lines)
                {
                    // Clearing this set resets the MaxSearch cap for each keyword. With MaxSearch
                    // 50, every keyword can list up to 50 URLs, not 50 for the whole run.
                    ExtractedUrlsKeyword.Clear();
                    // Keyword results are fetched at level 0, then their links are followed at
                    // level 1 and on down to the task's scan level.
                    if (stopProcess) break; level = 0;
                    await AccessTheSenderAsync(ct, et, SearchListCollection.Where(ks => ks.QueryKeyword == k).ToList());
                    level = 1; await AccessTheSenderAsyncNext(ct, et, SearchListCollection.Where(ks => ks.QueryKeyword == k).ToList(), 1);
                    await FetchThroughURLsAllUrlsLevel(new SearchList { QueryKeyword = k }, et, ct);
                    // The notice is shown only when shownotify is set. The break at the end of the
                    // body limits the while to a single pass, so it works as an if.
                    await Task.Run(async () =>
                    {
                        while (shownotify)
                        {
                            if (stopProcess)
                            {
                                break;
                            };
                            try
                            {
                                // The count covers every lead of this task so far, not just this
                                // keyword's, so it grows from keyword to keyword: after keywords
                                // yielding 4 and then 6 new leads, the second notice reports 10.
                                var stringArrayPartial =
                                       EmailList.Where(U => U.TaskName == et.Name).ToList().ConvertAll
                                           <string>(new Converter<LeadDetail, string>(DataUrlLeadToStringVal));
                                //Invoke
                                this.Dispatcher.Invoke(() =>
                                {
                                    notifier.ShowSuccess("Keyword " + k + " Extraction Finished:  " + stringArrayPartial.Count + " extracted.");
                                });
                            }
                            catch (Exception ex)
                            {
                                // Handle the exception
                                if (err_logs.Count < 101)
                                {
                                    // Entries are added only while fewer than 101 are stored, so
                                    // the log holds at most 101 and later errors are dropped.
                                    ErrorLog ErrMsg = new()
                                    {
                                        Err_Brief = ex.Message,
                                        Err_Detail = ex.ToString(),
                                        Err_Func = "On StartBtn - Keyword at" + DateTime.Now.ToString(),
                                    };
                                    err_logs.Add(ErrMsg);
                                }
                            }
                            // The outer loop awaits this task, so the 3-second sleep also delays
                            // the start of the next keyword.
                            Thread.Sleep(3000);
                            break;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                // Handle the exception
                if (err_logs.Count < 101)
                {
                    ErrorLog ErrMsg = new()
                    {
                        Err_Brief = ex.Message,
                        Err_Detail = ex.ToString(),
                        Err_Func = "On StartBtn - Keyword at" + DateTime.Now.ToString(),
                    };
                    err_logs.Add(ErrMsg);
                }
            }
        }
        /// <summary>
        /// Crawls a list of website entries. It fetches them at level 0, turns every link they
        /// returned into a new entry, and then works through those new entries in chunks of ten,
        /// going deeper on each chunk up to the task's scan level.
        /// </summary>
        private async Task WebsiteExtractor(List<SearchList> SearchListCollection, ExtractionTask et, PauseOrCancelToken ct)
        {
            level = 0;
            await AccessTheSenderAsync(cts.Token, et, SearchListCollection);
            List<SearchList> SearchListCollectionNext = new List<SearchList>();
            foreach (var k in SearchListCollection)
            {
                foreach (string link in k.CurrentLinks)
                {
                    // SearchLevel takes the shared level, which is still 0 at this point. The link
                    // fills CurrentUrl, QueryUrl and QueryUrlMask alike, so the next stage fetches
                    // the link itself.
                    var newKS = new SearchList
                    {
                        SearchLevel = level,
                        CurrentContent = "",
                        CurrentLinks = new List<string>(),
                        CurrentEmails = new List<string>(),
                        CurrentUrl = link,
                        QueryUrl = link,
                        QueryUrlMask = link,
                        QueryKeyword = k.QueryKeyword,
                    };
                    SearchListCollectionNext.Add(newKS);
                }
            }
            try
            {
                // Chunking example: 23 links give GetRange(0,10), GetRange(10,10) and
                // GetRange(20,3), because the count is capped by Math.Min at the number left.
                for (int i = 0; i < SearchListCollectionNext.Count; i += 10)
                {
                    if (stopProcess) break;
                    // A scan level of 1 or URL-only mode stops the loop on the first chunk, so no
                    // link found at level 0 is fetched.
                    if (et.ScanLevel.Equals(1) || et.ScanOnlyUrls)
                    {
                        break;
                    }
                    level = 1;
                    var SearchListCollectionChunk = SearchListCollectionNext.GetRange(i, Math.Min(10, SearchListCollectionNext.Count - i));
                    await AccessTheSenderAsync(cts.Token, et, SearchListCollectionChunk);
                    // For ScanLevel 3 the loop runs for j = 1 and 2 and follows links at levels 2
                    // and 3. A ScanLevel of 1 or lower runs no pass.
                    for (int j = 1; j < et.ScanLevel; j++)
                    {
                        if (stopProcess) break;
                        // This test reads the ScanDepth field, not et.ScanLevel, so the two
                        // settings together decide whether deeper passes run.
                        if (ScanDepth.Equals(1) || et.ScanOnlyUrls)
                        {
                            break;
                        }
                        level = j + 1;
                        await AccessTheSenderAsyncNext(cts.Token, et, SearchListCollectionChunk, level);
                    }
                }
            }
            catch (Exception ex)
            {
                // Handle the exception
                if (err_logs.Count < 101)
                {
                    ErrorLog ErrMsg = new()
                    {
                        Err_Brief = ex.Message,
                        Err_Detail = ex.ToString(),
                        Err_Func = "On StartBtn - Url at" + DateTime.Now.ToString(),
                    };
                    err_logs.Add(ErrMsg);
                }
            }
        }
        /// <summary>
        /// ToList starts every per-entry task before anything is awaited, so all entries are
        /// fetched at the same time. WhenAll finishes when all of them have ended and rethrows a
        /// failure if any task faulted. An empty list completes at once.
        /// </summary>
        private async Task AccessTheSenderAsync(PauseOrCancelToken ct, ExtractionTask et, List<SearchList> Extractors)
        {
            List<Task> ts = Extractors.Select(ks => SendAndUpdateAsyncQueryUrls(ks, et, ct)).ToList();
            await Task.WhenAll(ts);
        }
        /// <summary>
        /// Works the same way for deeper levels and passes the same depth to every entry.
        /// </summary>
        private async Task AccessTheSenderAsyncNext(PauseOrCancelToken ct, ExtractionTask et, List<SearchList> Extractors, int depth)
        {
            List<Task> ts = Extractors.Select(ks => SendAndUpdateAsyncNextUrls(ks, et, ct, depth)).ToList();
            await Task.WhenAll(ts);
        }
        /// <summary>
        /// Pause and cancel are checked only after this entry's fetch has ended, so a fetch that is
        /// already running is not interrupted here.
        /// </summary>
        private async Task SendAndUpdateAsyncQueryUrls(SearchList ks, ExtractionTask et, PauseOrCancelToken ct)
        {
            await ExtractThroughURLsHelper(et, ct, ks);
            await ct.PauseIfRequested();
            ct.CancelIfRequested();
        }
        private async Task SendAndUpdateAsyncNextUrls(SearchList ks, ExtractionTask et, PauseOrCancelToken ct, int depth)
        {
            // The links the fetched pages hold become the links of the next level.
            List<string> ks_links = new List<string>();
            await FetchThroughKeywordsAllUrlsLevel(ks, et, ct, ks_links);
            ks.CurrentLinks = ks_links;
            await ct.PauseIfRequested();
            ct.CancelIfRequested();
        }
        /// <summary>
        /// Adds one finished URL and its leads to the lists and refreshes counts and progress. It
        /// writes to controls, so it must run on the UI thread; its callers reach it through
        /// Dispatcher.Invoke. It returns early while pausing or cancelling, or once the
        /// keyword cap is met.
        /// </summary>
        private async Task UpdateListNext(List<MainContentList> kst, ExtractionTask et, string url, PauseOrCancelToken ct)
        {
            if (TaskCancellingOrPausing)
                return;

            if (ExtractedUrlsKeyword.Count >= et.MaxSearch && ExtractKeyword) return;
            try
            {
                // Level is the shared field as it stands at this call, so concurrent entries all
                // record the level that the running stage set.
                UrlDetail FinishedUrl = new()
                {
                    UrlFull = url,
                    Status = "Finished: OK",
                    Level = level,
                };
                // Each URL added here raises the count that the MaxSearch cap compares against,
                // both at the top of this method and in the fetch loops.
                ExtractedUrlsKeyword.Add(url);
                FinishedUrlList.Add(FinishedUrl);
                // ItemsSource and the default view are set again on each call and then refreshed.
                // Selecting the new row and scrolling keep the newest URL in view.
                lstUrlList.ItemsSource = FinishedUrlList;
                UrlView = CollectionViewSource.GetDefaultView(FinishedUrlList);
                UrlView.Refresh();
                lstUrlList.SelectedItem = FinishedUrl;
                ScrollToEnd(lstUrlList);
                lblFileListCount.Text = " URL LIST : " + FinishedUrlList.Count;
                lblTotalFiles.Content = UrlList.Count.ToString();
            }
            catch (Exception ex)
            {
                if (err_logs.Count < 101)
                {
                    ErrorLog ErrMsg = new()
                    {
                        Err_Brief = ex.Message,
                        Err_Detail = ex.ToString(),
                        Err_Func = "On UpdateListNext - URLS at " + DateTime.Now,
                    };
                    err_logs.Add(ErrMsg);
                }
            }
            // Leads are merged only when the page produced content. With none, only the URL row,
            // status and progress change.
            if (kst.Count > 0)
            {
                try
                {
                    EmailList.AddRange(kst.ConvertAll<LeadDetail>(new Converter<MainContentList, LeadDetail>(StringToDataUrlNew)));
                    // GroupBy on LeadId keeps the first lead of each id in its original order, so
                    // ids A, B, A become A, B.
                    if (!et.ListDuplicates)
                    {
                        // EmailAllList keeps the merged list, duplicates included, before
                        // EmailList is replaced by the deduplicated copy.
                        EmailAllList = EmailList;
                        EmailList = EmailList.GroupBy(x => x.LeadId).Select(x => x.First()).ToList();
                        uniqueEmails = EmailList.Count;
                        lblTotalEmails.Content = ctrSno.ToString();
                        lblEmailListCount.Text = EmailList.Count().ToString();
                        lblUniqueEmail.Content = EmailList.Count().ToString();
                        // The duplicate count is the difference between ctrSno and the unique
                        // count; for example, 12 and 9 show 3.
                        lblDuplicateEmails.Content = (ctrSno - EmailList.Count()).ToString();
                    }
                    else
                    {
                        // In duplicate mode EmailList keeps every lead, and a separate
                        // deduplicated copy supplies the unique and duplicate counts.
                        EmailAllList = EmailList;                       
                        EmailUniqueList = EmailList.GroupBy(x => x.LeadId).Select(x => x.First()).ToList();
                        uniqueEmails = ctrSno;
                        lblTotalEmails.Content = ctrSno.ToString();
                        lblEmailListCount.Text = ctrSno.ToString();
                        lblUniqueEmail.Content = EmailUniqueList.Count().ToString();
                        lblDuplicateEmails.Content = (ctrSno - EmailUniqueList.Count()).ToString();
                    }
                    lstEmailList.ItemsSource = EmailList;
                    EmailView = CollectionViewSource.GetDefaultView(EmailList);
                    EmailView.Refresh();
                    AccountView = CollectionViewSource.GetDefaultView(EmailAccounts);
                    AccountView.Refresh();
                    ScrollToEnd(lstEmailList);
                }
                catch (Exception ex)
                {
                    if (err_logs.Count < 101)
                    {
                        ErrorLog ErrMsg = new()
                        {
                            Err_Brief = ex.Message,
                            Err_Detail = ex.ToString(),
                            Err_Func = "On UpdateListNext - EMAILS at " + DateTime.Now,
                        };
                        err_logs.Add(ErrMsg);
                    }
                }
            }
            try
            {
                // Counts this task's leads only. A failure here only leaves the status text
                // unchanged.
                et.Status = "Phone Extracted : " + EmailList.Count(U => U.TaskName == et.Name);
            }
            catch { }
            // The second text shows finished URLs against urlsQ, for example "Scaned Urls...12 /
            // 40".
            UpdateProgress("Extracting Phone Numbers..." + uniqueEmails + Environment.NewLine + Environment.NewLine +
                "Tip: " + Environment.NewLine + "Close this progress bar to minimize." + Environment.NewLine +
                "Double click to reopen it from status bar.",
                "Scaned Urls..." + FinishedUrlList.Count + " / " + urlsQ, false);
            // Delay(0) completes at once, so the method does all its work before its first await
            // returns.
            await Task.Delay(0);          
        }       
        /// <summary>
        /// Follows each link of ks that passes the filters and records its result. Afterwards
        /// ks.CurrentLinks holds the links found on the pages followed, for the next level. It is
        /// empty when there were none or CurrentLinks was null.
        /// </summary>
        private async Task FetchThroughKeywordsAllUrlsLevel(SearchList ks, ExtractionTask et, PauseOrCancelToken ct, int depth)
        {
            // On stop it returns before touching anything, so CurrentLinks keeps its old links
            // instead of being emptied.
            if (stopProcess) return;
            List<string> ks_links = new List<string>();
            // The links are fetched on a pool thread, one after another, each awaited before the
            // next starts.
            await Task.Run(async () =>
            {
                if (ks.CurrentLinks != null && ks.CurrentLinks.Count > 0)
                {
                    foreach (var link in ks.CurrentLinks)
                    {
                        if (TaskCancellingOrPausing || stopProcess) break;
                        if (ExtractedUrlsKeyword.Count >= et.MaxSearch && ExtractKeyword)
                        {
                            break;
                        }
                        // A link passes only if it is non-empty and contains "http". When
                        // ExtractOnlySameDomain is set, it must also pass CheckDomainNextOnly
                        // against the page it came from.
                        if (link != "" && link.Contains("http") && ((!ExtractOnlySameDomain) || CheckDomainNextOnly(ks.CurrentUrl, link)))
                        {
                            // SkipUnwantedUrlsAndContents answers with the string "false" for a
                            // link that may be fetched.
                            if (SkipUnwantedUrlsAndContents(link) == "false")
                            {
                                SearchList ksn = await ExtractUrls(link, et, ct, level);
                                // The result is added even when null, and the null-conditional
                                // check keeps a null result from adding links.
                                SearchList.Add(ksn);
                                if (ksn?.CurrentLinks != null) ks_links.AddRange(ksn.CurrentLinks);
                            }
                        }
                    }
                }
            });
            // The links are assigned only after the pool task has finished, so callers never see a
            // half-filled list.
            ks.CurrentLinks = ks_links;
        }
        /// <summary>
        /// Fetches one query URL at the shared level and brings the result into ks on the UI
        /// thread. It lists leads only for a level-0, single-depth scan. It returns ks in every
        /// case, unchanged on stop, on a null result or on an error.
        /// </summary>
        private async Task<SearchList> FetchThroughKeywordsQueryUrls(SearchList ks, ExtractionTask et, PauseOrCancelToken ct)
        {
            if (stopProcess) return ks;
            #region
            try
            {
                #region
                SearchList TempList;
                TempList = await ExtractUrls(ks.QueryUrl, et, ct, level);
                if (TempList == null)
                {
                    return ks;
                }
                else if (TempList.CurrentLinks != null)
                {
                    // Invoke runs the async lambda on the UI thread and returns its Task. Awaiting
                    // that Task makes UpdateListNext finish before this method returns.
                    await Dispatcher.Invoke(async () =>
                    {
                        // When ks has no link list, nothing is copied into it, even if TempList
                        // found links.
                        if (ks.CurrentLinks == null)
                        {
                            Thread.Sleep(0);
                        }
                        else
                        {
                            ks_CloneToFrom(ks, TempList);

                            // When the page gave no contents the loop body never runs, so the URL
                            // is not listed.
                            foreach (var kst in TempList.CurrentContents)
                            {
                                if (TaskCancellingOrPausing || stopProcess) break;
                                if (ExtractedUrlsKeyword.Count >= et.MaxSearch && ExtractKeyword)
                                {
                                    break;
                                }
                                // Leads are listed here only for level 0 when the scan depth is 1,
                                // all in one call, so the URL is listed once.
                                if (level.Equals(0) && ScanDepth.Equals(1))
                                {
                                    await UpdateListNext(TempList.CurrentContents, et, ks.QueryUrl, ct);
                                    break;
                                }
                            }
                            Thread.Sleep(0);
                        }
                    });
                }
            }
            #endregion
            catch (Exception ex)
            {
                // This catch logs every error with no cap on the log size.
                ErrorLog ErrMsg = new()
                {
                    Err_Brief = ex.Message,
                    Err_Detail = ex.ToString(),
                    Err_Func = "On FetchThroughKeywordsQueryUrls at " + DateTime.Now,
                };
                err_logs.Add(ErrMsg);
            }
            #endregion
            return ks;
        }
        /// <summary>
        /// Clears the finished-URL list only after the user confirms. UrlList is left intact, so
        /// the undo button can refill the list from it.
        /// </summary>
        private void BtnClearFilesUrls_Click(object sender, RoutedEventArgs e)
        {
            int count = FinishedUrlList.Count;
            if (count.Equals(0)) return;
            bool? res = Models.Fun.Alert("Confirm!", "Do you want to clear url list?", "YES").ShowDialog();
            if (res == true)
            {
                FinishedUrlList.Clear();
                RefreshUrlView();
                lblTotalFiles.Content = FinishedUrlList.Count.ToString(); lblFileListCount.Text = "URL LIST : " + FinishedUrlList.Count;
                btnClearFilesUndo.IsEnabled = true; mnuClearUndo.IsEnabled = true;
            }
            RefreshUrlView();
        }
        /// <summary>
        /// Clears the extracted leads after confirmation. The filter controls are disabled because
        /// there is nothing left to filter, and undo is enabled.
        /// </summary>
        private void btnClearFilesFinished_Click(object sender, RoutedEventArgs e)
        {
            int count = EmailList.Count;
            if (count.Equals(0)) return;
            bool? res = Models.Fun.Alert("Confirm!", "Do you want to clear extracted data?", "YES").ShowDialog();
            if (res == true)
            {
                EmailList.Clear();
                EmailView.Refresh();
                btnClearFilesUndo.IsEnabled = true; mnuClearUndo.IsEnabled = true;
                btnFilterMenu.IsEnabled = false;
                mnuFilterMenu.IsEnabled = false;
                BtnFilterTinyEmail.Visibility = Visibility.Hidden;
                btnClearMultiFilter.Visibility = Visibility.Hidden;
                lblEmailListCount.Text = EmailList.Count.ToString();
            }
        }
        private void btnClearFilesUndo_Click(object sender, RoutedEventArgs e)
        {
            RestoreFileList();
        }
        /// <summary>
        /// Refills each list only when it is empty. For example, a lead list that already holds new
        /// results is left as it is and is not merged with EmailHolder.
        /// </summary>
        private void RestoreFileList()
        {
            if (EmailList.Count == 0)
            {
                EmailList.AddRange(EmailHolder);
                EmailView = CollectionViewSource.GetDefaultView(EmailList);
                EmailView.Refresh();
                lblEmailListCount.Text = EmailList.Count.ToString();
                btnFilterMenu.IsEnabled = false;
                mnuFilterMenu.IsEnabled = false;
                BtnFilterTinyEmail.Visibility = Visibility.Collapsed;
                // The filter controls come back only when more than one lead is restored.
                if (EmailList.Count > 1)
                {
                    mnuFilterMenu.IsEnabled = true;
                    btnFilterMenu.IsEnabled = true;
                    BtnFilterTinyEmail.Visibility = Visibility.Visible;
                }
            }
            if (FinishedUrlList.Count == 0)
            {
                FinishedUrlList.Clear();
                FinishedUrlList.AddRange(UrlList);
                RefreshUrlView();
                lblFileListCount.Text = " URL LIST : " + FinishedUrlList.Count();
                lblTotalFiles.Content = FinishedUrlList.Count.ToString();
            }
            // Undo is disabled after one use, whether or not anything was restored.
            btnClearFilesUndo.IsEnabled = false; mnuClearUndo.IsEnabled = false;
        }
        /// <summary>
        /// Rebuilds the three fragment lists from scratch on each call, so calling it again never
        /// stacks entries. List 1 holds file-type fragments plus the user's skip-email entries,
        /// list 2 holds site fragments, and list 3 holds the user's skip URLs.
        /// </summary>
        internal void GenerateRestrictedUrls()
        {
            AppsVariables.lstRestricted1.Clear();
            AppsVariables.lstRestricted2.Clear();
            AppsVariables.lstRestricted3.Clear();
            AppsVariables.lstRestricted1.Add(".woff");
            AppsVariables.lstRestricted1.Add(".ttf");
            AppsVariables.lstRestricted1.Add(".eot");
            AppsVariables.lstRestricted1.Add("@2x.webp");
            AppsVariables.lstRestricted1.Add(".webp");
            AppsVariables.lstRestricted1.Add(".zip");
            AppsVariables.lstRestricted1.Add(".7zip");
            AppsVariables.lstRestricted1.Add(".rar");
            AppsVariables.lstRestricted1.Add(".exe");
            AppsVariables.lstRestricted1.Add(".dll");
            AppsVariables.lstRestricted1.Add(".png");
            AppsVariables.lstRestricted1.Add(".bmp");
            AppsVariables.lstRestricted1.Add(".ico");
            AppsVariables.lstRestricted1.Add(".jpg");
            AppsVariables.lstRestricted1.Add(".gif");
            AppsVariables.lstRestricted1.Add(".jpeg");
            AppsVariables.lstRestricted1.Add(".svg");
            AppsVariables.lstRestricted1.Add(".tiff");
            AppsVariables.lstRestricted1.Add(".apng");
            AppsVariables.lstRestricted1.Add(".avi");
            AppsVariables.lstRestricted1.Add(".css");
            AppsVariables.lstRestricted1.Add(".mp3");
            AppsVariables.lstRestricted1.Add(".mp4");
            AppsVariables.lstRestricted1.Add(".js");
            AppsVariables.lstRestricted1.Add(".mpg");
            AppsVariables.lstRestricted1.Add(".mov");
            AppsVariables.lstRestricted1.Add(".pdf");
            AppsVariables.lstRestricted1.Add(".wav");
            AppsVariables.lstRestricted1.Add(".mpeg");
            AppsVariables.lstRestricted1.Add(".msi");
            AppsVariables.lstRestricted1.Add(".iso");

            AppsVariables.lstRestricted2.Add("visymo.");
            AppsVariables.lstRestricted2.Add("askmediagroup.");
            AppsVariables.lstRestricted2.Add("consumersearch.");
            AppsVariables.lstRestricted2.Add("questionsanswered.");
            AppsVariables.lstRestricted2.Add("askmoney.");
            AppsVariables.lstRestricted2.Add("youtube-nocookie");
            AppsVariables.lstRestricted2.Add("api.w.");
            AppsVariables.lstRestricted2.Add(".apple.");
            AppsVariables.lstRestricted2.Add("github.");
            AppsVariables.lstRestricted2.Add("pinterest.");
            AppsVariables.lstRestricted2.Add("justdial.");
            AppsVariables.lstRestricted2.Add("mozilla.");
            AppsVariables.lstRestricted2.Add("instagram.");
            AppsVariables.lstRestricted2.Add("amazon.");
            AppsVariables.lstRestricted2.Add("gstatic.");
            AppsVariables.lstRestricted2.Add("reactjs.");
            AppsVariables.lstRestricted2.Add("googletagservices.");
            AppsVariables.lstRestricted2.Add("fonts.");
            AppsVariables.lstRestricted2.Add("cdn.");
            AppsVariables.lstRestricted2.Add("justdial.");
            AppsVariables.lstRestricted2.Add("tripadvisor.");
            AppsVariables.lstRestricted2.Add("neurane.");
            AppsVariables.lstRestricted2.Add("streetmap.");
            AppsVariables.lstRestricted2.Add("googletagmanager.");
            AppsVariables.lstRestricted2.Add("googleapis.");
            AppsVariables.lstRestricted2.Add("googlead");
            AppsVariables.lstRestricted2.Add("google-analytics.");
            AppsVariables.lstRestricted2.Add("javascript:void");
            AppsVariables.lstRestricted2.Add("bing.");
            AppsVariables.lstRestricted2.Add("yahoo.");
            AppsVariables.lstRestricted2.Add("google.");
            AppsVariables.lstRestricted2.Add("maps.google.");
            AppsVariables.lstRestricted2.Add("seekweb.");
            AppsVariables.lstRestricted2.Add("avg.");
            AppsVariables.lstRestricted2.Add("sify.");
            AppsVariables.lstRestricted2.Add("search.");
            AppsVariables.lstRestricted2.Add("excite.");
            AppsVariables.lstRestricted2.Add("ask.");
            AppsVariables.lstRestricted2.Add("lycos.");
            AppsVariables.lstRestricted2.Add("hispavista.");
            AppsVariables.lstRestricted2.Add("aonde.");
            AppsVariables.lstRestricted2.Add("aliceadsl.");
            AppsVariables.lstRestricted2.Add("yandex.");
            AppsVariables.lstRestricted2.Add("uol.");
            AppsVariables.lstRestricted2.Add("inicia.");
            AppsVariables.lstRestricted2.Add("starmedia.");
            AppsVariables.lstRestricted2.Add("goo.gl");
            AppsVariables.lstRestricted2.Add("mail.ru");
            AppsVariables.lstRestricted2.Add("rambler.ru");
            AppsVariables.lstRestricted2.Add("nigma.ru");
            AppsVariables.lstRestricted2.Add(".ru");
            AppsVariables.lstRestricted2.Add("web.de");
            AppsVariables.lstRestricted2.Add("virgilio.it");
            AppsVariables.lstRestricted2.Add("libero.it");
            AppsVariables.lstRestricted2.Add("zoek.nl");
            AppsVariables.lstRestricted2.Add("microsoft.");
            AppsVariables.lstRestricted2.Add("live.");
            AppsVariables.lstRestricted2.Add("schema");
            AppsVariables.lstRestricted2.Add("wiki.");
            AppsVariables.lstRestricted2.Add("msn.");
            AppsVariables.lstRestricted2.Add("discoverbing.");
            AppsVariables.lstRestricted2.Add("gmail.");
            AppsVariables.lstRestricted2.Add("youtube.");
            AppsVariables.lstRestricted2.Add("wikipedia.");
            AppsVariables.lstRestricted2.Add("wikimap.");
            AppsVariables.lstRestricted2.Add("wikihow.");
            AppsVariables.lstRestricted2.Add("adiquity.");
            AppsVariables.lstRestricted2.Add("life123.");
            AppsVariables.lstRestricted2.Add("w3c.org");
            AppsVariables.lstRestricted2.Add("w3.org");
            AppsVariables.lstRestricted2.Add("indiainfoline.");

            // The text is split on newlines and commas with empty pieces dropped, and the pieces
            // are not trimmed. For example, "a.com,\nb.com" gives two entries, while "a.com,
            // b.com" gives "a.com" and " b.com" with a leading space.
            if (!string.IsNullOrEmpty(lstSkipUrls.Text))
            {
                string[] Advancelines = lstSkipUrls.Text.Split(new string[] { Environment.NewLine, "\n", "," },
                                            StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in Advancelines)
                {
                    AppsVariables.lstRestricted3.Add(s);
                }
            }
            // Skip-email entries join the file-type fragments in lstRestricted1 rather than a list
            // of their own.
            if (!string.IsNullOrEmpty(lstSkipEmails.Text))
            {
                string[] Advancelines = lstSkipEmails.Text.Split(new string[] { Environment.NewLine, "\n", "," },
                                            StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in Advancelines)
                {
                    AppsVariables.lstRestricted1.Add(s);
                }
            }
        }
        /// <summary>
        /// Scrolls the list to its last row through the first ScrollViewer in its visual tree. The
        /// cast result is used directly, so the list's template must contain a ScrollViewer.
        /// </summary>
        public void ScrollToEnd(ListView _ListView)
        {
            (GetDescendantByType(_ListView, typeof(ScrollViewer)) as ScrollViewer).ScrollToEnd();
        }
        /// <summary>
        /// Searches the visual tree depth-first and returns the first element whose type equals the
        /// given type, or null if there is none. ApplyTemplate is called first so that
        /// template-generated children exist before they are counted.
        /// </summary>
        public Visual GetDescendantByType(Visual element, Type type)
        {
            if (element == null) return null;
            // The match is on the exact runtime type, so an element of a type derived from the
            // given type is not returned.
            if (element.GetType() == type) return element;
            Visual foundElement = null;
            if (element is FrameworkElement)
            {
                (element as FrameworkElement).ApplyTemplate();
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                if (VisualTreeHelper.GetChild(element, i) is not Visual visual) continue;
                foundElement = GetDescendantByType(visual, type);
                if (foundElement != null) break;
            }
            return foundElement;
        }
        private void HideProgressBar()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                proDialog.Close();
                pbCalculationProgress.Visibility = Visibility.Collapsed;
            }));
        }
        private void ShowProgressBar()
        {
            // Both branches run on the UI thread, so the method can be called from worker threads.
            Dispatcher.Invoke(new Action(() =>
            {
                // A dialog that is already visible is reused: only its button is hidden and its
                // title reset, and no second window opens.
                if (proDialog != null && proDialog.Visibility == Visibility.Visible)
                {
                    proDialog.btnProg.Visibility = Visibility.Collapsed;
                    proDialog.Title = "Processing...";
                }
                else
                {
                    proDialog = new ProgressDialog();
                    proDialog.Owner = this;
                    // Owner and CenterOwner together place the dialog over this window.
                    proDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    proDialog.Title = "Processing...";
                    proDialog.Show();
                }
            }));
        }
        /// <summary>
        /// Marshals to the UI thread, so worker code can call it to rebind and redraw the URL list.
        /// </summary>
        private void RefreshUrlView()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                lstUrlList.ItemsSource = FinishedUrlList;
                UrlView = CollectionViewSource.GetDefaultView(FinishedUrlList);
                UrlView.Refresh();
            }));
        }
        private void Timer_Tick(object sender, EventArgs e)
        {
            // GetTotalMemory(true) forces a collection before reading the heap size. For example,
            // 52428800 bytes divided twice by 1024 shows "50.00 MB".
            string mem = string.Format("{0:0.00} MB", GC.GetTotalMemory(true) / 1024.0 / 1024.0);
            Dispatcher.Invoke(() =>
            {
                TimeSpan SW = Stop_Watch.Elapsed;
                // Formats the hours, minutes and seconds parts of the stopwatch with two digits
                // each, so 1 h 5 min 9 s shows "01:05:09".
                string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}", SW.Hours, SW.Minutes, SW.Seconds);
                lblProcessTime.Content = elapsedTime + ", Memory Usage : " + mem;
            });
        }
    }
}
