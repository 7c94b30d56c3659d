// Stand-in for the device's Outlook task store. The tasks live in one XML file, read when a
// session is made and on every enumeration of its tasks (each load and Refresh), and written on
// every Add, Update and Delete. The file is the one named by the SPOONDO_TASKS environment
// variable, else SpoonDo/Tasks.xml in the user's application data folder; a missing file is an
// empty store. The store holds no appointments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public enum Importance
    {
        Low,
        Normal,
        High
    }

    public class OutlookSession
    {
        public const string STORE_VARIABLE = "SPOONDO_TASKS";

        public TaskFolder Tasks { get; private set; }

        public AppointmentFolder Appointments { get; private set; }

        public OutlookSession()
        {
            string strPath = Environment.GetEnvironmentVariable(STORE_VARIABLE);
            if (string.IsNullOrEmpty(strPath))
                strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("SpoonDo", "Tasks.xml"));

            Tasks = new TaskFolder(new TaskCollection(strPath));
            Appointments = new AppointmentFolder();
        }
    }

    public class TaskFolder
    {
        public TaskCollection Items { get; private set; }

        internal TaskFolder(TaskCollection colItems)
        {
            Items = colItems;
        }
    }

    public class TaskCollection : IEnumerable<Task>
    {
        static readonly XmlSerializer s_objSerializer = new XmlSerializer(typeof(List<Task>));

        readonly string m_strPath;
        List<Task> m_lstTasks;

        internal TaskCollection(string strPath)
        {
            m_strPath = strPath;
            Read();
        }

        /// <summary>
        /// Reads the file as it is now, which other programs may have changed: the tasks held
        /// are then the ones it holds.
        /// </summary>
        void Read()
        {
            List<Task> lstTasks = new List<Task>();
            if (File.Exists(m_strPath))
                using (Stream s = File.OpenRead(m_strPath))
                    lstTasks = (List<Task>)s_objSerializer.Deserialize(s);

            foreach (Task t in lstTasks)
                t.Store = this;
            m_lstTasks = lstTasks;
        }

        public void Add(Task objTask)
        {
            Save(lstTasks => lstTasks.Add(objTask));
            objTask.Store = this;
        }

        internal void Remove(Task objTask)
        {
            Save(lstTasks => lstTasks.Remove(objTask));
            objTask.Store = null;
        }

        /// <summary>
        /// Writes the store with the change made. The tasks held change only once the file is
        /// written, so a store that cannot be written keeps what its file holds.
        /// </summary>
        internal void Save(Action<List<Task>> change)
        {
            List<Task> lstTasks = new List<Task>(m_lstTasks);
            change(lstTasks);

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_strPath)));
            using (Stream s = File.Create(m_strPath))
                s_objSerializer.Serialize(s, lstTasks);

            m_lstTasks.Clear();
            m_lstTasks.AddRange(lstTasks);
        }

        public IEnumerator<Task> GetEnumerator()
        {
            Read();
            return m_lstTasks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Task
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Categories { get; set; }
        public DateTime DueDate { get; set; }
        public Importance Importance { get; set; }
        public bool ReminderSet { get; set; }
        public DateTime ReminderTime { get; set; }

        internal TaskCollection Store;

        /// <summary>
        /// A new task has no subject and no due date: DateTime.MaxValue stands for none.
        /// </summary>
        public Task()
        {
            Subject = "";
            Body = "";
            Categories = "";
            DueDate = DateTime.MaxValue;
            Importance = Importance.Normal;
        }

        public void Update()
        {
            StoreOrThrow().Save(lstTasks => { });
        }

        public void Delete()
        {
            StoreOrThrow().Remove(this);
        }

        TaskCollection StoreOrThrow()
        {
            if (Store == null)
                throw new InvalidOperationException("The task is not in the store.");
            return Store;
        }
    }

    public class AppointmentFolder
    {
        public AppointmentCollection Items { get; private set; }

        internal AppointmentFolder()
        {
            Items = new AppointmentCollection();
        }
    }

    /// <summary>
    /// The stand-in store holds no appointments, so it and every restriction of it are empty.
    /// </summary>
    public class AppointmentCollection : IEnumerable<Appointment>
    {
        public AppointmentCollection Restrict(string strFilter)
        {
            return this;
        }

        public IEnumerator<Appointment> GetEnumerator()
        {
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Appointment
    {
        public string Subject { get; private set; }
        public bool IsRecurring { get; private set; }
        public RecurrencePattern RecurrencePattern { get; private set; }
    }

    public class RecurrencePattern
    {
        /// <summary>
        /// The stand-in keeps no recurrence rules, so no date has an occurrence.
        /// </summary>
        public Appointment GetOccurrence(DateTime dtDate)
        {
            return null;
        }
    }
}
