/*
 * Drives the main window through a fresh App built from seeded tasks, which is disposed at the end
 * of each test. The tests check the tab order: fixed Categories and All Urgent Tasks tabs, then
 * one tab per category. They also check paging with buttons and the F1 and F2 keys, and the menu's
 * refresh, about and exit items. Other tests check how the caption, buttons and visible page
 * follow the selected tab after a refresh, and how task rows answer clicks, scrolling and arrow
 * keys.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace SpoonDoo.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsTheFixedTabsThenOnePerCategory()
        {
            using (App app = new App(App.NewTask("Milk", "Home", 1), App.NewTask("Tax", "Work", 3), App.NewTask("Read", "")))
            {
                // Named categories keep the order of the seeded tasks, and the task with no
                // category appears under a General tab after them.
                Assert.Equal(new[] { "Categories", "All Urgent Tasks", "Home", "Work", "General" }, app.Titles);
                Assert.Equal("Categories", app.Caption);
                // Tab zero hides both the previous-page button and the categories button.
                Assert.False(App.Find<SpoonButton>(app.Main, "spBtnPrevPage").Visible);
                Assert.False(App.Find<SpoonButton>(app.Main, "spBtnCategories").Visible);
            }
        }

        [Fact]
        public void NextPrevAndCategoriesMoveAlongTheTabsSkippingTabZero()
        {
            using (App app = new App(App.NewTask("Milk", "Home"), App.NewTask("Tax", "Work")))
            {
                string strVisited = "";
                // With tabs 0 Categories, 1 All Urgent Tasks, 2 Home and 3 Work, Next wraps from
                // the last tab to 1 and Prev wraps from 1 to the last tab. Only Categories reaches
                // tab zero, so the presses give 1, 2, 3, 1, 3, 2, 0.
                foreach (string strButton in new[] { "spBtnNextPage", "spBtnNextPage", "spBtnNextPage", "spBtnNextPage", "spBtnPrevPage", "spBtnPrevPage", "spBtnCategories" })
                {
                    app.Press(strButton);
                    strVisited += app.Tabs.SelectedIndex;
                }
                Assert.Equal("1231320", strVisited);

                // F2 moves on from tab zero to the urgent tab, and F1 goes back to tab zero.
                App.Key(app.Main, Keys.F2);
                Assert.Equal("All Urgent Tasks", app.Caption);
                Assert.True(App.Find<SpoonButton>(app.Main, "spBtnPrevPage").Visible);
                App.Key(app.Main, Keys.F1);
                Assert.Equal(0, app.Tabs.SelectedIndex);
            }
        }

        [Fact]
        public void MainMenuRefreshesShowsAboutAndExits()
        {
            using (App app = new App(App.NewTask("Milk", "Home")))
            {
                // Another program adds a task to the store while this one runs.
                new OutlookSession().Tasks.Items.Add(App.NewTask("Prune roses", "Garden", 2));
                // Refresh reloads from the store. The outside task gets a Garden tab and a
                // categories row, and, due in two days, it is listed as urgent.
                app.Refresh();
                Assert.Equal(new[] { "Categories", "All Urgent Tasks", "Home", "Garden" }, app.Titles);
                Assert.Contains("Garden", app.CategoryRows);
                Assert.Equal(new[] { "Prune roses (2 Days)" }, app.Rows("All Urgent Tasks"));

                string strAbout = null;
                // The About dialog must open exactly once. Its label is read before OK closes it.
                Assert.Equal(1, App.Dialogs<frmAbout>(() => app.Menu("mnuAbout"), dlg =>
                {
                    strAbout = App.Find<Label>(dlg, "lblAbout").Text;
                    App.Find<Button>(dlg, "btnOk").PerformClick();
                }));
                // This holds only while the product version is 1.0.0.
                Assert.Equal("SpoonDo!\r\nVersion 1.0.0", strAbout);

                app.Menu("mnuExit");
                // Either a disposed form or a hidden one counts as exited.
                Assert.True(app.Main.IsDisposed || !app.Main.Visible);
            }
        }

        [Fact]
        public void AfterRefreshTheCaptionButtonsAndPageFollowTheSelectedTab()
        {
            using (App app = new App(App.NewTask("Milk", "Home"), App.NewTask("Tax", "Work")))
            {
                // A refresh must keep the selected Work tab selected and leave its page as the
                // only visible one.
                app.Show("Work");
                app.Refresh();
                Assert.Equal("Work", app.Caption);
                Assert.True(App.Find<SpoonButton>(app.Main, "spBtnCategories").Visible);
                Assert.Equal(new[] { app.Tabs.SelectedTab }, app.Tabs.TabPages.Cast<TabPage>().Where(p => p.Visible));

                // Its last task gone, the Work tab is not made again: the last tab left is shown.
                ((Task)app.Row("Work", "Tax").Tag).Delete();
                app.Refresh();
                Assert.Equal("Home", app.Caption);

                // The same must hold on tab zero, where the paging-back and categories buttons
                // also stay hidden after the refresh.
                app.Press("spBtnCategories");
                app.Refresh();
                Assert.Equal("Categories", app.Caption);
                Assert.Equal(new[] { app.Tabs.SelectedTab }, app.Tabs.TabPages.Cast<TabPage>().Where(p => p.Visible));
                Assert.False(App.Find<SpoonButton>(app.Main, "spBtnPrevPage").Visible);
                Assert.False(App.Find<SpoonButton>(app.Main, "spBtnCategories").Visible);
            }
        }

        [Fact]
        public void ClickingACategoryNameOpensItsTab()
        {
            using (App app = new App(App.NewTask("Milk", "Home"), App.NewTask("Tax", "Work")))
            {
                // The categories page is the wndCategoriesList kept in tab zero's Tag, and each of
                // its rows is a wndCategory.
                wndCategory work = ((wndCategoriesList)app.Tabs.TabPages[0].Tag).Controls.Cast<wndCategory>().Single(c => c.CategoryName == "Work");
                // A click on the row's name label, not only on the row itself, opens that
                // category's tab.
                App.Click(App.Find<Label>(work, "lblName"));
                Assert.Equal("Work", app.Caption);
            }
        }

        [Fact]
        public void SelectingInAnEmptyCategoryListSelectsNothing()
        {
            wndCategoriesList list = new wndCategoriesList();
            // With no rows, any index leaves SelectedIndex at -1, and the assignment does not
            // throw.
            list.SelectedIndex = 0;
            Assert.Equal(-1, list.SelectedIndex);
        }

        [Fact]
        public void ALeftClickOnATaskOpensItAndARightClickOnlyOffersDelete()
        {
            using (App app = new App(App.NewTask("Milk", "Home")))
            {
                // The label is found before its tab is shown. A right click opens no task dialog
                // and offers only Delete, while a left click opens the dialog once.
                Label subject = App.Find<Label>(app.Row("Home", "Milk"), "lblSubject");
                app.Show("Home");
                Assert.Equal(0, App.Dialogs<SpoonDoTask>(() => App.Click(subject, MouseButtons.Right), dlg => dlg.Close()));
                Assert.Equal(new[] { "Delete" }, subject.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
                Assert.Equal(1, App.Dialogs<SpoonDoTask>(() => App.Click(subject), dlg => dlg.Close()));
            }
        }

        [Fact]
        public void TheLastRowOfALongListScrollsIntoViewAboveTheBottomBar()
        {
            // Twelve tasks due in 1 to 12 days make the Big list long enough to scroll.
            using (App app = new App(Enumerable.Range(1, 12).Select(i => App.NewTask("T" + i, "Big", i)).ToArray()))
            {
                app.Show("Big");
                App.Pump(() => true);
                wndTaskList list = app.List("Big");
                wndTask last = app.Row("Big", "T12");
                list.ScrollControlIntoView(last);
                Panel bar = App.Find<Panel>(app.Main, "pnlBottom");
                Panel row = App.Find<Panel>(last, "pnlTask");
                // Both edges are compared in screen coordinates because the row and the bar have
                // different parents. The row may touch the bar's top but not pass it.
                Assert.True(row.RectangleToScreen(row.ClientRectangle).Bottom <= bar.RectangleToScreen(bar.ClientRectangle).Top);
            }
        }

        [Fact]
        public void UpAndDownMoveTheSelectionOneRowEachAndReturnOpensIt()
        {
            using (App app = new App(App.NewTask("A", "Home", 1), App.NewTask("B", "Home", 2), App.NewTask("C", "Home", 3)))
            {
                app.Show("Home");
                wndTaskList list = app.List("Home");
                string strMoves = "";
                // Tasks due in 1, 2 and 3 days are listed as A, B, C. The first Down selects A,
                // then B, then C, and Up goes back to B.
                foreach (Keys key in new[] { Keys.Down, Keys.Down, Keys.Down, Keys.Up })
                {
                    App.Key(app.Main, key);
                    strMoves += ((Task)list.SelectedTask.Tag).Subject;
                }
                Assert.Equal("ABCB", strMoves);

                string strOpened = null;
                // Return opens the selected task, so the dialog shows B's subject.
                App.Dialogs<SpoonDoTask>(() => App.Key(app.Main, Keys.Return), dlg =>
                {
                    strOpened = App.Find<TextBox>(dlg, "txtSubject").Text;
                    dlg.Close();
                });
                Assert.Equal("B", strOpened);
            }
        }
    }
}
