/*
 * Lets the user narrow the leads held by MainWindow in one of three ways: by email domain, by
 * email user, or by tests on each lead's LeadId text. The domain and user tabs take the entries
 * whose DataType is "Email", group and count them, and show the groups as a checkable list. Their
 * Compile buttons rebuild the static DomainFilter or UserFilter list, and their Apply buttons hand
 * that list to MainWindow. The content tab instead filters MainWindow.EmailList itself, with one
 * rule or two joined by AND or OR, and writes the matches into MainWindow.EmailNumberFilter. Each
 * Apply or Clear stores its tab's control settings in AppsVariables and sets
 * MainWindow.FilterApplied, and Window_Loaded reads those settings back and recompiles both lists.
 */
using ObsaTra.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace ObsaTra.Dialogs
{
    public partial class EmailFilterDialog : Window
    {
        /// <summary>
        /// Default collection view of DomainFilter as bound to lstFilter.
        /// CollectionViewSource.GetDefaultView returns a view per collection instance, so every
        /// place that replaces DomainFilter with a new list fetches this view again before
        /// refreshing it.
        /// </summary>
        ICollectionView lstView;
        /// <summary>
        /// Default collection view of UserFilter as bound to lstFilterUser, fetched again whenever
        /// UserFilter is replaced, as with lstView.
        /// </summary>
        ICollectionView lstViewUser;
        /// <summary>
        /// Entries read by the domain and user queries. The content filters do not use this
        /// property; they read MainWindow.EmailList directly.
        /// </summary>
        private List<LeadDetail> EmailList { get; set; }
        /// <summary>
        /// Domain groups from the last compile, each with its entry count and a Checked flag. Being
        /// static, the list outlives the dialog instance, so a later Window_Loaded can bind it
        /// again and ApplyFilter can assign it to MainWindow.EmailDomainFilter.
        /// </summary>
        public static List<EmailDomainStats> DomainFilter { get; set; }
        /// <summary>
        /// User-name groups, kept the same way as DomainFilter and assigned to
        /// MainWindow.EmailUserFilter by ApplyFilterUser.
        /// </summary>
        public static List<EmailUserStats> UserFilter { get; set; }
        public static List<FileFilterList> FileFilter { get; set; }

        public EmailFilterDialog()
        {
            InitializeComponent();
            // Assigned once, so the domain and user queries work on whatever list
            // MainWindow.EmailList referred to when this dialog was built.
            EmailList = MainWindow.EmailList;
            // Lets the user drag the window by pressing the left button on any part of it that
            // does not mark the press as handled itself.
            this.MouseLeftButtonDown += new MouseButtonEventHandler(Window_MouseLeftButtonDown);
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Only the count boxes of the domain and user tabs get the digit filter. The content
            // tab's value boxes accept any text, and only the length rules check them for an int
            // when Apply is pressed.
            txtValue1.PreviewTextInput += onlyNumeric;
            txtValue2.PreviewTextInput += onlyNumeric;
            // Selection indexes are restored before the texts. Setting cmbCount to the range
            // choice can run cmbCount_SelectionChanged, which writes 2 and 25 into the value
            // boxes; the saved texts set on the following lines then replace those values.
            cmbFilter.SelectedIndex = AppsVariables.defFilter; cmbCount.SelectedIndex = AppsVariables.defCount;
            cmbName.SelectedIndex = AppsVariables.defName; txtName.Text = AppsVariables.strName;
            txtValue1.Text = AppsVariables.strValue1; txtValue2.Text = AppsVariables.strValue2;

            txtValueUser1.PreviewTextInput += onlyNumeric;
            txtValueUser2.PreviewTextInput += onlyNumeric;
            // Same restore order as the domain tab, so the saved user texts win over the values
            // cmbCountUser_SelectionChanged writes for the range choice.
            cmbFilterUser.SelectedIndex = AppsVariables.defFilterUser; cmbCountUser.SelectedIndex = AppsVariables.defCountUser;
            cmbNameUser.SelectedIndex = AppsVariables.defNameUser; txtNameUser.Text = AppsVariables.strNameUser;
            txtValueUser1.Text = AppsVariables.strValueUser1; txtValueUser2.Text = AppsVariables.strValueUser2;

            // The content tab only restores its settings here and rebuilds nothing, because its
            // result is the MainWindow.EmailNumberFilter list that its Apply button fills, not a
            // list shown in this dialog.
            cmbFilterContent.SelectedIndex = AppsVariables.defFilterNumber1; cmbFilterContent2.SelectedIndex = AppsVariables.defFilterNumber2;
            // The AND and OR options are always set as a pair, so after loading exactly one of
            // them is checked.
            if (AppsVariables.defFilterOepratorAnd)
            {
                OptAND.IsChecked = true; OptOR.IsChecked = false;
            }
            else
            {
                OptAND.IsChecked = false; OptOR.IsChecked = true;
            }
            txtValueContent1.Text = AppsVariables.strValueNumber1; txtValueContent2.Text = AppsVariables.strValueNumber2;

            // Both Compile handlers run here so the lists are built from the restored settings
            // before any saved list is checked below. A count box that is empty or does not hold an
            // integer makes them alert and build no list.
            btnCompileFilterUser.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
            btnCompileFilter.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
            // FilterApplied is a single flag for all three tabs: after any tab's Apply both Clear
            // buttons are shown here, and any tab's Clear resets it for every tab.
            if (MainWindow.FilterApplied)
            {
                btnClearFilter.Visibility = Visibility.Visible;
                btnClearFilterUser.Visibility = Visibility.Visible;
                // The Compile handlers above have just reassigned DomainFilter and UserFilter, so
                // these blocks bind whatever list they now hold. When a Compile handler alerted
                // and returned, that is still the list from an earlier dialog, because the
                // properties are static. A null or empty list leaves the controls as the Compile
                // step left them.
                if (DomainFilter != null && DomainFilter.Count > 0)
                {
                    lstFilter.ItemsSource = DomainFilter;
                    lstView = CollectionViewSource.GetDefaultView(DomainFilter);
                    lstView.Refresh();
                    grpFilter.Header = "Filter List : Found " + DomainFilter.Count;
                }
                if (UserFilter != null && UserFilter.Count > 0)
                {
                    lstFilterUser.ItemsSource = UserFilter;
                    lstViewUser = CollectionViewSource.GetDefaultView(UserFilter);
                    lstViewUser.Refresh();
                }
            }
        }

        /// <summary>
        /// Re-sorts DomainFilter into a new list and rebinds it. The second OrderByDescending
        /// replaces the first as the main key, but LINQ ordering is stable, so equal counts keep
        /// the checked-first order from the first pass. Example: (5, unchecked), (5, checked), (3,
        /// checked) become (5, checked), (3, checked), (5, unchecked) after the first pass and (5,
        /// checked), (5, unchecked), (3, checked) after the second. The label then shows how many
        /// rows are checked.
        /// </summary>
        void FireChecked()
        {
            DomainFilter = DomainFilter.OrderByDescending(a => a.Checked).OrderByDescending(c => c.Count).ToList(); ;
            lstFilter.ItemsSource = DomainFilter;
            ChkAll.Content = "Select All Domain [ Selected : " + DomainFilter.Where(X => X.Checked).ToList().Count + " ]";
        }

        private void lstCheckBoxex_Click(object sender, RoutedEventArgs e)
        {
            // The loop stops at the first checked row, so _count is only ever 0 or 1. ChkAll ends
            // up ticked when at least one row is checked and cleared when none is; it does not
            // track whether every row is checked.
            int _count = 0;
            foreach (EmailDomainStats result in DomainFilter)
            {
                if (result.Checked)
                {
                    _count++;
                    ChkAll.IsChecked = true;
                    break;
                }
            }
            if (_count == 0)
            {
                ChkAll.IsChecked = false;
            }
            // FireChecked rebuilds and re-sorts the list, so the row just clicked can move: rows
            // go by count, largest first, with checked rows ahead of unchecked rows of equal
            // count.
            FireChecked();
        }

        private void ChkAll_Click(object sender, RoutedEventArgs e)
        {
            // A CheckBox has already toggled its state when Click is raised, so fire is the box's
            // new state and every row is set to match it.
            bool fire = (sender as System.Windows.Controls.CheckBox).IsChecked.Value;
            foreach (EmailDomainStats item in DomainFilter)
            {
                item.Checked = fire;
            }
            FireChecked();
            // FireChecked has replaced DomainFilter with a new list, so the view is fetched for
            // that new list before it is refreshed.
            lstView = CollectionViewSource.GetDefaultView(DomainFilter);
            lstView.Refresh();
        }

        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            ApplyFilter();
        }

        void ApplyFilter()
        {
            // Setting DialogResult gives the caller of ShowDialog a true result; what it receives
            // is the domain list and the flags set below.
            DialogResult = true;
            // The list is handed over as it stands, including each row's Checked flag; rows the
            // user unticked stay in it with Checked false.
            MainWindow.EmailDomainFilter = DomainFilter;
            MainWindow.FilterApplied = true;

            // Saves the domain tab's controls so that Window_Loaded can restore them, and
            // recompile the same list, when the dialog is next opened.
            AppsVariables.defFilter = cmbFilter.SelectedIndex; AppsVariables.defCount = cmbCount.SelectedIndex;
            AppsVariables.defName = cmbName.SelectedIndex; AppsVariables.strName = txtName.Text;
            AppsVariables.strValue1 = txtValue1.Text; AppsVariables.strValue2 = txtValue2.Text;
            // Marks the domain filter as the active kind and clears the user and content flags.
            AppsVariables.filterUser = false; AppsVariables.filterDomain = true; AppsVariables.filterContent = false;

            // FilterCount goes up on each domain or user Apply; the content tab's Apply leaves it
            // unchanged.
            MainWindow.FilterCount++;
            this.Close();
        }

        private void onlyNumeric(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled cancels typed text that does not match the pattern. Text usually
            // arrives one character at a time, so in practice only a single digit passes; a lone
            // "." fails because the pattern needs a digit before it. A box can still end up empty,
            // which is why the Compile handlers check the text again with IsNumeric.
            Regex regex = new Regex("^([0-9]+(.[0-9]+)?)$");
            e.Handled = !regex.IsMatch(e.Text);
        }

        void FilterDomainCount(int Count, int CountOperator, int CountTo)
        {
            // Groups the entries whose DataType is exactly "Email" by Domain and keeps only
            // domains with more than one entry, so in count mode a domain seen once is never
            // listed, whatever the operator. GroupBy keeps keys in the order they first appear in
            // EmailList, and the stable sorts below keep that order among equal counts. The object
            // initializer runs after the constructor, so every row starts with Checked set to
            // true.
            var filterList = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() }).Where(a => a.count > 1).
                Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key });

            // CountOperator is cmbCount's selected index. 7 takes the Count largest groups and 8
            // the Count smallest; 0 to 5 compare each group's count with Count using ==, !=, >, <,
            // >= and <=; 6 keeps counts from Count to CountTo. Any other index leaves DomainFilter
            // as it was.
            if (CountOperator.Equals(7))
            {
                // Example: counts a=9, b=4, c=4, d=2 with Count 2 give [a, b] when b first appears
                // in EmailList before c. Take returns fewer rows when there are fewer groups, and
                // none when Count is zero.
                DomainFilter = filterList.OrderByDescending(x => x.Count).Take(Count).ToList();
            }
            else if (CountOperator.Equals(8))
            {
                // Ascending order, so the counts above with Count 2 give [d, b]. Single-entry
                // domains were dropped already, so the smallest count that can be listed is 2.
                DomainFilter = filterList.OrderBy(x => x.Count).Take(Count).ToList();
            }
            else if (CountOperator.Equals(0))
            {
                DomainFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count.Equals(Count)).ToList();
            }
            else if (CountOperator.Equals(1))
            {
                DomainFilter = filterList.OrderByDescending(x => x.Count).Where(x => !x.Count.Equals(Count)).ToList();
            }
            else if (CountOperator.Equals(2))
            {
                DomainFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count > Count).ToList();
            }
            else if (CountOperator.Equals(3))
            {
                DomainFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count < Count).ToList();
            }
            else if (CountOperator.Equals(4))
            {
                DomainFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count >= Count).ToList();
            }
            else if (CountOperator.Equals(5))
            {
                DomainFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count <= Count).ToList();
            }
            else if (CountOperator.Equals(6))
            {
                // Both bounds are inclusive: Count 2 and CountTo 25 keep counts 2 through 25, and
                // a lower bound above the upper one keeps nothing.
                DomainFilter = filterList.OrderByDescending(x => x.Count).
                    Where(x => x.Count >= Count && x.Count <= CountTo).ToList();
            }

            // Each branch builds a new List rather than changing the old one, so the list control
            // is rebound and the new list's default view fetched; the header then shows the number
            // of groups kept.
            lstFilter.ItemsSource = DomainFilter;
            lstView = CollectionViewSource.GetDefaultView(DomainFilter);
            lstView.Refresh();
            grpFilter.Header = "Filter List : Found " + DomainFilter.Count;
        }

        void FilterDomainName(string domain, int NameOperator)
        {
            // NameOperator is cmbName's selected index: 0 contains, 1 equals, 2 does not equal, 3
            // starts with, 4 ends with. No minimum count applies here, so domains with a single
            // entry are listed too. All tests are case-sensitive; Contains and Equals compare
            // ordinally, while StartsWith and EndsWith use the current culture.
            if (NameOperator.Equals(0))
            {
                // An empty domain text matches every domain under contains, starts with and ends
                // with, since every string contains, starts and ends with the empty string; under
                // equals it matches only an empty domain.
                DomainFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() }).Where(a => a.g.Key.Contains(domain)).
                Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).
                OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(1))
            {
                DomainFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() }).Where(a => a.g.Key.Equals(domain)).
                Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).
                OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(2))
            {
                DomainFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() }).Where(a => !a.g.Key.Equals(domain)).
                Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).
                OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(3))
            {
                DomainFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() }).Where(a => a.g.Key.StartsWith(domain)).
                Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).
                OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(4))
            {
                DomainFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                GroupBy(xx => xx.Domain).Select(g => new { g, count = g.Count() }).Where(a => a.g.Key.EndsWith(domain)).
                Select(a => new EmailDomainStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, Domain = a.g.Key }).
                OrderByDescending(x => x.Count).ToList();
            }

            // For an index outside 0 to 4 none of the branches runs, so the previous DomainFilter
            // is bound and counted again.
            lstFilter.ItemsSource = DomainFilter;
            lstView = CollectionViewSource.GetDefaultView(DomainFilter);
            lstView.Refresh();
            grpFilter.Header = "Filter List : Found " + DomainFilter.Count;
        }
        private void btnCompileFilter_Click(object sender, RoutedEventArgs e)
        {
            // && binds tighter than ||, so the alert needs count mode together with either a first
            // box that is not an int, or the range operator with a second box that is not an int.
            // Name mode skips the check, as it reads txtName as text. Example: count mode,
            // operator 6, boxes "2" and "" shows the alert and leaves the list as it was.
            if (cmbFilter.SelectedIndex.Equals(0) && (!IsNumeric(txtValue1.Text) || cmbCount.SelectedIndex.Equals(6) && !IsNumeric(txtValue2.Text)))
            {
                Fun.Alert("Oops!", "Please enter the count in numbers.", "OK").ShowDialog();
                return;
            }
            // Any cmbFilter index other than 0 goes to the name filter here, whereas the user
            // tab's handler acts on index 1 only.
            if (cmbFilter.SelectedIndex.Equals(0))
            {
                if (!cmbCount.SelectedIndex.Equals(6))
                {
                    // Only the range operator reads the second box; the other operators get 0 as
                    // CountTo, which FilterDomainCount does not use for them.
                    FilterDomainCount(Convert.ToInt32(txtValue1.Text), cmbCount.SelectedIndex, 0);
                }
                else
                {
                    FilterDomainCount(Convert.ToInt32(txtValue1.Text), cmbCount.SelectedIndex, Convert.ToInt32(txtValue2.Text));
                }
            }
            else
            {
                FilterDomainName(txtName.Text, cmbName.SelectedIndex);
            }
        }

        private void cmbCount_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Returns while txtValue2 is still null, which is the case if the combo box raises
            // SelectionChanged while the window's XAML is still being loaded.
            if (txtValue2 == null)
            {
                return;
            }
            if (cmbCount.SelectedIndex.Equals(6))
            {
                // Picking the range operator overwrites both boxes with 2 and 25, replacing what
                // the user had typed. Window_Loaded sets the saved texts after restoring the
                // index, so saved values still take the place of these.
                txtValue1.Text = "2"; txtValue2.Text = "25";
                txtValue2.Visibility = Visibility.Visible;
                lblTo.Visibility = Visibility.Visible;
            }
            else
            {
                txtValue2.Visibility = Visibility.Collapsed;
                lblTo.Visibility = Visibility.Collapsed;
            }
        }

        private void cmbFilter_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (txtValue2 == null)
            {
                return;
            }
            if (cmbFilter.SelectedIndex.Equals(0))
            {
                txtName.Visibility = Visibility.Collapsed;
                cmbName.Visibility = Visibility.Collapsed;
                txtValue1.Visibility = Visibility.Visible;
                cmbCount.Visibility = Visibility.Visible;
                // Name mode collapses the second box, so it is shown again here when returning to
                // count mode with the range operator selected.
                if (cmbCount.SelectedIndex.Equals(6))
                {
                    txtValue2.Visibility = Visibility.Visible;
                    lblTo.Visibility = Visibility.Visible;
                }
            }
            else if (cmbFilter.SelectedIndex.Equals(1))
            {
                txtName.Visibility = Visibility.Visible;
                cmbName.Visibility = Visibility.Visible;
                cmbCount.Visibility = Visibility.Collapsed;
                txtValue2.Visibility = Visibility.Collapsed;
                txtValue1.Visibility = Visibility.Collapsed;
                lblTo.Visibility = Visibility.Collapsed;
            }
        }

        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it, so this handler
            // ends the dialog with a true result without calling Close. It also resets the domain
            // tab to count mode, operator 7 and a value of 25, so the next opening compiles the 25
            // largest domain groups of more than one entry.
            DialogResult = true;
            MainWindow.FilterApplied = false;
            AppsVariables.filterDomain = false;
            AppsVariables.defFilter = 0; AppsVariables.defCount = 7;
            AppsVariables.defName = 0; AppsVariables.strName = "";
            AppsVariables.strValue1 = "25"; AppsVariables.strValue2 = "";
        }

        /// <summary>
        /// Same stable two-pass sort as FireChecked: rows end up by count, largest first, with
        /// checked rows ahead of unchecked rows of equal count, and the label counts the checked
        /// users.
        /// </summary>
        void FireCheckedUser()
        {
            UserFilter = UserFilter.OrderByDescending(a => a.Checked).OrderByDescending(c => c.Count).ToList(); ;
            lstFilterUser.ItemsSource = UserFilter;
            ChkAllUser.Content = "Select All User [ Selected : " + UserFilter.Where(X => X.Checked).ToList().Count + " ]";
        }
        
        /// <summary>
        /// Same operator numbering and matching rules as FilterDomainName, applied to each entry's
        /// User instead of its Domain; users with a single entry are listed too.
        /// </summary>
        void FilterUserName(string user, int NameOperator)
        {
            if (NameOperator.Equals(0))
            {
                UserFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                    GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() }).
                    Where(a => a.g.Key.Contains(user)).Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(1))
            {
                UserFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                    GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() }).
                    Where(a => a.g.Key.Equals(user)).Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(2))
            {
                UserFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                    GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() }).
                    Where(a => !a.g.Key.Equals(user)).Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(3))
            {
                UserFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                    GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() }).
                    Where(a => a.g.Key.StartsWith(user)).Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).OrderByDescending(x => x.Count).ToList();
            }
            else if (NameOperator.Equals(4))
            {
                UserFilter = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                    GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() }).
                    Where(a => a.g.Key.EndsWith(user)).Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, Checked = true, User = a.g.Key }).OrderByDescending(x => x.Count).ToList();
            }

            lstFilterUser.ItemsSource = UserFilter;
            lstViewUser = CollectionViewSource.GetDefaultView(UserFilter);
            lstViewUser.Refresh();
            grpFilterUser.Header = "Filter List : Found " + UserFilter.Count;
        }

        void FilterUserCount(int Count, int CountOperator, int CountTo)
        {
            // Same grouping as FilterDomainCount but by User: only users with more than one entry
            // are listed, every row starts checked, and the operator numbers mean the same.
            var filterList = EmailList.Where(E => E.DataType.Equals("Email")).ToList().
                GroupBy(xx => xx.User).Select(g => new { g, count = g.Count() }).Where(a => a.count > 1).
                Select(a => new EmailUserStats(false, a.g.Key, a.count) { Count = a.count, User = a.g.Key, Checked = true });

            if (CountOperator.Equals(7))
            {
                // Example: users with counts 7, 3 and 3 and Count 1 give only the count-7 user.
                UserFilter = filterList.OrderByDescending(x => x.Count).Take(Count).ToList();
            }
            else if (CountOperator.Equals(8))
            {
                UserFilter = filterList.OrderBy(x => x.Count).Take(Count).ToList();
            }
            else if (CountOperator.Equals(0))
            {
                UserFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count.Equals(Count)).ToList();
            }
            else if (CountOperator.Equals(1))
            {
                UserFilter = filterList.OrderByDescending(x => x.Count).Where(x => !x.Count.Equals(Count)).ToList();
            }
            else if (CountOperator.Equals(2))
            {
                UserFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count > Count).ToList();
            }
            else if (CountOperator.Equals(3))
            {
                UserFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count < Count).ToList();
            }
            else if (CountOperator.Equals(4))
            {
                UserFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count >= Count).ToList();
            }
            else if (CountOperator.Equals(5))
            {
                UserFilter = filterList.OrderByDescending(x => x.Count).Where(x => x.Count <= Count).ToList();
            }
            else if (CountOperator.Equals(6))
            {
                // Inclusive range, as in the domain version: Count 3 and CountTo 3 keep only users
                // with exactly three entries.
                UserFilter = filterList.OrderByDescending(x => x.Count).
                    Where(x => x.Count >= Count && x.Count <= CountTo).ToList();
            }

            lstFilterUser.ItemsSource = UserFilter;
            lstViewUser = CollectionViewSource.GetDefaultView(UserFilter);
            lstViewUser.Refresh();
            grpFilterUser.Header = "Filter List : Found " + UserFilter.Count;
        }

        private void btnCompileFilterUser_Click(object sender, RoutedEventArgs e)
        {
            // Same validation as the domain tab's Compile handler: only count mode checks that the
            // boxes hold ints.
            if (cmbFilterUser.SelectedIndex.Equals(0) && (!IsNumeric(txtValueUser1.Text) || cmbCountUser.SelectedIndex.Equals(6) && !IsNumeric(txtValueUser2.Text)))
            {
                Fun.Alert("Oops!", "Please enter the count in numbers.", "OK").ShowDialog();
                return;
            }
            if (cmbFilterUser.SelectedIndex.Equals(0))
            {
                if (!cmbCountUser.SelectedIndex.Equals(6))
                {
                    FilterUserCount(Convert.ToInt32(txtValueUser1.Text), cmbCountUser.SelectedIndex, 0);
                }
                else
                {
                    FilterUserCount(Convert.ToInt32(txtValueUser1.Text), cmbCountUser.SelectedIndex, Convert.ToInt32(txtValueUser2.Text));
                }
            }
            else if (cmbFilterUser.SelectedIndex.Equals(1))
            {
                // Unlike the domain handler, only index 1 reaches the name filter, so an index of
                // -1 rebuilds nothing and UserFilter keeps its previous list.
                FilterUserName(txtNameUser.Text, cmbNameUser.SelectedIndex);
            }
        }

        private void cmbFilterUser_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Same early return as cmbFilter_SelectionChanged while the controls are not yet
            // created.
            if (txtValueUser2 == null)
            {
                return;
            }
            if (cmbFilterUser.SelectedIndex.Equals(0))
            {
                txtNameUser.Visibility = Visibility.Collapsed;
                cmbNameUser.Visibility = Visibility.Collapsed;
                txtValueUser1.Visibility = Visibility.Visible;
                cmbCountUser.Visibility = Visibility.Visible;
                if (cmbCountUser.SelectedIndex.Equals(6))
                {
                    txtValueUser2.Visibility = Visibility.Visible;
                    lblToUser.Visibility = Visibility.Visible;
                }
            }
            else if (cmbFilterUser.SelectedIndex.Equals(1))
            {
                txtNameUser.Visibility = Visibility.Visible;
                cmbNameUser.Visibility = Visibility.Visible;
                cmbCountUser.Visibility = Visibility.Collapsed;
                txtValueUser2.Visibility = Visibility.Collapsed;
                txtValueUser1.Visibility = Visibility.Collapsed;
                lblToUser.Visibility = Visibility.Collapsed;
            }
        }

        private void cmbCountUser_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (txtValueUser2 == null)
            {
                return;
            }
            if (cmbCountUser.SelectedIndex.Equals(6))
            {
                // As in the domain tab, choosing the range operator resets both boxes to 2 and 25.
                txtValueUser1.Text = "2"; txtValueUser2.Text = "25";
                txtValueUser2.Visibility = Visibility.Visible;
                lblToUser.Visibility = Visibility.Visible;
            }
            else
            {
                txtValueUser2.Visibility = Visibility.Collapsed;
                lblToUser.Visibility = Visibility.Collapsed;
            }
        }

        private void lstCheckBoxesUser_Click(object sender, RoutedEventArgs e)
        {
            // Same as lstCheckBoxex_Click: ChkAllUser is ticked when at least one user row is
            // checked and cleared when none is.
            int _count = 0;
            foreach (EmailUserStats result in UserFilter)
            {
                if (result.Checked)
                {
                    _count++;
                    ChkAllUser.IsChecked = true;
                    break;
                }
            }
            if (_count == 0)
            {
                ChkAllUser.IsChecked = false;
            }
            FireCheckedUser();
        }

        private void ChkAllUser_Click(object sender, RoutedEventArgs e)
        {
            // The click has already toggled the box, so fire is its new state and every user row
            // is set to it.
            bool fire = (sender as System.Windows.Controls.CheckBox).IsChecked.Value;
            foreach (var item in UserFilter)
            {
                item.Checked = fire;
            }
            FireCheckedUser();
            // FireCheckedUser replaced UserFilter with a new list, so the view is fetched for that
            // list before refreshing.
            lstViewUser = CollectionViewSource.GetDefaultView(UserFilter);
            lstViewUser.Refresh();
        }

        private void ExitBtnUser_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnClearFilterUser_Click(object sender, RoutedEventArgs e)
        {
            // Same effect as the domain Clear handler for the user tab: the dialog closes with a
            // true result, FilterApplied is cleared for all tabs, and the next opening compiles
            // the 25 largest user groups.
            DialogResult = true;
            MainWindow.FilterApplied = false;
            AppsVariables.filterUser = false;
            AppsVariables.defFilterUser = 0; AppsVariables.defCountUser = 7;
            AppsVariables.defNameUser = 0; AppsVariables.strNameUser = "";
            AppsVariables.strValueUser1 = "25"; AppsVariables.strValueUser2 = "";
        }

        private void btnApplyFilterUser_Click(object sender, RoutedEventArgs e)
        {
            ApplyFilterUser();
        }

        void ApplyFilterUser()
        {
            // Mirrors ApplyFilter: the whole UserFilter list, including unticked rows with Checked
            // false, is assigned to MainWindow.EmailUserFilter.
            DialogResult = true;
            MainWindow.EmailUserFilter = UserFilter;
            MainWindow.FilterApplied = true;

            AppsVariables.defFilterUser = cmbFilterUser.SelectedIndex; AppsVariables.defCountUser = cmbCountUser.SelectedIndex;
            AppsVariables.defNameUser = cmbNameUser.SelectedIndex; AppsVariables.strNameUser = txtNameUser.Text;
            AppsVariables.strValueUser1 = txtValueUser1.Text; AppsVariables.strValueUser2 = txtValueUser2.Text;
            // Marks the user filter as the active kind and clears the domain and content flags.
            AppsVariables.filterUser = true; AppsVariables.filterDomain = false; AppsVariables.filterContent = false;

            MainWindow.FilterCount++;
            this.Close();
        }

        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }


        private void btnApplyFilterContent_Click(object sender, RoutedEventArgs e)
        {
            // Indexes 7 and 8 are the length rules, the only ones whose value must be a number;
            // for them the first box must be non-empty and convert to an int. Example: index 7
            // with "12" passes, while "12a" shows the second message and puts focus back on the
            // box.
            if (cmbFilterContent.SelectedIndex.Equals(7) || cmbFilterContent.SelectedIndex.Equals(8))
            {
                if (txtValueContent1.Text.Equals(""))
                {
                    lblErrorFilter1.Text = "Please enter number of digit."; lblErrorFilter1.Visibility = Visibility.Visible;
                    FocusManager.SetFocusedElement(this, txtValueContent1);
                    return;
                }
                else
                {
                    if (!IsNumeric(txtValueContent1.Text))
                    {
                        lblErrorFilter1.Text = "Please enter length in numeric."; lblErrorFilter1.Visibility = Visibility.Visible;
                        FocusManager.SetFocusedElement(this, txtValueContent1);
                        return;
                    }
                }
            }
            // An empty second box means a single rule: the first combo's index goes to FilterOne
            // unchanged, because FilterOne reads it in the combo's own numbering.
            if (txtValueContent2.Text.Equals(""))
            {
                FilterOne(txtValueContent1.Text, cmbFilterContent.SelectedIndex);
            }
            else
            {
                // The second rule's value is checked only for its length rules, in the same way as
                // the first rule's.
                if (cmbFilterContent2.SelectedIndex.Equals(7) || cmbFilterContent2.SelectedIndex.Equals(8))
                {
                    if (txtValueContent2.Text.Equals(""))
                    {
                        lblErrorFilter2.Text = "Please enter number of digit."; lblErrorFilter2.Visibility = Visibility.Visible;
                        lblErrorFilter1.Visibility = Visibility.Collapsed;
                        FocusManager.SetFocusedElement(this, txtValueContent2);
                        return;
                    }
                    else
                    {
                        if (!IsNumeric(txtValueContent2.Text))
                        {
                            lblErrorFilter2.Text = "Please enter length in numeric."; lblErrorFilter2.Visibility = Visibility.Visible;
                            lblErrorFilter1.Visibility = Visibility.Collapsed;
                            FocusManager.SetFocusedElement(this, txtValueContent2);
                            return;
                        }
                    }
                }
                // The two-rule helpers number the first box's operators in their own order.
                int NameOperator = new[] { 0, 5, 1, 2, 3, 6, 4, 7, 8 }[cmbFilterContent.SelectedIndex];
                // Example of the mapping above: first-box index 5 becomes 6, which the helpers
                // read as does not start with, and index 2 becomes 1, equals. The second box's
                // index is passed unchanged, since the dispatchers read it in the combo's own
                // numbering. OptOR selects the OR dispatcher; otherwise both rules must hold.
                if (OptOR.IsChecked == true)
                {
                    FilterNumberBothOr(txtValueContent1.Text, NameOperator, cmbFilterContent2.SelectedIndex, txtValueContent2.Text);
                }
                else
                {
                    FilterNumberBothAnd(txtValueContent1.Text, NameOperator, cmbFilterContent2.SelectedIndex, txtValueContent2.Text);
                }
            }
            // Reached only when no check returned early; the matches are already in
            // MainWindow.EmailNumberFilter, and ApplyFilterContent saves the settings and closes.
            ApplyFilterContent();
        }

        void ApplyFilterContent()
        {
            // Unlike the domain and user Apply paths, this assigns no list to MainWindow and
            // leaves FilterCount unchanged; the result is the EmailNumberFilter list the filter
            // methods have just filled.
            DialogResult = true;
            MainWindow.FilterApplied = true;

            AppsVariables.defFilterNumber1 = cmbFilterContent.SelectedIndex; AppsVariables.defFilterNumber2 = cmbFilterContent2.SelectedIndex;
            // Saves the content tab's rules so Window_Loaded can restore them; the AND flag comes
            // from OptAND, so saving with OR chosen stores false.
            AppsVariables.defFilterOepratorAnd = OptAND.IsChecked.Value; AppsVariables.strValueNumber1 = txtValueContent1.Text; AppsVariables.strValueNumber2 = txtValueContent2.Text;
            // Marks the content filter as the active kind and clears the user and domain flags.
            AppsVariables.filterContent = true; AppsVariables.filterUser = false; AppsVariables.filterDomain = false;

            this.Close();
        }

        /// <summary>
        /// The whole box must convert to an int, so "12" counts as numeric, while "1.5", "1x5" and
        /// digits beyond int's range do not. Callers that need the int still parse the text with
        /// Convert.ToInt32.
        /// </summary>
        bool IsNumeric(string value)
        {
            return int.TryParse(value, out _);
        }

        /// <summary>
        /// Clears EmailNumberFilter first, so it holds only this call's matches. Every entry in
        /// MainWindow.EmailList is tested, whatever its DataType, unlike the domain and user tabs.
        /// NameOperator is the first combo's index: 0 contains, 1 does not contain, 2 equals, 3
        /// does not equal, 4 starts with, 5 does not start with, 6 ends with, 7 has length, 8 does
        /// not have length. An index outside 0 to 8 leaves the list empty.
        /// </summary>
        void FilterOne(string domain, int NameOperator)
        {
            MainWindow.EmailNumberFilter.Clear();
            if (NameOperator.Equals(0))
            {
                // AddRange appends the matches in EmailList order. Example: text "45" keeps "4455"
                // and drops "5544".
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain)));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain)));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain)));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain)));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain)));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain)));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain)));
            }
            else if (NameOperator.Equals(7))
            {
                // Length text that does not parse as an int falls back to 10. IsNumeric lets only
                // ints through, so Apply never reaches the fallback.
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                // Example: with "10" typed, an ID "9876543210" has length 10 and is kept, while
                // "12345" is not.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len)));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                // The negated length rule keeps every ID whose length differs; with "10" typed,
                // "12345" is kept and "9876543210" is dropped.
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len)));
            }
        }

        /// <summary>
        /// Clears EmailNumberFilter once and lets a single helper add to it; the helpers never
        /// clear it, so calling one directly would append to the last result. NameOperator2 is the
        /// second combo's own index: 0 and 1, 2 and 3, 4 and 5, and 7 and 8 each pick one helper,
        /// with true for the positive rule and false for its negation, while 6 picks the ends-with
        /// helper with true.
        /// </summary>
        void FilterNumberBothAnd(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            MainWindow.EmailNumberFilter.Clear();
            if (NameOperator2.Equals(0))
            {
                FilterBothAndContains(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(1))
            {
                FilterBothAndContains(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(2))
            {
                FilterBothAndEqualsTo(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(3))
            {
                FilterBothAndEqualsTo(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(4))
            {
                FilterBothAndBeginWith(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(5))
            {
                FilterBothAndBeginWith(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(6))
            {
                FilterBothAndEndWith(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(7))
            {
                FilterBothAndNumberLength(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(8))
            {
                FilterBothAndNumberLength(domain, NameOperator, domain2, false);
            }
        }

        /// <summary>
        /// Each branch applies the first rule as mapped in btnApplyFilterContent_Click (0 contains,
        /// 1 equals, 2 does not equal, 3 starts with, 4 ends with, 5 does not contain, 6 does not
        /// start with, 7 has length, 8 does not have length) and requires the Contains test on
        /// domain2 to equal not. == binds tighter than &amp;&amp;, so each condition reads first
        /// rule &amp;&amp; (second test == not). Example: starts with "98", second value "00", not
        /// false keeps "9812" but not "9800".
        /// </summary>
        void FilterBothAndContains(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) && E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) && E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) && E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) && E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) && E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) && E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) && E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) && E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) && E.LeadId.Contains(domain2) == not));
            }
        }

        /// <summary>
        /// Same first-rule numbering as FilterBothAndContains; the second test is an exact, ordinal
        /// match with domain2. With not true an ID must equal domain2, so first rule equals "123"
        /// with second "124" keeps nothing, while not false keeps IDs equal to "123" that differ
        /// from "124".
        /// </summary>
        void FilterBothAndEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) && E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) && E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) && E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) && E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) && E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) && E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) && E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) && E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) && E.LeadId.Equals(domain2) == not));
            }
        }

        /// <summary>
        /// The second test is StartsWith(domain2), which uses the current culture. Example with not
        /// true: first rule ends with "9" and second value "55" keep "5519" but not "6559".
        /// </summary>
        void FilterBothAndBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) && E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) && E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) && E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) && E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) && E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) && E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) && E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) && E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) && E.LeadId.StartsWith(domain2) == not));
            }
        }

        /// <summary>
        /// Both calls in this class pass true, as the second combo offers ends with but no negation
        /// of it. Example: first rule contains "7" and second value "00" keep "1700" but not
        /// "1800".
        /// </summary>
        void FilterBothAndEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) && E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) && E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) && E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) && E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) && E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) && E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) && E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) && E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) && E.LeadId.EndsWith(domain2) == not));
            }
        }

        /// <summary>
        /// The second value arrives as text in domain3 and is parsed once, before any branch, into
        /// the int domain2 that the length test uses, falling back to 10 like the first rule's
        /// length. With two length rules the AND holds only if they agree: first rule length 10
        /// with second length 12 keeps nothing, while second rule does-not-have-length 12 (not
        /// false) keeps every ID of length 10.
        /// </summary>
        void FilterBothAndNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            int domain2 = 10;
            try { domain2 = Convert.ToInt32(domain3); } catch { }
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) && E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) && E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) && E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) && E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) && E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) && E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) && E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) && E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) && E.LeadId.Length.Equals(domain2) == not));
            }
        }

        /// <summary>
        /// Same dispatch as FilterNumberBothAnd, to the OR helpers; EmailNumberFilter is cleared
        /// here for the same reason, since none of those helpers clears it.
        /// </summary>
        void FilterNumberBothOr(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            MainWindow.EmailNumberFilter.Clear();
            if (NameOperator2.Equals(0))
            {
                FilterBothOrContains(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(1))
            {
                FilterBothOrContains(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(2))
            {
                FilterBothOrdEqualsTo(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(3))
            {
                FilterBothOrdEqualsTo(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(4))
            {
                FilterBothOrBeginWith(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(5))
            {
                FilterBothOrBeginWith(domain, NameOperator, domain2, false);
            }
            else if (NameOperator2.Equals(6))
            {
                FilterBothOrEndWith(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(7))
            {
                FilterBothOrNumberLength(domain, NameOperator, domain2, true);
            }
            else if (NameOperator2.Equals(8))
            {
                FilterBothOrNumberLength(domain, NameOperator, domain2, false);
            }
        }

        /// <summary>
        /// Same numbering as the AND helpers, but each condition reads first rule || (second test
        /// == not), since == binds tighter than ||. Where tests each entry once, so an entry
        /// meeting both rules is still added only once. Example: contains "12", second value "99",
        /// not false: "1299" passes on the first rule, "5550" passes because it lacks "99", and
        /// "5599" is dropped.
        /// </summary>
        void FilterBothOrContains(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) || E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) || E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) || E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) || E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) || E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) || E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) || E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) || E.LeadId.Contains(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) || E.LeadId.Contains(domain2) == not));
            }
        }

        /// <summary>
        /// With not false the second test passes every ID that differs from domain2, so the OR
        /// keeps all IDs except those equal to domain2 that also fail the first rule. Example:
        /// first rule starts with "1" and second does not equal "555": only "555" itself is
        /// dropped.
        /// </summary>
        void FilterBothOrdEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) || E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) || E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) || E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) || E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) || E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) || E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) || E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) || E.LeadId.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) || E.LeadId.Equals(domain2) == not));
            }
        }

        /// <summary>
        /// Example with not true: first rule ends with "0" and second value "44" keep "4401",
        /// "1230" and "4410", and drop "1234", which meets neither rule.
        /// </summary>
        void FilterBothOrBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) || E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) || E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) || E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) || E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) || E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) || E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) || E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) || E.LeadId.StartsWith(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) || E.LeadId.StartsWith(domain2) == not));
            }
        }

        /// <summary>
        /// Keeps IDs that meet the first rule or end with domain2. Example: first rule equals "100"
        /// and second value "99" keep "100" and "4599" and drop "1000".
        /// </summary>
        void FilterBothOrEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) || E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) || E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) || E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) || E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) || E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) || E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) || E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) || E.LeadId.EndsWith(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) || E.LeadId.EndsWith(domain2) == not));
            }
        }

        /// <summary>
        /// Parses the second value as FilterBothAndNumberLength does. Two length rules under OR:
        /// first rule length 10 and second does-not-have-length 12 (not false) drop only IDs of
        /// length 12, since any other length passes the second test.
        /// </summary>
        void FilterBothOrNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            int domain2 = 10;
            try { domain2 = Convert.ToInt32(domain3); } catch { }

            if (NameOperator.Equals(0))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Contains(domain) || E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Equals(domain) || E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Equals(domain) || E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.StartsWith(domain) || E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.EndsWith(domain) || E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Contains(domain) || E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.StartsWith(domain) || E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => E.LeadId.Length.Equals(len) || E.LeadId.Length.Equals(domain2) == not));
            }
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try { len = Convert.ToInt32(domain); } catch { }
                MainWindow.EmailNumberFilter.AddRange(MainWindow.EmailList.Where(E => !E.LeadId.Length.Equals(len) || E.LeadId.Length.Equals(domain2) == not));
            }
        }

        private void btnClearFilterContent_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a true result, clears FilterApplied for all tabs and resets
            // the content tab to index 0 for both rules, AND, and empty values. The entries
            // already in MainWindow.EmailNumberFilter are left as they are by this handler.
            DialogResult = true;
            MainWindow.FilterApplied = false;
            AppsVariables.defFilterNumber1 = 0; AppsVariables.defFilterNumber2 = 0; AppsVariables.defFilterOepratorAnd = true;
            AppsVariables.strValueNumber1 = "";
            AppsVariables.strValueNumber2 = "";
            AppsVariables.filterContent = false;
        }
    }
}
