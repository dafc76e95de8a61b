/*
 * Starting a run resets the progress display and logs, sets up the proxy, and, when a file path is
 * set, reads URLs from it on a worker thread and writes them back to the URL box on the UI thread.
 * The fetch methods walk search results one level at a time: for each link they check pause and
 * cancel, extract its URLs and content, list the emails found and collect links for the next
 * level. They share the fields level, stopProcess, ExtractedUrlsKeyword, SearchListCollection and
 * err_logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using ObsaTra.Models;
using Newtonsoft.Json.Linq;
using System.Windows.Threading;
using System.Net.Http;
using Code7248.word_reader;


using LINQtoCSV;


namespace ObsaTra
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private async void button_clickStart(object sender, RoutedEventArgs e)
        {
            try
            {
                //start process
                StartProgress();
                rtbResultMessage.Document.Blocks.Clear();
                lbLog.Clear();
                pBar.Foreground = new SolidColorBrush(Colors.LightGreen);
                await SetupProxy();
                SendMessage("Processing setup and get URLs");
                string urlrawlist = lstRawUrls.Text;

                var task1 = Task.Run(async () =>
                {
                    if (!String.IsNullOrWhiteSpace(fileUrl))
                    {
                        urlrawlist = await ReadFileContentForUrls(fileUrl);
                        // The lambda runs on a thread-pool thread, and WPF controls can only be
                        // touched on the UI thread, so the update is marshalled through the
                        // Dispatcher.
                        Dispatcher.Invoke(() =>
                        {
                            lstRawUrls.Text = urlrawlist;
                            EndProgress();
                            // Raising the Click event in code runs this same handler again when
                            // auto-start is checked.
                            if (ChkAutoStart.IsChecked == true)
                                 btnStart.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));

                        });
                        
                    }
                    return Task.CompletedTask;
                });
                // Awaiting here keeps exceptions from the file read inside this handler's catch.
                await Task.WhenAll(task1);
            }
            catch (Exception ex) { EndProgress(); Fun.Alert("Oops!", ex.Message, "OK").ShowDialog(); }
            
        }

        private async Task FetchThroughKeywordsAllUrlsLevel(SearchList ks, ExtractionTask et, PauseOrCancelToken ct, List<string> ks_links)
        {
            try
            {
                foreach (var k in ks.CurrentLinks)
                {
                 // && binds tighter than ||, so the loop stops when stopProcess is set, or when
                 // keyword extraction is on and the count has reached MaxSearch (for example,
                 // MaxSearch 50 with 50 URLs extracted).
                 if (ExtractedUrlsKeyword.Count >= et.MaxSearch && et.ExtractKeyword || stopProcess)
                        break;

                    await ct.PauseIfRequested(); ct.CancelIfRequested();
                    var TempList = await ExtractUrls(k, et, ct, level);
                    if (TempList == null) { continue; }
                    if (TempList.CurrentLinks == null) { continue; }
                    // A result is skipped only when it has no content and also no links.
                    if (String.IsNullOrEmpty(TempList.CurrentContent)) { if (TempList.CurrentLinks.Count.Equals(0)) { continue; } }
                    // Invoke returns the Task from the async lambda, and awaiting it makes each
                    // link's email listing finish before the next link starts.
                    await Dispatcher.Invoke(async () =>
                    {
                        var x = await ExtractAndListEmails(TempList.CurrentContent, et, ct, k, ks.QueryKeyword);
                        // ks_links belongs to the caller and collects the links for the next
                        // level.
                        ks_links.AddRange(TempList.CurrentLinks);
                        await UpdateListNext(x, et, k, ct);
                    });
                }
            }
            catch (Exception ex)
            {
                // An exception ends the remaining loop, and it is recorded with a timestamp
                // instead of being rethrown.
                ErrorLog err_log = new ErrorLog
                {
                    Err_Brief = ex.Message,
                    Err_Detail = ex.ToString(),
                    Err_Func = "On FetchThroughKeywordsAllUrlsLevel at " + DateTime.Now
                };
                err_logs.Add(err_log);
            }

        }

        private async Task FetchThroughURLsAllUrlsLevel(SearchList ks, ExtractionTask et, PauseOrCancelToken ct)
        {
            if (this.SearchListCollection.Count > 0)
            {
                string k = ks.QueryKeyword;
                // Because i starts at 1, level begins at 2. A ScanLevel of 3 runs levels 2 and 3,
                // and a ScanLevel of 1 or less runs no pass.
                for (int i = 1; i < et.ScanLevel; i++)
                {
                    if (stopProcess) { break; }

                    level = i + 1;
                    // Only the entries that share this keyword are passed on.
                    await AccessTheSenderAsyncNext(ct, et, SearchListCollection.Where(S => S.QueryKeyword.Equals(k)).ToList(), level);
                }
            }
        }

        private async Task  ExtractThroughURLsHelper(ExtractionTask et, PauseOrCancelToken ct, SearchList k)
        {
            await ct.PauseIfRequested();
            ct.CancelIfRequested();

            SearchList klTemp = await ExtractUrls(k.QueryUrl , et, ct, level);
            // Unlike the keyword walk, empty content alone ends this call, even when links were
            // found.
            if (klTemp == null || klTemp.CurrentLinks == null || string.IsNullOrEmpty(klTemp.CurrentContent)) { return; }

            await Dispatcher.Invoke(async () =>
            {
                var x = await ExtractAndListEmails(klTemp.CurrentContent, et, ct, k.QueryUrl, k.QueryKeyword);
                // This overwrites the links of the SearchList that was passed in.
                k.CurrentLinks = klTemp.CurrentLinks;
                await UpdateListNext(x, et, k.QueryUrlMask, ct);
            });
        }

    }
}
