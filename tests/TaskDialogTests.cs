/*
 * Opens the SpoonDoTask dialog on a seeded task and works its controls. The tests cover the three
 * panel buttons, the priority slider, the category box, the due date and reminder switches, and
 * the keyboard button. EditTask applies the edits, and each test then checks the result in the
 * listed rows or in the stored task.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

namespace SpoonDoo.Tests
{
    public class TaskDialogTests
    {
        [Fact]
        public void DetailsTypeAndAlarmEachShowOnePanel()
        {
            using (App app = new App(App.NewTask("Milk", "Home")))
            {
                string strShown = "";
                App.Dialogs<SpoonDoTask>(() => app.Open("Home", "Milk"), dlg =>
                {
                    // The type and reminder panels are read by field name through App.Field, and
                    // the details panel is the body text box.
                    Control[] panels = { App.Find<TextBox>(dlg, "txtBody"), (Control)App.Field(dlg, "m_pnlTypePanel"), (Control)App.Field(dlg, "m_pnlReminder") };
                    foreach (string strButton in new[] { "spBtnType", "spBtnAlarm", "spBtnDetails" })
                    {
                        App.Find<SpoonButton>(dlg, strButton).Click();
                        // Each press must leave exactly one of the three panels visible, and the
                        // visible panel's type name is recorded for every press.
                        strShown += string.Concat(panels.Where(p => p.Visible).Select(p => p.GetType().Name)) + ";";
                    }
                    dlg.Close();
                });
                Assert.Equal("wndTypePanel;wndReminderPanel;TextBox;", strShown);
            }
        }

        [Fact]
        public void TypeSetsThePriorityOnTheSliderAndTheCategory()
        {
            using (App app = new App(App.NewTask("Milk", "Home"), App.NewTask("Tax", "Work")))
            {
                Color colBar = Color.Empty;
                App.EditTask(() => app.Open("Home", "Milk"), dlg =>
                {
                    App.Find<SpoonButton>(dlg, "spBtnType").Click();
                    App.Settle();
                    Panel track = App.Find<Panel>(dlg, "pnlTrack");
                    wndSlider slider = App.Find<wndSlider>(dlg, "wndPriority");
                    // A pointer passing over with no button down leaves the priority.
                    App.Mouse(track, "OnMouseMove", MouseButtons.None, track.Width - 5);
                    App.Mouse(slider, "OnMouseMove", MouseButtons.None, 1);
                    Assert.Equal(1, slider.Priority);
                    // Releasing the left button near the track's right end moves the slider to
                    // High.
                    App.Mouse(track, "OnMouseUp", MouseButtons.Left, track.Width - 5);
                    App.Settle();
                    // This reads a real screen pixel inside the bar, so the dialog must be painted
                    // and uncovered at that moment.
                    colBar = ScreenPixel(App.Find<Panel>(dlg, "pnlBar"), 3, 2);
                    // Choosing Work also moves the task, which is why it is looked up under Work
                    // afterwards.
                    App.Find<ComboBox>(dlg, "cmbCategory").SelectedItem = "Work";
                });
                // The bar is painted in High's red, no longer in Normal's yellow.
                Assert.True(colBar.R > 100 && colBar.G < 100, colBar.ToString());
                Assert.Equal(Importance.High, ((Task)app.Row("Work", "Milk").Tag).Importance);

                // Typing a name that is not in the list creates a Taxes tab and a categories row
                // for it.
                App.EditTask(() => app.Open("Work", "Tax"), dlg => App.Find<ComboBox>(dlg, "cmbCategory").Text = "Taxes");
                Assert.Equal(new[] { "Tax" }, app.Rows("Taxes"));
                Assert.Contains("Taxes", app.CategoryRows);
            }
        }

        /// <summary>
        /// Copies the screen pixel at a point relative to the control into a 1 by 1 bitmap. It
        /// returns whatever is drawn there, including any window that covers the control.
        /// </summary>
        static Color ScreenPixel(Control c, int iX, int iY)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.CopyFromScreen(c.PointToScreen(new Point(iX, iY)), Point.Empty, new Size(1, 1));
                return bmp.GetPixel(0, 0);
            }
        }

        [Fact]
        public void AlarmSetsAndClearsTheDueDateAndKeepsTheReminder()
        {
            using (App app = new App(App.NewTask("Milk", "Home")))
            {
                // Tomorrow at nine, a whole-minute time that the reminder picker shows exactly.
                // The store must give back this same value.
                DateTime dtReminder = DateTime.Today.AddDays(1).AddHours(9);
                App.EditTask(() => app.Open("Home", "Milk"), dlg =>
                {
                    App.Find<CheckBox>(dlg, "chkDueDate").Checked = true;
                    // This is now plus three days, yet the row reads 3 Days because DueDate drops
                    // the time of day.
                    App.Find<DateTimePicker>(dlg, "dtpDueDate").Value = DateTime.Now.AddDays(3);
                    App.Find<CheckBox>(dlg, "chkReminder").Checked = true;
                    App.Find<DateTimePicker>(dlg, "dtpReminder").Value = dtReminder;
                });
                Assert.Equal(new[] { "Milk (3 Days)" }, app.Rows("Home"));
                Assert.Equal(new[] { "Milk (3 Days)" }, app.Rows("All Urgent Tasks"));
                Task stored = new OutlookSession().Tasks.Items.Single();
                Assert.True(stored.ReminderSet);
                Assert.Equal(dtReminder, stored.ReminderTime);

                // With the due date switched off, the Home row loses its hint at once, and the
                // urgent list is empty after a refresh.
                App.EditTask(() => app.Open("Home", "Milk"), dlg => App.Find<CheckBox>(dlg, "chkDueDate").Checked = false);
                Assert.Equal(new[] { "Milk" }, app.Rows("Home"));
                app.Refresh();
                Assert.Empty(app.Rows("All Urgent Tasks"));
            }
        }

        [Fact]
        public void TheKeyboardButtonFlipsTheInputPanel()
        {
            using (App app = new App(App.NewTask("Milk", "Home")))
            {
                string strStates = "";
                App.Dialogs<SpoonDoTask>(() => app.Open("Home", "Milk"), dlg =>
                {
                    InputPanel panel = (InputPanel)App.Field(dlg, "m_inputPanel");
                    // The button toggles InputPanel.Enabled from off, so the first press turns it
                    // on and the second turns it off.
                    for (int i = 0; i < 2; i++)
                    {
                        App.Find<SpoonButton>(dlg, "spbKeyboard").Click();
                        strStates += panel.Enabled + ";";
                    }
                    dlg.Close();
                });
                Assert.Equal("True;False;", strStates);
            }
        }
    }
}
