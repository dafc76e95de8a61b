/*
 * Builds a filtered view of the leads in MainWindow.EmailList by testing each entry's EmailId text
 * against one or two conditions chosen in the dialog, and writes the matches into
 * MainWindow.EmailNumberFilter. Window_Loaded restores the last choices from AppsVariables. The
 * apply button validates the value boxes, then routes to FilterOne for a single condition, or to
 * FilterNumberBothAnd or FilterNumberBothOr, which pick a helper by the second operator and let
 * that helper branch on the first. Each route clears EmailNumberFilter once and then fills it with
 * one AddRange, so the helpers rely on that earlier clear. ApplyFilter saves the choices back to
 * AppsVariables and sets MainWindow.FilterApplied, and the clear button resets those saved values.
 */
using ObsaTra.Models;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;

namespace ObsaTra.Dialogs
{
    /// <summary>
    /// Interaction logic for NumberFilterDialog.xaml
    /// </summary>
    public partial class NumberFilterDialog : Window
    {
        /// <summary>
        /// Holds the list reference that MainWindow.EmailList has when the dialog is built; the
        /// filter methods below read MainWindow.EmailList directly rather than this property.
        /// </summary>
        private List<LeadDetail> EmailList { get; set; }
        public static List<EmailDomainStats> DomainFilter { get; set; }
        public NumberFilterDialog()
        {
            InitializeComponent();
            EmailList = MainWindow.EmailList;
            // Pressing the left button on any part of the window that no control handles starts
            // DragMove, so the borderless body itself can be used to move the dialog.
            this.MouseLeftButtonDown += new MouseButtonEventHandler(Window_MouseLeftButtonDown);
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Restores the dialog to the last applied state: both operator indices, the AND/OR choice
        /// and both value texts come from AppsVariables, which ApplyFilter writes and
        /// btnClearFilter_Click resets to index 0, AND and empty texts.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            cmbFilterContent.SelectedIndex = AppsVariables.defFilterNumber1;
            cmbFilterContent2.SelectedIndex = AppsVariables.defFilterNumber2;
            // Exactly one option ends up checked, so the OptOR test in btnApplyFilter_Click always
            // sees a definite choice after loading.
            if (AppsVariables.defFilterOepratorAnd)
            {
                OptAND.IsChecked = true;
                OptOR.IsChecked = false;
            }
            else
            {
                OptAND.IsChecked = false;
                OptOR.IsChecked = true;
            }
            txtValueContent1.Text = AppsVariables.strValueNumber1;
            txtValueContent2.Text = AppsVariables.strValueNumber2;

            // The clear button is only made visible when a filter is already in effect; otherwise
            // it keeps whatever visibility it had.
            if (MainWindow.FilterApplied == true)
                this.btnClearFilterContent.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Closes without setting DialogResult, leaving EmailNumberFilter, FilterApplied and the
        /// saved choices as they were.
        /// </summary>
        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Validates the value boxes, rebuilds EmailNumberFilter through one of three routes and
        /// then saves the choices with ApplyFilter. The second condition is only used when the
        /// second box has text, whatever cmbFilterContent2 shows. Any validation failure returns
        /// before a filter method clears EmailNumberFilter, so the previous result stays intact and
        /// the dialog stays open.
        /// </summary>
        private void btnApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            // Check if first fields vadlide
            if (cmbFilterContent.SelectedIndex.Equals(7) || cmbFilterContent.SelectedIndex.Equals(8))
            {
                // Indices 7 and 8 are the two length operators, which need a whole number: an
                // empty box or text that fails IsNumeric shows a message under the first box,
                // moves focus there and leaves. Any other operator accepts any text, including an
                // empty one.
                if (!txtValueContent1.Text.Equals(""))
                {
                    if (!IsNumeric(txtValueContent1.Text))
                    {
                        lblErrorFilter1.Text = "Please enter length in numeric.";
                        lblErrorFilter1.Visibility = Visibility.Visible;
                        FocusManager.SetFocusedElement(this, txtValueContent1);
                        return;
                    }
                }
                else
                {
                    lblErrorFilter1.Text = "Please enter number of digit.";
                    lblErrorFilter1.Visibility = Visibility.Visible;
                    FocusManager.SetFocusedElement(this, txtValueContent1);
                    return;
                }
            }
            // Check if two filter
            if (!txtValueContent2.Text.Equals(""))
            {
                // Check if second fields vadlide
                if (cmbFilterContent2.SelectedIndex.Equals(7) || cmbFilterContent2.SelectedIndex.Equals(8))
                {
                    if (!txtValueContent2.Text.Equals(""))
                    {
                        if (!IsNumeric(txtValueContent2.Text))
                        {
                            // An error on the second box also hides the first box's message, so
                            // only one message shows at a time.
                            lblErrorFilter2.Text = "Please enter length in numeric.";
                            lblErrorFilter2.Visibility = Visibility.Visible;
                            lblErrorFilter1.Visibility = Visibility.Collapsed;
                            FocusManager.SetFocusedElement(this, txtValueContent2);
                            return;
                        }
                    }
                    else
                    {
                        lblErrorFilter2.Text = "Please enter number of digit.";
                        lblErrorFilter2.Visibility = Visibility.Visible; 
                        lblErrorFilter1.Visibility = Visibility.Collapsed;
                        FocusManager.SetFocusedElement(this, txtValueContent2);
                        return; 
                    }
                }
                // The two-condition helpers number the first box's operators in their own order.
                int NameOperator = new[] { 0, 5, 1, 2, 3, 6, 4, 7, 8 }[cmbFilterContent.SelectedIndex];
                // Check if AND or OR
                if (OptOR.IsChecked == true)
                {
                    // Or
                    FilterNumberBothOr(txtValueContent1.Text, NameOperator, cmbFilterContent2.SelectedIndex, txtValueContent2.Text);
                }
                else
                {
                    // And
                    FilterNumberBothAnd(txtValueContent1.Text, NameOperator, cmbFilterContent2.SelectedIndex, txtValueContent2.Text);
                }
            }
            else
            {
                // One Filter
                FilterOne(txtValueContent1.Text, cmbFilterContent.SelectedIndex);
            }
            // Reached only after one of the filter methods has rebuilt EmailNumberFilter;
            // ApplyFilter then records the state and closes the dialog.
            ApplyFilter();
        }
        // Apply Filter
        private void ApplyFilter()
        {
            // For a window shown with ShowDialog, DialogResult is the value ShowDialog hands back
            // to the caller. The values saved below are what Window_Loaded reads the next time the
            // dialog opens.
            this.DialogResult = true;
            MainWindow.FilterApplied = true;
            // Save Filter
            AppsVariables.defFilterNumber1 = cmbFilterContent.SelectedIndex;
            AppsVariables.defFilterNumber2 = cmbFilterContent2.SelectedIndex;
            AppsVariables.defFilterOepratorAnd = (bool)OptAND.IsChecked;
            AppsVariables.strValueNumber1 = txtValueContent1.Text;
            AppsVariables.strValueNumber2 = txtValueContent2.Text;
            // Together these mark a number filter as the active one in the shared settings.
            AppsVariables.filterContent = true;
            AppsVariables.filter= "number";
            this.Close();
        }
        // Check Numeric
        private void onlyNumeric(System.Object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // A one-character entry matches only if it is a digit, so a letter, a minus sign or a
            // lone dot fails. Handled is then set true, which keeps the text out of the box when
            // this runs on the preview text-input route.
            var filter = new Regex("^([0-9]+(.[0-9]+)?)$");
            e.Handled = !filter.IsMatch(e.Text);
        }
        // Check Numeric Filter
        private bool IsNumeric(string value)
        {
            // The whole text must convert to an int: "12" passes, while an empty string, "1.5",
            // "1x5" and digits beyond int's range fail.
            return int.TryParse(value, out _);
        }
        // Apply Filter Number
        // One Filter
        private void FilterOne(string domain, int NameOperator)
        {
            // NameOperator here is the raw cmbFilterContent index, branched in this order: 0
            // Contains, 1 NotContains, 2 EqualsTo, 3 NotEqualsTo, 4 StartsWith, 5 NotStartsWith, 6
            // EndsWith, 7 length equal, 8 length not equal. The list is cleared first so that
            // exactly one branch fills it; an index outside 0 to 8 leaves it empty.
            MainWindow.EmailNumberFilter.Clear();
            // Contains
            if (NameOperator.Equals(0))
            {
                // String.Contains compares ordinally and finds an empty value in every string, so
                // Contains with an empty box keeps every entry and NotContains with an empty box
                // keeps none.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where E.EmailId.Contains(domain)
                    select E
                    );
            }
            // NotContains
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where !E.EmailId.Contains(domain)
                    select E
                    );
            }
            // EqualsTo
            else if (NameOperator.Equals(2))
            {
                // Equals is an exact, case-sensitive match of the whole EmailId, so "9876" keeps
                // only an EmailId of exactly "9876", not "98765".
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where E.EmailId.Equals(domain)
                    select E
                    );
            }
            // NotEqualsTo
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where !E.EmailId.Equals(domain)
                    select E
                    );
            }
            // StartsWith
            else if (NameOperator.Equals(4))
            {
                // StartsWith(string) uses the current culture's comparison, and an empty value
                // counts as a prefix of every entry.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where E.EmailId.StartsWith(domain)
                    select E
                    );
            }
            // NotStartsWith
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where !E.EmailId.StartsWith(domain)
                    select E
                    );
            }
            // EndsWith
            else if(NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where E.EmailId.EndsWith(domain)
                    select E
                    );
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                // len starts at 10 and keeps that value if Convert.ToInt32 throws. The click
                // handler has already required text that int.TryParse accepts, so on that path the
                // conversion succeeds.
                int len = 10;
                try
                {
                    len= Convert.ToInt32(domain);
                }
                catch
                {}
                // Length counts the characters of EmailId: with "10", "0123456789" is kept and
                // "012345678" is not. IsNumeric accepts "-3", and because no length is negative
                // that value keeps nothing here.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where E.EmailId.Length.Equals(len)
                    select E
                    );
            }
            // NotNumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                // The negated form keeps every entry whose length differs, so "-3" keeps the whole
                // list.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where !E.EmailId.Length.Equals(len)
                    select E
                    );
            }
        }
        // Two filter
        // And
        private void FilterNumberBothAnd(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            // NameOperator arrives already translated by the lookup in btnApplyFilter_Click. For
            // example, the first box's NotContains (index 1) becomes 5 and EndsWith (index 6)
            // becomes 4, matching the branch order the helpers use. NameOperator2 is still the raw
            // cmbFilterContent2 index. This route is taken whenever OptOR is not checked.
            MainWindow.EmailNumberFilter.Clear();
            // Contains
            if (NameOperator2.Equals(0))
            {
                // Each pair of second-box indices shares one helper, and the last argument is true
                // for the positive test and false for its negation. EndsWith, index 6, is only
                // ever passed true.
                FilterBothAndContains(domain, NameOperator, domain2, true);
            }
            // NotContains
            else if (NameOperator2.Equals(1))
            {
                FilterBothAndContains(domain, NameOperator, domain2, false);
            }
            // EqualsTo
            else if (NameOperator2.Equals(2))
            {
                FilterBothAndEqualsTo(domain, NameOperator, domain2, true);
            }
            // NotEqualsTo
            else if (NameOperator2.Equals(3))
            {
                FilterBothAndEqualsTo(domain, NameOperator, domain2, false);
            }
            // StartsWith
            else if (NameOperator2.Equals(4))
            {
                FilterBothAndBeginWith(domain, NameOperator, domain2, true);
            }
            // NotStartsWith
            else if (NameOperator2.Equals(5))
            {
                FilterBothAndBeginWith(domain, NameOperator, domain2, false);
            }
            // EndWith
            else if (NameOperator2.Equals(6))
            {
                FilterBothAndEndWith(domain, NameOperator, domain2, true);
            }
            // NumberLength
            else if (NameOperator2.Equals(7))
            {
                FilterBothAndNumberLength(domain, NameOperator, domain2, true);
            }
            // Not NumberLength
            else if (NameOperator2.Equals(8))
            {
                FilterBothAndNumberLength(domain, NameOperator, domain2, false);
            }
        }
        // Contains
        private void FilterBothAndContains(string domain, int NameOperator, string domain2, bool not)
        {
            // Contains
            if (NameOperator.Equals(0))
            {
                // NameOperator follows the helper order: 0 Contains, 1 EqualsTo, 2 NotEqualsTo, 3
                // StartsWith, 4 EndsWith, 5 NotContains, 6 NotStartsWith, 7 and 8 length. Every
                // branch keeps an entry only when the first test holds and the Contains(domain2)
                // result equals not. For example, with first Contains "98" and second NotContains
                // "00" (not false), "98765" is kept and "98001" is dropped.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Contains(domain) && (E.EmailId.Contains(domain2) == not) select E);
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Equals(domain) && (E.EmailId.Contains(domain2) == not) select E);
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                // With not false, NotEqualsTo paired with NotContains keeps entries that differ
                // from domain and do not contain domain2.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Equals(domain) && (E.EmailId.Contains(domain2) == not) select E);
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.StartsWith(domain) && (E.EmailId.Contains(domain2) == not) select E);
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.EndsWith(domain) && (E.EmailId.Contains(domain2) == not) select E);
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                // NotContains on both sides (not false) keeps only entries containing neither
                // value, e.g. neither "98" nor "00".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Contains(domain) && (E.EmailId.Contains(domain2) == not) select E);
            }
            // Not StartsWith
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.StartsWith(domain) && (E.EmailId.Contains(domain2) == not) select E);
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                // The first box's text becomes the length here, while domain2 stays a string and
                // is only used in Contains.
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) && (E.EmailId.Contains(domain2) == not) )
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) && (E.EmailId.Contains(domain2) == not))
                    select E
                    );
            }
        }
        // EqualsTo
        private void FilterBothAndEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            // Contains
            if (NameOperator.Equals(0))
            {
                // Same branch order as FilterBothAndContains, with Equals(domain2) as the second
                // test. With not true the entry must equal domain2 exactly: first StartsWith "12"
                // and second EqualsTo "1234" keep only "1234".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Contains(domain) && (E.EmailId.Equals(domain2) == not) select E);
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                // EqualsTo paired with EqualsTo keeps nothing unless both boxes hold the same
                // text, since one EmailId cannot equal two different values.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Equals(domain) && (E.EmailId.Equals(domain2) == not) select E);
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                // With not false, NotEqualsTo on both sides keeps every entry equal to neither
                // value, e.g. everything except "1234" and "5555".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Equals(domain) && (E.EmailId.Equals(domain2) == not) select E);
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.StartsWith(domain) && (E.EmailId.Equals(domain2) == not) select E);
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.EndsWith(domain) && (E.EmailId.Equals(domain2) == not) select E);
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Contains(domain) && (E.EmailId.Equals(domain2) == not) select E);
            }
            // NotStartsWith
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.StartsWith(domain) && (E.EmailId.Equals(domain2) == not) select E);
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                // A length first condition with an EqualsTo second condition keeps only domain2
                // itself, and only when its length is len: "12345" with length "5" is kept, but
                // with length "4" nothing is.
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) && (E.EmailId.Equals(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) && (E.EmailId.Equals(domain2) == not))
                    select E
                    );
            }
        }
        // BeginWith
        private void FilterBothAndBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            // Contains
            if (NameOperator.Equals(0))
            {
                // The second test is StartsWith(domain2). With an empty domain2 it is true for
                // every entry, so not true reduces the result to the first condition alone and not
                // false leaves nothing.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Contains(domain) && (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Equals(domain) && (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Equals(domain) && (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                // StartsWith paired with StartsWith keeps entries with both prefixes: "91" and "9"
                // keep entries starting "91", while "91" and "92" keep none.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.StartsWith(domain) && (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.EndsWith(domain) && (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Contains(domain) && (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // NotStartsWith
            else if (NameOperator.Equals(6))
            {
                // NotStartsWith on both sides (not false) keeps entries that start with neither
                // prefix.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.StartsWith(domain) && (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                // For example, length "10" with StartsWith "9" keeps ten-character entries
                // beginning with 9.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) && (E.EmailId.StartsWith(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) && (E.EmailId.StartsWith(domain2) == not))
                    select E
                    );
            }
        }
        // EndWith
        private void FilterBothAndEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            // Contains
            if (NameOperator.Equals(0))
            {
                // Only ever called with not true, since the second box has no negated EndsWith. An
                // entry must pass the first test and end with domain2, e.g. first StartsWith "91"
                // and second EndsWith "00" keep "9100" and drop "9101".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Contains(domain) && (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Equals(domain) && (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Equals(domain) && (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.StartsWith(domain) && (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                // EndsWith paired with EndsWith keeps entries with both suffixes, e.g. "00" and
                // "0" keep entries ending in "00".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.EndsWith(domain) && (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Contains(domain) && (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // NotStartsWith
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.StartsWith(domain) && (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                // Length "4" with EndsWith "00" keeps four-character entries such as "1200".
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) && (E.EmailId.EndsWith(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) && (E.EmailId.EndsWith(domain2) == not))
                    select E
                    );
            }
        }
        // NumberLength
        void FilterBothAndNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            // Here the second box's text is the length: domain3 is converted once into the int
            // domain2 before any branch, and stays 10 if the conversion throws. Each branch then
            // requires that the result of comparing EmailId.Length with domain2 equal not.
            int domain2 = 10;
            try
            {
                domain2 = Convert.ToInt32(domain3);
            }
            catch
            { }
            // Contains
            if (NameOperator.Equals(0))
            {
                // For example, Contains "98" with second length "10" (not true) keeps
                // ten-character entries that contain "98".
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Contains(domain) && (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Equals(domain) && (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Equals(domain) && (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.StartsWith(domain) && (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(
                   from E in MainWindow.EmailList
                   where (E.EmailId.EndsWith(domain) && (E.EmailId.Length.Equals(domain2) == not))
                   select E
                   );
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                // NotContains with a negated length (not false) keeps entries lacking domain whose
                // length is anything but domain2.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Contains(domain) && (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // NotStartsWith
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.StartsWith(domain) && (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                // Both conditions are lengths here. First length 10 and second not-length 12 (not
                // false) keep every ten-character entry, while first length 10 and second length
                // 12 (not true) keep none, since no entry has both lengths.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) && (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) && (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
        }
        // Or
        private void FilterNumberBothOr(string domain, int NameOperator, int NameOperator2, string domain2)
        {
            // Mirrors FilterNumberBothAnd, taking the same translated NameOperator and raw
            // NameOperator2, but the chosen helper joins the two tests with OR. The clear happens
            // here once, before the helper's single AddRange.
            MainWindow.EmailNumberFilter.Clear();
            // Contains
            if (NameOperator2.Equals(0))
            {
                FilterBothOrContains(domain, NameOperator, domain2, true);
            }
            // NotContains
            else if (NameOperator2.Equals(1))
            {
                FilterBothOrContains(domain, NameOperator, domain2, false);
            }
            // EqualsTo
            else if (NameOperator2.Equals(2))
            {
                FilterBothOrdEqualsTo(domain, NameOperator, domain2, true);
            }
            // NotEqualsTo
            else if (NameOperator2.Equals(3))
            {
                FilterBothOrdEqualsTo(domain, NameOperator, domain2, false);
            }
            // StartsWith
            else if (NameOperator2.Equals(4))
            {
                FilterBothOrBeginWith(domain, NameOperator, domain2, true);
            }
            // NotStartsWith
            else if (NameOperator2.Equals(5))
            {
                FilterBothOrBeginWith(domain, NameOperator, domain2, false);
            }
            // EndWith
            else if (NameOperator2.Equals(6))
            {
                FilterBothOrEndWith(domain, NameOperator, domain2, true);
            }
            // NumberLength
            else if (NameOperator2.Equals(7))
            {
                FilterBothOrNumberLength(domain, NameOperator, domain2, true);
            }
            // Not NumberLength
            else if (NameOperator2.Equals(8))
            {
                FilterBothOrNumberLength(domain, NameOperator, domain2, false);
            }
        }
        // Contains
        private void FilterBothOrContains(string domain, int NameOperator, string domain2, bool not)
        {
            // Contains
            if (NameOperator.Equals(0))
            {
                // An entry is kept when the first test holds or the Contains(domain2) result
                // equals not. With first Contains "98" and second NotContains "00" (not false),
                // "98001" passes the first test and "12345" passes the second. Only entries
                // containing "00" but not "98" are dropped.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Contains(domain) || (E.EmailId.Contains(domain2) == not) select E);
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Equals(domain) || (E.EmailId.Contains(domain2) == not) select E);
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                // A negated first test makes OR broad: NotEqualsTo keeps every entry except one
                // that equals domain and also fails the second test.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Equals(domain) || (E.EmailId.Contains(domain2) == not) select E);
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.StartsWith(domain) || (E.EmailId.Contains(domain2) == not) select E);
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.EndsWith(domain) || (E.EmailId.Contains(domain2) == not) select E);
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Contains(domain) || (E.EmailId.Contains(domain2) == not) select E);
            }
            // Not StartsWith
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.StartsWith(domain) || (E.EmailId.Contains(domain2) == not) select E);
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                // As in the AND helpers, the first box's text becomes the length, and 10 is kept
                // if the conversion throws.
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) || (E.EmailId.Contains(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) || (E.EmailId.Contains(domain2) == not))
                    select E
                    );
            }
        }
        // EqualsTo
        private void FilterBothOrdEqualsTo(string domain, int NameOperator, string domain2, bool not)
        {
            // Contains
            if (NameOperator.Equals(0))
            {
                // The second test is Equals(domain2). With not false it is true for every entry
                // other than domain2, so first EqualsTo "1234" and second NotEqualsTo "5555" keep
                // everything except "5555".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Contains(domain) || (E.EmailId.Equals(domain2) == not) select E);
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                // EqualsTo paired with EqualsTo keeps entries equal to either value, e.g. "1234"
                // or "5555".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Equals(domain) || (E.EmailId.Equals(domain2) == not) select E);
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Equals(domain) || (E.EmailId.Equals(domain2) == not) select E);
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.StartsWith(domain) || (E.EmailId.Equals(domain2) == not) select E);
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.EndsWith(domain) || (E.EmailId.Equals(domain2) == not) select E);
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Contains(domain) || (E.EmailId.Equals(domain2) == not) select E);
            }
            // NotStartsWith
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.StartsWith(domain) || (E.EmailId.Equals(domain2) == not) select E);
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                // Length "4" or EqualsTo "12345" keeps every four-character entry plus "12345"
                // itself.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) || (E.EmailId.Equals(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) || (E.EmailId.Equals(domain2) == not))
                    select E
                    );
            }
        }
        // BeginWith
        private void FilterBothOrBeginWith(string domain, int NameOperator, string domain2, bool not)
        {
            // Contains
            if (NameOperator.Equals(0))
            {
                // With an empty domain2, StartsWith is true for every entry. So not true keeps the
                // whole list whatever the first test is, while not false leaves just the entries
                // that pass the first test.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Contains(domain) || (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Equals(domain) || (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Equals(domain) || (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                // StartsWith "91" or StartsWith "92" keeps entries beginning with either prefix.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.StartsWith(domain) || (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.EndsWith(domain) || (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Contains(domain) || (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // NotStartsWith
            else if (NameOperator.Equals(6))
            {
                // NotStartsWith on both sides (not false) with "91" and "92" keeps every entry,
                // because no entry can start with both prefixes.
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.StartsWith(domain) || (E.EmailId.StartsWith(domain2) == not) select E);
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) || (E.EmailId.StartsWith(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) || (E.EmailId.StartsWith(domain2) == not))
                    select E
                    );
            }
        }
        // EndWith
        private void FilterBothOrEndWith(string domain, int NameOperator, string domain2, bool not)
        {
            // Contains
            if (NameOperator.Equals(0))
            {
                // Only ever called with not true: an entry passes if the first test holds or it
                // ends with domain2. First StartsWith "91" and second EndsWith "00" keep "9123"
                // and "8800" but drop "8812".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Contains(domain) || (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.Equals(domain) || (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Equals(domain) || (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.StartsWith(domain) || (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where E.EmailId.EndsWith(domain) || (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.Contains(domain) || (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // Not StartsWith
            else if (NameOperator.Equals(6))
            {
                // NotStartsWith "91" or EndsWith "00" drops only entries that start with "91" and
                // do not end with "00".
                MainWindow.EmailNumberFilter.AddRange(from E in MainWindow.EmailList where !E.EmailId.StartsWith(domain) || (E.EmailId.EndsWith(domain2) == not) select E);
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) || (E.EmailId.EndsWith(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) || (E.EmailId.EndsWith(domain2) == not))
                    select E
                    );
            }
        }
        // NumberLength
        void FilterBothOrNumberLength(string domain, int NameOperator, string domain3, bool not)
        {
            // domain3, the second box's text, is converted once into the length domain2 before
            // branching, and stays 10 if that conversion throws.
            int domain2 = 10;
            try
            {
                domain2 = Convert.ToInt32(domain3);
            }
            catch
            { }
            // Contains
            if (NameOperator.Equals(0))
            {
                // Contains "98" or length "10" (not true) keeps any entry containing "98" plus
                // every ten-character entry.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Contains(domain) || (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // EqualsTo
            else if (NameOperator.Equals(1))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Equals(domain) || (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // NotEqualsTo
            else if (NameOperator.Equals(2))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Equals(domain) || (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // StartsWith
            else if (NameOperator.Equals(3))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.StartsWith(domain) || (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // EndWith
            else if (NameOperator.Equals(4))
            {
                MainWindow.EmailNumberFilter.AddRange(
                   from E in MainWindow.EmailList
                   where (E.EmailId.EndsWith(domain) || (E.EmailId.Length.Equals(domain2) == not))
                   select E
                   );
            }
            // NotContains
            else if (NameOperator.Equals(5))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Contains(domain) || (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // NotStartsWith
            else if (NameOperator.Equals(6))
            {
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.StartsWith(domain) || (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // NumberLength
            else if (NameOperator.Equals(7))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                // Two lengths under OR: first length 10 and second length 12 (not true) keep
                // entries of 10 or 12 characters. First not-length 10 and second not-length 12
                // (not false) keep every entry, since none has both lengths.
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (E.EmailId.Length.Equals(len) || (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
            // Not NumberLength
            else if (NameOperator.Equals(8))
            {
                int len = 10;
                try
                {
                    len = Convert.ToInt32(domain);
                }
                catch
                { }
                MainWindow.EmailNumberFilter.AddRange(
                    from E in MainWindow.EmailList
                    where (!E.EmailId.Length.Equals(len) || (E.EmailId.Length.Equals(domain2) == not))
                    select E
                    );
            }
        }
        // Apply Filter of Number End
        private void cmbCount_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        private void cmbFilter_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        // Event Button Clear Filter
        private void btnClearFilter_Click(object sender, RoutedEventArgs e)
        {
            // Resets the saved choices to index 0 in both boxes, AND and empty texts, which is
            // what Window_Loaded shows next time. There is no Close call, so setting DialogResult
            // is what ends a dialog opened with ShowDialog. Both this and ApplyFilter set
            // DialogResult true, so FilterApplied false is what separates a clear from an apply.
            // AppsVariables.filter and EmailNumberFilter are left unchanged here.
            this.DialogResult = true;
            MainWindow.FilterApplied = false;
            AppsVariables.defFilterNumber1 = 0;
            AppsVariables.defFilterNumber2 = 0;
            AppsVariables.defFilterOepratorAnd = true;
            AppsVariables.strValueNumber1 = "";
            AppsVariables.strValueNumber2 = "";
            AppsVariables.filterContent = false;
        }
    }
}
