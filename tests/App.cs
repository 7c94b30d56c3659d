using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsMobile.PocketOutlook;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SpoonDoo.Tests
{
    /// <summary>
    /// Runs the program as Program does, on a store file that the test writes, and works its
    /// controls by name as a user would.
    /// </summary>
    sealed class App : IDisposable
    {
        public readonly string StorePath = Path.Combine(Path.GetTempPath(), "spoondo-" + Guid.NewGuid().ToString("N") + ".xml");
        public SpoonDo Main;

        public App(params Task[] tasks)
        {
            Environment.SetEnvironmentVariable(OutlookSession.STORE_VARIABLE, StorePath);
            TaskCollection store = new OutlookSession().Tasks.Items;
            foreach (Task t in tasks)
                store.Add(t);
            Start();
        }

        public void Start()
        {
            Main = new SpoonDo();
            Main.Show();
            Pump(() => Tabs.Visible);
        }

        public void Dispose()
        {
            Main.Dispose();
            if (File.Exists(StorePath))
                File.Delete(StorePath);
        }

        public static Task NewTask(string strSubject, string strCategory, int iDueInDays = 1000, Importance importance = Importance.Normal)
        {
            Task t = new Task();
            t.Subject = strSubject;
            t.Categories = strCategory;
            t.Importance = importance;
            if (iDueInDays != 1000)
                t.DueDate = DateTime.Today.AddDays(iDueInDays);
            return t;
        }

        /// <summary>
        /// The tasks a new session reads from the store file.
        /// </summary>
        public string[] Stored()
        {
            return new OutlookSession().Tasks.Items.Select(t => t.Subject).OrderBy(s => s).ToArray();
        }

        public static void Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Lets the window system deliver what is pending, paints included.
        /// </summary>
        public static void Settle()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control root, string strName) where T : Control
        {
            return (T)root.Controls.Find(strName, true).Single();
        }

        public static object Field(object obj, string strName)
        {
            return obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        /// <summary>
        /// Raises the control's own mouse event, as the window system does for a press.
        /// </summary>
        public static void Mouse(Control c, string strEvent, MouseButtons button = MouseButtons.Left, int iX = 1)
        {
            typeof(Control).GetMethod(strEvent, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, iX, 1, 0) });
        }

        public TabControl Tabs
        {
            get { return Find<TabControl>(Main, "m_wndTabs"); }
        }

        public string[] Titles
        {
            get { return Tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray(); }
        }

        public string[] CategoryRows
        {
            get { return ((wndCategoriesList)Tabs.TabPages[0].Tag).Controls.Cast<wndCategory>().OrderBy(c => c.Top).Select(c => c.CategoryName).ToArray(); }
        }

        public string Caption
        {
            get { return (string)typeof(SpoonDo).GetMethod("GetSelectedTabText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Main, null); }
        }

        /// <summary>
        /// Hands a key press to the focused control as the message loop does: first to its
        /// pre-processing, then, if that leaves it, to the control itself.
        /// </summary>
        public static void Key(Control root, Keys key)
        {
            Control c = Focused(root) ?? root;
            Message m = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
            Application.DoEvents();
        }

        static Control Focused(Control c)
        {
            if (c.Focused)
                return c;
            return c.Controls.Cast<Control>().Select(Focused).FirstOrDefault(f => f != null);
        }

        public static void Click(Control c, MouseButtons button = MouseButtons.Left)
        {
            Mouse(c, "OnClick", button);
        }

        /// <summary>
        /// Shows the tab and clicks the task's subject.
        /// </summary>
        public void Open(string strTitle, string strSubject)
        {
            Show(strTitle);
            Click(Find<Label>(Row(strTitle, strSubject), "lblSubject"));
        }

        public void Press(string strButton)
        {
            Find<SpoonButton>(Main, strButton).Click();
        }

        public void Menu(string strItem)
        {
            ((MenuItem)Field(Main, strItem)).PerformClick();
        }

        public void Show(string strTitle)
        {
            Tabs.SelectedIndex = Array.IndexOf(Titles, strTitle);
        }

        public wndTaskList List(string strTitle)
        {
            return (wndTaskList)Tabs.TabPages[Array.IndexOf(Titles, strTitle)].Tag;
        }

        /// <summary>
        /// The rows of a tab from the top down, as subject and due hint.
        /// </summary>
        public string[] Rows(string strTitle)
        {
            return List(strTitle).Controls.Cast<wndTask>().OrderBy(r => r.Top)
                .Select(r => ((Task)r.Tag).Subject + Hint(r)).ToArray();
        }

        static string Hint(wndTask r)
        {
            return r.FillDueDate() ? " (" + Find<Label>(r, "lblDueDate").Text + ")" : "";
        }

        public wndTask Row(string strTitle, string strSubject)
        {
            return List(strTitle).Controls.Cast<wndTask>().Single(r => ((Task)r.Tag).Subject == strSubject);
        }

        public void Refresh()
        {
            Menu("mnuRefresh");
            Pump(() => !Tabs.Visible);
            Pump(() => Tabs.Visible);
        }

        /// <summary>
        /// Runs the trigger and hands each dialog of the type that it opens to act, which must
        /// close it. Gives how many opened.
        /// </summary>
        public static int Dialogs(Type type, Action trigger, Action<Form> act)
        {
            int iCount = 0;
            Exception error = null;
            Form last = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => type.IsInstanceOfType(f) && f.Visible && f != last);
                if (dlg == null)
                    return;
                last = dlg;
                iCount++;
                try { act(dlg); }
                catch (Exception e) { error = error ?? e; dlg.Close(); }
            };
            timer.Start();
            try { trigger(); }
            finally { timer.Dispose(); }
            if (error != null)
                throw error;
            return iCount;
        }

        public static int Dialogs<T>(Action trigger, Action<T> act) where T : Form
        {
            return Dialogs(typeof(T), trigger, f => act((T)f));
        }

        /// <summary>
        /// The text of each message box that the trigger shows; each is closed.
        /// </summary>
        public static string Messages(Action trigger)
        {
            string strText = "";
            Dialogs(typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic), trigger, f =>
            {
                strText += (string)Field(f, "msgbox_text");
                f.Close();
            });
            return strText;
        }

        /// <summary>
        /// Opens the task dialog with the trigger, lets act fill it, and applies it.
        /// </summary>
        public static void EditTask(Action trigger, Action<SpoonDoTask> act)
        {
            Assert.Equal(1, Dialogs<SpoonDoTask>(trigger, dlg =>
            {
                act(dlg);
                Find<SpoonButton>(dlg, "spoonButtonApply").Click();
            }));
        }
    }
}
