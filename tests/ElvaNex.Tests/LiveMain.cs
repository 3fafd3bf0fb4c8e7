using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValsaRix;

namespace ElvaNex.Tests
{
    /// <summary>
    /// The program as its user starts it: OP_ApplicationContext on the test's own databases, on an STA thread of
    /// its own. Its constructor stays in the activation dialog, which is never answered (no licence server), while the
    /// main window it built is live; the test drives that window on its thread through Invoke.
    /// </summary>
    public sealed class LiveMain : IDisposable
    {
        public FormMain Form;
        public string Home;
        private Thread g_Thread;

        public static LiveMain Start() { return Start(null); }

        /// <summary>Given the Home of an earlier start (disposed), the program starts again on its databases, as its user's next start.</summary>
        public static LiveMain Start(string p_Home)
        {
            LiveMain l_Live = new LiveMain();
            if (p_Home != null) TestStart.Language(null);
            l_Live.Home = p_Home ?? TestStart.Databases();
            OP_Data.m_CloseDatabases();
            // A main window of an earlier test stays in its dialog; pipe messages are for the new one only.
            typeof(OPStaticPipeServer).GetField("MessageReceived", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ClosePipes();
            Exception l_Error = null;
            Thread l_Thread = new Thread(() =>
            {
                try
                {
                    new OP_ApplicationContext(new[] { TestStart.ProgramFolder, OPConfiguration.pr_UserName });
                    if (l_Live.Form != null) l_Live.Form.Close();
                }
                catch (Exception ex) { l_Error = ex; }
            });
            l_Live.g_Thread = l_Thread;
            l_Thread.SetApartmentState(ApartmentState.STA);
            l_Thread.IsBackground = true;
            l_Thread.Start();
            for (int i = 0; i < 1200 && l_Error == null && l_Live.Form == null; i++)
            {
                Thread.Sleep(50);
                bool l_InDialog = false;
                FormMain l_Main = null;
                foreach (Form l_Form in Application.OpenForms)
                {
                    if (l_Form is FormActivate && l_Form.Visible) l_InDialog = true;
                    if (l_Form is FormMain) l_Main = (FormMain)l_Form;
                }
                if (l_InDialog) l_Live.Form = l_Main;
            }
            if (l_Error != null) throw new Exception("start failed", l_Error);
            if (l_Live.Form == null) throw new TimeoutException("the main window did not reach the activation check");
            // Mono hands every BackgroundWorker's reports to one control made on the first window thread of the
            // process; a later test's window thread is another one.
            l_Live.Do(f =>
            {
                Control l_Control = new Control();
                l_Control.CreateControl();
                typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, l_Control);
            });
            return l_Live;
        }

        /// <summary>
        /// Leaves the program as a restart does (g_Restart: the window saves and closes, the process stays): every
        /// window the test left open is closed, then the activation dialog, which ends the start.
        /// </summary>
        private readonly List<Form> g_Opened = new List<Form>();

