/*
 * Checks what reaches the task store and what is read back from it. On start, the tests check the
 * due hints and row order. They follow new, edited, cancelled and deleted tasks into the store and
 * the lists. They check that a task without a subject and a delete the store cannot write are both
 * refused, and that changes survive closing and restarting the main window.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace SpoonDoo.Tests
{
    public class TaskStoreTests
    {
        [Fact]
        public void StartListsEachCategoryAndTheUrgentTasksInDueOrderWithHints()
        {
            Task vet = App.NewTask("Vet", "Home", -1);
            // Vet is due yesterday with a time of day added, so hints and order go by date. It
            // still reads Overdue and sorts after Late, which is two days back.
            vet.DueDate = vet.DueDate.AddHours(15);
            using (App app = new App(App.NewTask("Later", "Home", 11), App.NewTask("Soon", "Work", 5), App.NewTask("Late", "Home", -2),
                App.NewTask("Now", "Work", 0), App.NewTask("Next", "", 1), App.NewTask("Someday", ""), vet))
            {
                // The urgent list runs in due order across categories: past dates read Overdue,
                // zero days Today, one day Tomorrow, then n Days. Later, at 11 days, and the
                // undated Someday are left out.
                Assert.Equal(new[] { "Late (Overdue)", "Vet (Overdue)", "Now (Today)", "Next (Tomorrow)", "Soon (5 Days)" }, app.Rows("All Urgent Tasks"));
                // Category tabs use the same order and hints but include every task, with an
                // undated one such as Someday last.
                Assert.Equal(new[] { "Late (Overdue)", "Vet (Overdue)", "Later (11 Days)" }, app.Rows("Home"));
                Assert.Equal(new[] { "Next (Tomorrow)", "Someday" }, app.Rows("General"));
            }
        }

        [Fact]
        public void NewTaskTakesTheTabsCategoryAndIsStoredAndListed()
        {
            using (App app = new App(App.NewTask("Milk", "Home", 20)))
            {
                app.Show("Home");
                string strCategory = null;
                App.EditTask(() => app.Press("spBtnNewTask"), dlg =>
                {
                    // A new task made on a category tab starts with that tab's category.
                    strCategory = App.Find<ComboBox>(dlg, "cmbCategory").Text;
                    App.Find<TextBox>(dlg, "txtSubject").Text = "Bread";
                    App.Find<CheckBox>(dlg, "chkDueDate").Checked = true;
                    // The picked date becomes the due date, so Bread reads 2 Days and joins the
                    // urgent list, while Milk at 20 days does not.
                    App.Find<DateTimePicker>(dlg, "dtpDueDate").Value = System.DateTime.Today.AddDays(2);
                });
                Assert.Equal("Home", strCategory);
                Assert.Equal(new[] { "Bread", "Milk" }, app.Stored());
                Assert.Equal(new[] { "Bread (2 Days)", "Milk (20 Days)" }, app.Rows("Home"));
                Assert.Equal(new[] { "Bread (2 Days)" }, app.Rows("All Urgent Tasks"));
            }
        }

        [Fact]
        public void ApplyWithoutASubjectIsRefusedAndStoresNothing()
        {
            using (App app = new App(App.NewTask("Milk", "Home")))
            {
                string strMessage = null;
                App.Dialogs<SpoonDoTask>(() => app.Press("spBtnNewTask"), dlg =>
                {
                    // Apply with an empty subject shows the message and leaves the dialog open,
                    // and Cancel then closes it without storing anything.
                    strMessage = App.Messages(() => App.Find<SpoonButton>(dlg, "spoonButtonApply").Click());
                    Assert.True(dlg.Visible);
                    App.Find<SpoonButton>(dlg, "spoonButtonCancel").Click();
                });
                Assert.Equal("Please enter a subject.", strMessage);
                Assert.Equal(new[] { "Milk" }, app.Stored());
            }
        }

        [Fact]
        public void EditWritesBackAndMovesTheRowWhileCancelAndF2ChangeNothing()
        {
            using (App app = new App(App.NewTask("Milk", "Home"), App.NewTask("Tax", "Work")))
            {
                // Apply writes the subject and category back, so the row leaves Home and appears
                // under Work.
                App.EditTask(() => app.Open("Home", "Milk"), dlg =>
                {
                    App.Find<TextBox>(dlg, "txtSubject").Text = "Oat milk";
                    App.Find<ComboBox>(dlg, "cmbCategory").Text = "Work";
                });
                Assert.Equal(new[] { "Oat milk", "Tax" }, app.Stored());
                Assert.Empty(app.Rows("Home"));
                Assert.Contains("Oat milk", app.Rows("Work"));

                App.Dialogs<SpoonDoTask>(() => app.Open("Work", "Tax"), dlg =>
                {
                    App.Find<TextBox>(dlg, "txtSubject").Text = "Cancelled";
                    App.Find<SpoonButton>(dlg, "spoonButtonCancel").Click();
                });
                App.Dialogs<SpoonDoTask>(() => app.Open("Work", "Tax"), dlg =>
                {
                    App.Find<TextBox>(dlg, "txtSubject").Text = "Left with F2";
                    // F2 leaves the dialog like Cancel and discards the typed subject.
                    App.Key(dlg, Keys.F2);
                });
                Assert.Equal(new[] { "Oat milk", "Tax" }, app.Stored());
                Assert.Contains("Tax", app.Rows("Work"));
            }
        }

        [Fact]
        public void DeleteTakesTheTaskOffItsListsAndOutOfTheStore()
        {
            using (App app = new App(App.NewTask("Milk", "Home", 1), App.NewTask("Bread", "Home", 2)))
            {
                app.Show("Home");
                app.Row("Home", "Milk").ContextMenu.MenuItems[0].PerformClick();
                Assert.Equal(new[] { "Bread (2 Days)" }, app.Rows("Home"));
                Assert.Equal(new[] { "Bread (2 Days)" }, app.Rows("All Urgent Tasks"));
                Assert.Equal(new[] { "Bread" }, app.Stored());

                // A store that cannot be written refuses the delete.
                File.Delete(app.StorePath);
                Directory.CreateDirectory(app.StorePath);
                Assert.Equal("Cannot delete the selected task.", App.Messages(() => app.Row("Home", "Bread").ContextMenu.MenuItems[0].PerformClick()));
                // The directory is removed again before the app is disposed.
                Directory.Delete(app.StorePath);
            }
        }

        [Fact]
        public void TasksAreKeptAcrossRestarts()
        {
            using (App app = new App(App.NewTask("Milk", "Home"), App.NewTask("Tax", "Work")))
            {
                App.EditTask(() => app.Open("Home", "Milk"), dlg => App.Find<TextBox>(dlg, "txtSubject").Text = "Oat milk");
                app.Show("Work");
                app.Row("Work", "Tax").ContextMenu.MenuItems[0].PerformClick();
                // Made on the Work tab, Bread takes the Work category even though Tax, the only
                // Work task, was just deleted.
                App.EditTask(() => app.Press("spBtnNewTask"), dlg => App.Find<TextBox>(dlg, "txtSubject").Text = "Bread");

                // Closing and starting again reloads everything from the store, which shows that
                // the edit, the delete and the new task were written.
                app.Main.Close();
                app.Start();
                Assert.Equal(new[] { "Oat milk" }, app.Rows("Home"));
                Assert.Equal(new[] { "Bread" }, app.Rows("Work"));
            }
        }
    }
}
