using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlbeZo;
using Aspose.Email.Storage.Pst;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlbeZo.Tests
{
    /// <summary>
    /// Drives the forms as the start joins them: reaches their private members, answers their
    /// message boxes from a timer so no test waits on one, and pumps the UI thread while a run goes on.
    /// </summary>
    internal static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly string Store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml");

        public static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, All).GetValue(o);
        public static void Set(object o, string name, object value) => o.GetType().GetField(name, All).SetValue(o, value);
        public static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, All).Invoke(o, args);

        /// <summary>
        /// Runs action, answering each message box with answer, then pumps until done(boxes answered)
        /// holds; returns the number of boxes answered.
        /// </summary>
        public static int Answer(Action action, Func<int, bool> done, DialogResult answer = DialogResult.OK)
        {
            int boxes = 0;
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                {
                    open.Add(form);
                }
                foreach (Form form in open)
                {
                    if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                    {
                        boxes++;
                        form.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                DateTime end = DateTime.Now.AddSeconds(60);
                while (!done(boxes))
                {
                    Assert.True(DateTime.Now < end, "timed out");
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5);
                }
            }
            finally
            {
                timer.Dispose();
            }
            return boxes;
        }

        /// <summary>Clicks cancel twice: answered No the form stays, answered Yes it closes.</summary>
        public static void CancelAsksThenCloses(Form form, Button cancel)
        {
            Answer(() => cancel.PerformClick(), n => n >= 1, DialogResult.No);
            Assert.True(form.Visible);
            Answer(() => cancel.PerformClick(), n => n >= 1, DialogResult.Yes);
            Assert.True(form.IsDisposed || !form.Visible);
        }

        /// <summary>
        /// Starts a run with start, and at its first item's progress, shown while the worker waits on
        /// the UI thread, clicks cancel and answers Yes; then gives the worker time to go on if it would.
        /// </summary>
        public static void CancelAtTheFirstItem(Form form, Control progress, Button start, Button cancel)
        {
            bool asked = false;
            progress.TextChanged += (s, e) =>
            {
                if (!asked)
                {
                    asked = true;
                    cancel.PerformClick();
                }
            };
            Answer(() => start.PerformClick(), n => form.IsDisposed, DialogResult.Yes);
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>A folder path below a plain file, where no folder can be made.</summary>
        public static string Unwritable()
        {
            string file = Path.Combine(Path.GetDirectoryName(NewDestination()), "file");
            File.WriteAllText(file, "");
            return Path.Combine(file, "out");
        }

        /// <summary>A store in the stand-in's format whose one mail folder, Inbox, holds the given items.</summary>
        public static string StoreOf(string items)
        {
            string path = Path.Combine(Path.GetDirectoryName(NewDestination()), "store.xml");
            File.WriteAllText(path, "<store name=\"Test\" id=\"1\"><folder id=\"2\" name=\"Inbox\" class=\"IPF.Note\">" + items + "</folder></store>");
            return path;
        }

        /// <summary>The store's folders, as the start lists them.</summary>
        public static List<clsFolderList> Folders(string store)
        {
            List<clsFolderList> folders = new List<clsFolderList>();
            using (PersonalStorage pst = PersonalStorage.FromFile(store))
            {
                typeof(SaveData).Assembly.GetType("AlbeZo.Program").GetMethod("AddFolders", All).Invoke(null, new object[] { pst.RootFolder, store, folders });
            }
            return folders;
        }

        /// <summary>A new empty folder; the destination is "out" inside it, so what lands beside it is found too.</summary>
        public static string NewDestination()
        {
            string dest = Path.Combine(Path.GetTempPath(), "albezo-" + Guid.NewGuid().ToString("N"), "out");
            Directory.CreateDirectory(dest);
            return dest;
        }

        public static string[] Files(string dest, string pattern) => Directory.GetFiles(Path.GetDirectoryName(dest), pattern, SearchOption.AllDirectories);

        public static string Hidden(int n) => (string)typeof(SaveData).Assembly.GetType("FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM").GetMethod("Fu3OiLD9yi", All).Invoke(null, new object[] { n });
    }
}