        public void Dispose()
        {
            Do(f =>
            {
                typeof(FormMain).GetField("g_Restart", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, true);
                // A closed dialog stays undisposed; Mono's finalizer of one with an owner fails at the runner's end.
                foreach (Form l_Dialog in g_Opened) if (!l_Dialog.Visible) l_Dialog.Dispose(); else GC.SuppressFinalize(l_Dialog);
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form l_Open = Application.OpenForms[i];
                    if (!(l_Open is FormMain)) l_Open.BeginInvoke((Action)l_Open.Close);
                }
            });
            g_Thread.Join(30000);
            // What the window left to finalize is finalized now, while the display is there: Mono's finalizers of
            // window objects fail when the runner unloads the test domain.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Closes the add-in pipes of an earlier main window (the program has one a process, the runner many); its
        /// waiting server would otherwise take the next connection.
        /// </summary>
        public static void ClosePipes()
        {
            System.Collections.IDictionary l_Pipes = (System.Collections.IDictionary)typeof(OPStaticPipeServer).GetField("glst_PipeStreams", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            foreach (object l_Pipe in l_Pipes.Values) Call(l_Pipe, "Dispose");
            l_Pipes.Clear();
            object l_Waiting = typeof(OPStaticPipeServer).GetField("g_UnConnectedPipeStream", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            if (l_Waiting != null) Call(l_Waiting, "Dispose");
        }

        /// <summary>Runs on the window's thread and returns what the action returns.</summary>
        public T Do<T>(Func<FormMain, T> p_Action) { return (T)Form.Invoke(p_Action, Form); }
        public void Do(Action<FormMain> p_Action) { Form.Invoke(p_Action, Form); }

        /// <summary>
        /// Starts an action on the window's thread that opens another window (a dialog, a message box) and returns
        /// that window once it shows; the action goes on when the test closes the window.
        /// </summary>
        public Form Opens(Action<FormMain> p_Action)
        {
            List<Form> l_Before = Do(f => new List<Form>(Application.OpenForms.Cast<Form>()));
            g_Opening = Form.BeginInvoke(p_Action, Form);
            for (int i = 0; i < 400; i++)
            {
                Thread.Sleep(50);
                Form l_New = Do(f => Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Visible && !l_Before.Contains(o)));
                if (l_New != null) { g_Opened.Add(l_New); return l_New; }
            }
            throw new TimeoutException("no window opened");
        }

        private IAsyncResult g_Opening;

        /// <summary>
        /// Closes the window the last Opens showed and waits until the action that showed it has returned: the next
        /// action would otherwise run in that window's modal loop, and under Mono a window opened there is not closed.
        /// </summary>
        public void Close(Form p_Window)
        {
            IAsyncResult l_Opening = g_Opening;
            Do(f => p_Window.Close());
            for (int i = 0; i < 400 && !l_Opening.IsCompleted; i++) Thread.Sleep(50);
            if (!l_Opening.IsCompleted) throw new TimeoutException("the window's action did not return");
        }

        /// <summary>A field of the main window (its controls and state), read on its thread.</summary>
        public T Field<T>(string p_Name) { return Do(f => (T)Field(f, p_Name)); }

        public static object Field(object p_Object, string p_Name)
        {
            for (Type t = p_Object.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo l_Field = t.GetField(p_Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (l_Field != null) return l_Field.GetValue(p_Object);
            }
            throw new MissingFieldException(p_Object.GetType().Name, p_Name);
        }

        /// <summary>Calls a method of the main window on its thread, as the handler wired to it would be.</summary>
        public object Call(string p_Name, params object[] p_Args) { return Do(f => Call(f, p_Name, p_Args)); }

        public static object Call(object p_Object, string p_Name, params object[] p_Args)
        {
            foreach (MethodInfo l_Method in p_Object.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (l_Method.Name != p_Name || l_Method.GetParameters().Length != p_Args.Length) continue;
                try { return l_Method.Invoke(p_Object, p_Args); }
                catch (ArgumentException) { continue; }
                catch (TargetInvocationException ex) { throw ex.InnerException; }
            }
            throw new MissingMethodException(p_Object.GetType().Name, p_Name);
        }

        /// <summary>Clicks a ribbon or menu item of the main window as its user does: through the item its host shows.</summary>
        public void Click(string p_ItemField)
        {
            Do(f =>
            {
                DevComponents.DotNetBar.BaseItem l_Item = (DevComponents.DotNetBar.BaseItem)Field(f, p_ItemField);
                ToolStripItem l_Shown = (ToolStripItem)Field(l_Item, "g_StripItem");
                if (l_Shown is ToolStripSplitButton) ((ToolStripSplitButton)l_Shown).PerformButtonClick();
                else l_Shown.PerformClick();
            });
        }

        /// <summary>A key pressed in the main window (KeyPreview passes every key to its KeyDown first).</summary>
        public void Key(Keys p_Keys) { Do(f => Call(f, "OnKeyDown", new KeyEventArgs(p_Keys))); }
    }
}
