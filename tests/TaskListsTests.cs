/*
 * Checks the urgent list and the General tab. Repeated refreshes must not duplicate rows, and a
 * new task made on a fixed tab starts with no category. Moving an uncategorised task elsewhere
 * must empty General without leaving a tab or row with a blank name.
 */
using Xunit;
using System.Windows.Forms;

namespace SpoonDoo.Tests
{
    public class TaskListsTests
    {
        [Fact]
        public void AfterRefreshesAnUrgentTaskOpensOnceAndDeletesAlone()
        {
            using (App app = new App(App.NewTask("Milk", "Home", 1), App.NewTask("Tax", "Work", 2)))
            {
                // After two refreshes Milk must still be a single row, so opening it yields one
                // dialog.
                app.Refresh();
                app.Refresh();
                Assert.Equal(1, App.Dialogs<SpoonDoTask>(() => app.Open("All Urgent Tasks", "Milk"), dlg => dlg.Close()));
                // Deleting from the urgent list shows no message and removes only Milk, both from
                // the store and from the list.
                Assert.Equal("", App.Messages(() => app.Row("All Urgent Tasks", "Milk").ContextMenu.MenuItems[0].PerformClick()));
                Assert.Equal(new[] { "Tax" }, app.Stored());
                Assert.Equal(new[] { "Tax (2 Days)" }, app.Rows("All Urgent Tasks"));
            }
        }

        [Fact]
        public void ANewTaskFromAFixedTabStartsWithNoCategory()
        {
            using (App app = new App(App.NewTask("Milk", "Home", 1)))
            {
                string strCategories = "";
                foreach (string strTab in new[] { "Categories", "All Urgent Tasks" })
                {
                    app.Show(strTab);
                    App.EditTask(() => app.Press("spBtnNewTask"), dlg =>
                    {
                        strCategories += App.Find<ComboBox>(dlg, "cmbCategory").Text + ";";
                        App.Find<TextBox>(dlg, "txtSubject").Text = "From " + strTab;
                        // With the switch on and the picker left at today, each new task is due
                        // now, so it is also listed as urgent.
                        App.Find<CheckBox>(dlg, "chkDueDate").Checked = true;
                    });
                }
                // Neither fixed tab passes a category on to the new task.
                Assert.Equal(";;", strCategories);
                Assert.Equal(new[] { "From All Urgent Tasks", "From Categories", "Milk" }, app.Stored());
                Assert.Equal(2, app.Rows("General").Length);
                Assert.Equal(3, app.Rows("All Urgent Tasks").Length);
                // The categories page lists the urgent tab first, and General follows Home even
                // though it was created later.
                Assert.Equal(new[] { "All Urgent Tasks", "Home", "General" }, app.CategoryRows);
            }
        }

        [Fact]
        public void EditingAnUncategorisedTaskMovesItLikeAnyOther()
        {
            using (App app = new App(App.NewTask("Read", ""), App.NewTask("Tax", "Work")))
            {
                App.EditTask(() => app.Open("General", "Read"), dlg => App.Find<ComboBox>(dlg, "cmbCategory").SelectedItem = "Work");
                Assert.Empty(app.Rows("General"));
                Assert.Contains("Read", app.Rows("Work"));
                // Once emptied, General must not leave a tab or row titled with the empty
                // category.
                Assert.DoesNotContain("", app.Titles);
                Assert.DoesNotContain("", app.CategoryRows);
            }
        }
    }
}
