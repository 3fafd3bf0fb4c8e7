/*
 * Tests layout, style, language, technical, connection, help and control settings against a live
 * main window. Several tests start it twice on the same home folder to check what a restart keeps.
 * Small helpers click ribbon items through their hosted ToolStripItem, press dialog buttons by
 * their text, read message box text from a private field and wait for forms to close. Where a step
 * would call Application.Restart, the test sets private fields or delegates by reflection and runs
 * the remaining steps directly. Some tests change the current directory or the library settings
 * and set them back at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using ValsaRix;
using Xunit;

namespace ElvaNex.Tests
{
    /// <summary>
    /// Layout, style, language, technical settings, connection settings, help and info, the installer and control
    /// properties; then the faults those jobs rested on.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>A ribbon or menu item clicked through the item its host shows (inside an action of Opens).</summary>
        private static void ClickItem(FormMain p_Form, string p_Item)
        {
            ((ToolStripItem)LiveMain.Field(LiveMain.Field(p_Form, p_Item), "g_StripItem")).PerformClick();
        }

        /// <summary>A button of a dialog or message box pressed; the button's text contains p_Text.</summary>
        private static void Press(Form p_Form, string p_Text)
        {
            // Ampersands are removed so that mnemonic markers don't break the match. Single throws
            // if no button or more than one button matches.
            p_Form.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "").Contains(p_Text)).PerformClick();
        }

        /// <summary>
        /// The box's text is read from its private field on the main window.
        /// </summary>
        private static string Text(LiveMain l, Form p_Box) { return l.Do(f => (string)LiveMain.Field(p_Box, "msgbox_text")); }

        /// <summary>The message box an action opens (a progress window of another thread may show first).</summary>
        private static Form Box(LiveMain l, Action<FormMain> p_Action)
        {
            Form l_Box = l.Opens(p_Action);
            // Polls up to 200 × 50 ms = 10 s. Each pass looks for a visible message box among the
            // open forms and keeps the form found before if there is none.
            for (int i = 0; i < 200 && l_Box.GetType().Name != "MessageBoxForm"; i++)
            {
                Thread.Sleep(50);
                l_Box = l.Do(f => Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Visible && o.GetType().Name == "MessageBoxForm")) ?? l_Box;
            }
            return l_Box;
        }

        /// <summary>
        /// Mono's WindowsFormsSynchronizationContext posts to the first window thread of the process, and each test's
        /// main window has a thread of its own: the window's own completions (a download's) are posted to it by this.
        /// </summary>
        private class WindowContext : SynchronizationContext
        {
            private Control g_Window;
            public WindowContext(Control p_Window) { g_Window = p_Window; }
            /// <summary>
            /// Each posted callback is queued on the given window with BeginInvoke; Send is left to
            /// the base class.
            /// </summary>
            public override void Post(SendOrPostCallback p_Callback, object p_State) { g_Window.BeginInvoke(p_Callback, p_State); }
        }

        private static void WaitClosed(LiveMain l, Form p_Form)
        {
            // Waits up to 100 × 100 ms = 10 s while the form is shown and not disposed. It returns
            // without failing when the time runs out.
            for (int i = 0; i < 100 && l.Do(f => !p_Form.IsDisposed && p_Form.Visible); i++) Thread.Sleep(100);
        }

        private static DockStyle DockOf(LiveMain l, string p_Bar)
        {
            // The bar with that name must be unique. Its parent container's Dock gives the side it
            // sits on.
            return l.Do(f => ((DotNetBarManager)LiveMain.Field(f, "c_dotNetBarManager")).Bars.Cast<Bar>().Single(b => b.Name == p_Bar).Parent.Dock);
        }

        /// <summary>
        /// Null when the value is not there, since null is the default passed in.
        /// </summary>
        private static string RegistryValue(string p_Name) { return (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\ElvaNex", p_Name, null); }

        [Fact]
        public void Layout_buttons_dock_the_bars_as_their_file_says_and_the_next_start_restores_them()
        {
            string l_Home;
            using (LiveMain l = LiveMain.Start())
            {
                l_Home = l.Home;
                l.Key(Keys.Control | Keys.N);
                // The buttons have blank images: their texts make them visible.
                Assert.Equal("Right, Bottom", l.Do(f => ((ButtonItem)LiveMain.Field(f, "c_buttonItemLayoutRightBottom")).Text));
                // Right, Bottom puts the issue selection right and bar2206 at the bottom; the
                // second layout then moves the issue selection to the bottom too.
                l.Click("c_buttonItemLayoutRightBottom");
                Assert.Equal(DockStyle.Right, DockOf(l, "c_barIssueSelection"));
                Assert.Equal(DockStyle.Bottom, DockOf(l, "bar2206"));
                l.Click("c_buttonItemLayoutBottomSideBySide");
                Assert.Equal(DockStyle.Bottom, DockOf(l, "c_barIssueSelection"));
            }
            // A new start on the same home folder. Both bars are at the bottom, so the last layout
            // chosen is the one restored.
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                Assert.Equal(DockStyle.Bottom, DockOf(l, "c_barIssueSelection"));
                Assert.Equal(DockStyle.Bottom, DockOf(l, "bar2206"));
            }
        }

        [Fact]
        public void The_first_start_copies_the_layout_under_the_name_the_main_window_reads()
        {
            TestStart.Databases();
            // The copy must exist in the working folder once the databases are prepared.
            Assert.True(File.Exists(OPConfiguration.pr_WorkingDirectory + "BarLayout22.xml"));
        }

        [Fact]
        public void A_chosen_style_is_stored_applied_and_applied_again_at_the_next_start()
        {
            string l_Home;
            using (LiveMain l = LiveMain.Start())
            {
                l_Home = l.Home;
                l.Click("c_buttonItemStyle2010Silver");
                // The choice is stored as a user setting string and applied to the style manager
                // at once.
                Assert.Equal("4", l.Do(f => ValsaRix.ValsaRix.GetUserSetting("System", "Style")));
                Assert.Equal(eStyle.Office2010Silver, l.Do(f => ((StyleManager)LiveMain.Field(f, "c_styleManager")).ManagerStyle));
            }
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                // The second start reads the stored style back.
                Assert.Equal(eStyle.Office2010Silver, l.Do(f => ((StyleManager)LiveMain.Field(f, "c_styleManager")).ManagerStyle));
            }
        }

        [Fact]
        public void A_language_change_is_asked_No_keeps_the_language_and_the_restart_saves_and_shows_the_new_one()
        {
            string l_Home;
            int l_Issue;
            using (LiveMain l = LiveMain.Start())
            {
                l_Home = l.Home;
                l.Key(Keys.Control | Keys.N);
                l_Issue = l.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                // Setting the selected item runs the change handler, which asks first; Opens
                // returns that question box.
                Form l_Question = l.Opens(f => ((ComboBoxItem)LiveMain.Field(f, "c_comboBoxItemLanguage")).SelectedItem = LiveMain.Field(f, "c_comboItemGerman"));
                Assert.Contains("Deutsch", Text(l, l_Question));
                l.Do(f => Press(l_Question, "No"));
                WaitClosed(l, l_Question);
                // The handler resets the choice once the message box has returned.
                Func<string> l_Shown = () => l.Do(f => ((DevComponents.Editors.ComboItem)((ComboBoxItem)LiveMain.Field(f, "c_comboBoxItemLanguage")).SelectedItem).Text);
                // Polls up to 50 × 100 ms = 5 s for the box to show English again.
                for (int i = 0; i < 50 && l_Shown() != "English"; i++) Thread.Sleep(100);
                Assert.Equal("English", l_Shown());
                // No kept the stored language as well.
                Assert.Equal("EN", l.Do(f => ValsaRix.ValsaRix.GetUserSetting("System", "Language")));

                // Yes stores the language, sets g_Restart and calls Application.Restart, which would end this runner
                // (tried on screen). Its steps up to the new process: under Mono, Application.Exit raises FormClosing
                // only, and that saves the shown issue.
                l.Do(f =>
                {
                    // The display language is set, g_Restart is set by reflection, and the closing
                    // step then runs with the reason an Application.Exit call gives.
                    OPConfiguration.pr_DisplayLanguage = "DE";
                    typeof(FormMain).GetField("g_Restart", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, true);
                    LiveMain.Call(f, "OnFormClosing", new FormClosingEventArgs(CloseReason.ApplicationExitCall, false));
                });
                // Closing stored the shown issue's ID as the last shown issue.
                Assert.Equal(l_Issue, l.Do(f => ValsaRix.ValsaRix.GetUserSettingInt("System", "LastShownIssue")));
            }
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                // The next start shows German texts, the German entry and the issue saved on
                // closing.
                Assert.Equal("Ansicht", l.Do(f => ((RibbonTabItem)LiveMain.Field(f, "c_ribbonTabItemView")).Text));
                Assert.Equal("Deutsch", l.Do(f => ((DevComponents.Editors.ComboItem)((ComboBoxItem)LiveMain.Field(f, "c_comboBoxItemLanguage")).SelectedItem).Text));
                Assert.Equal(l_Issue, l.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID));
            }
        }

        /// <summary>The technical settings dialog opened from the ribbon with the two folders typed in; OK pressed.</summary>
        private static Form TechnicalOK(LiveMain l, out FormTechnicalSettings p_Dialog, string p_Databases, string p_Work)
        {
            // The dialog is opened through the ribbon item; both folder boxes are filled on the
            // main window before OK is pressed.
            FormTechnicalSettings l_Dialog = (FormTechnicalSettings)l.Opens(f => ClickItem(f, "c_buttonItemTechnicalSettings"));
            l.Do(f =>
            {
                ((Control)LiveMain.Field(l_Dialog, "c_textBoxXDatabaseDirectory")).Text = p_Databases;
                ((Control)LiveMain.Field(l_Dialog, "c_textBoxXWorkingDirectory")).Text = p_Work;
            });
            p_Dialog = l_Dialog;
            return l.Opens(f => Press(l_Dialog, "Ok"));
        }

        [Fact]
        public void Technical_settings_move_the_databases_and_working_files_and_update_the_registry()
        {
            using (LiveMain l = LiveMain.Start())
            {
                l.Key(Keys.Control | Keys.N);
                int l_Issue = l.Do(f => ((Issue)LiveMain.Field(f, "gstr_Issue")).ID);
                // The old folders are kept so the test can check that the files left them.
                string l_OldDatabases = OPConfiguration.pr_DatabaseDirectory, l_OldWork = OPConfiguration.pr_WorkingDirectory;
                // The paths use forward slashes, and the stored registry values get a trailing
                // backslash (see below).
                string l_Databases = l.Home + "/Moved/Databases", l_Work = l.Home + "/Moved/Work";
                Directory.CreateDirectory(l_Databases);
                Directory.CreateDirectory(l_Work);

                FormTechnicalSettings l_Dialog;
                // The first box names the new database folder. Its OK leads to a question about
                // the working files, and Yes moves them.
                Form l_DatabaseQuestion = TechnicalOK(l, out l_Dialog, l_Databases, l_Work);
                Assert.Contains(l_Databases, Text(l, l_DatabaseQuestion));
                Form l_FileQuestion = l.Opens(f => Press(l_DatabaseQuestion, "OK"));
                l.Do(f => Press(l_FileQuestion, "Yes"));
                WaitClosed(l, l_Dialog);

                Assert.Equal(l_Databases + "\\", RegistryValue("DatabaseDirectory"));
                Assert.Equal(l_Work + "\\", RegistryValue("WorkingDirectory"));
                Assert.True(File.Exists(l_Databases + "/OP_User.sdf"));
                Assert.False(File.Exists(l_OldDatabases + "OP_User.sdf"));
                Assert.True(File.Exists(l_Work + "/BarLayout22.xml"));
                Assert.False(File.Exists(l_OldWork + "BarLayout22.xml"));
                // An issue made before the move is still read through the user connection after
                // it.
                Assert.Equal(l_Issue, l.Do(f => ((Issue)OP_Data.SelectSingle<Issue>(l_Issue, OP_Data.ConnOP_User)).ID));
            }
        }

        [Fact]
        public void A_failed_database_move_changes_nothing_and_a_folder_with_databases_asks_for_a_restart()
        {
            using (LiveMain l = LiveMain.Start())
            {
                string l_OldDatabases = OPConfiguration.pr_DatabaseDirectory, l_OldWork = OPConfiguration.pr_WorkingDirectory;
                string l_Work = l.Home + "/Work2";
                Directory.CreateDirectory(l_Work);

                // A database folder that cannot be made: the move fails with its message, and no file moves.
                FormTechnicalSettings l_Dialog;
                Form l_Question = TechnicalOK(l, out l_Dialog, l.Home + "/Missing/Databases", l_Work);
                // OK on the first question leads to the file question. Yes starts the move, and
                // Box waits for the error box it ends in.
                l_Question = l.Opens(f => Press(l_Question, "OK"));
                Form l_Error = Box(l, f => Press(l_Question, "Yes"));
                Assert.Contains("OP_User.sdf", Text(l, l_Error));
                l.Do(f => Press(l_Error, "OK"));
                WaitClosed(l, l_Dialog);
                // The registry values, the layout file and the new working folder are as before,
                // and the system database is still readable.
                Assert.Equal(l_OldDatabases, RegistryValue("DatabaseDirectory"));
                Assert.Equal(l_OldWork, RegistryValue("WorkingDirectory"));
                Assert.True(File.Exists(l_OldWork + "BarLayout22.xml"));
                Assert.Empty(Directory.GetFiles(l_Work));
                Assert.NotEmpty(l.Do(f => (System.Collections.IDictionary)OP_Data.Select<IssueType>("", OP_Data.ConnOP_System)));

                // A folder that already holds databases is taken as it is, after a restart (Application.Restart would
                // end this runner: the dialog's Restart event is caught here instead of the main window's).
                string l_Other = l.Home + "/Other";
                Directory.CreateDirectory(l_Other);
                // Copying every file of the current database folder makes Other a folder that
                // already holds databases.
                foreach (string l_File in Directory.GetFiles(l.Home + "/Database")) File.Copy(l_File, l_Other + "/" + Path.GetFileName(l_File));
                l_Question = TechnicalOK(l, out l_Dialog, l_Other, l_OldWork);
                bool l_Restart = false;
                FormTechnicalSettings l_Settings = l_Dialog;
                // The dialog's private Restart delegate is replaced by one that only records the
                // call.
                l.Do(f => typeof(FormTechnicalSettings).GetField("Restart", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(l_Settings, (FormTechnicalSettings.delegateRestart)(() => l_Restart = true)));
                // Here one OK ends the dialog: no file question follows.
                l.Do(f => Press(l_Question, "OK"));
                WaitClosed(l, l_Dialog);
                Assert.True(l_Restart);
                // The registry already points at the copied databases.
                Assert.Equal(l_Other + "\\", RegistryValue("DatabaseDirectory"));
                // The main window's restart writes the registry file before it starts the new process (its BeginInvoke
                // fails on a window without a handle, so none is started here).
                FormMain l_Main = (FormMain)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FormMain));
                GC.SuppressFinalize(l_Main);
                Assert.Throws<InvalidOperationException>(() => LiveMain.Call(l_Main, "e_FormTechnicalSettings_Restart"));
                // The registry file in the user's home folder already holds the new path, although
                // the handler threw.
                Assert.Contains(l_Other, File.ReadAllText(Environment.GetEnvironmentVariable("HOME") + "/.mono/registry/CurrentUser/software/elvanex/values.xml"));
                // Unlike a move, taking a folder as it is leaves the old database in place.
                Assert.True(File.Exists(l_OldDatabases + "OP_User.sdf"));
            }
        }

        [Fact]
        public void Connection_settings_are_saved_to_the_Setting_rows_and_the_library_settings()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // The behaviour item opens the connection settings dialog.
                FormSettingsConnection l_Dialog = (FormSettingsConnection)l.Opens(f => ClickItem(f, "c_ButtonItemSettingsBehaviour"));
                // The add-to-mails option starts checked, as shipped.
                Assert.True(l.Do(f => ((CheckBox)LiveMain.Field(l_Dialog, "c_CheckBoxXAddToOPMails")).Checked));
                try
                {
                    l.Do(f =>
                    {
                        ((CheckBox)LiveMain.Field(l_Dialog, "c_CheckBoxXAddToOPMails")).Checked = false;
                        ((CheckBox)LiveMain.Field(l_Dialog, "c_CheckBoxXAddToOPTasks")).Checked = true;
                        ((CheckBox)LiveMain.Field(l_Dialog, "c_checkBoxXHoldOnForeground")).Checked = true;
                        Press(l_Dialog, "Ok");
                    });
                    // The three values are stored as "False" and "True" strings in the Connection
                    // group of the Setting rows.
                    Assert.Equal(new[] { "False", "True", "True" }, l.Do(f => new[] { "AddToOPMails", "AddToOPTasks", "HoldOnForeground" }
                        .Select(k => ValsaRix.ValsaRix.GetSetting("Connection", k)).ToArray()));
                    // The library's own properties take the same values.
                    Assert.False(OPConfiguration.pr_AddToOPMails);
                    Assert.True(OPConfiguration.pr_AddToOPTasks);
                    Assert.True(l.Do(f => OPConfiguration.pr_HoldOnForeground));
                }
                finally
                {
                    // The library settings live in the run's user.config; later tests start from the shipped values.
                    OPConfiguration.m_SetSetting("AddToOPMails", true);
                    OPConfiguration.m_SetSetting("AddToOPTasks", false);
                    OPConfiguration.m_SetSetting("HoldOnForeground", false);
                    OPConfiguration.m_SaveSettings();
                }
            }
        }

        [Fact]
        public void A_help_download_without_network_ends_in_its_message_and_F1_offers_it_again()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // F1 reaches OnKeyDown directly; with no help file present, it opens the download
                // window.
                Form l_Download = l.Opens(f => LiveMain.Call(f, "OnKeyDown", new KeyEventArgs(Keys.F1)));
                Assert.IsType<FormHelpDownload>(l_Download);
                Form l_Error = l.Opens(f =>
                {
                    // The context is set on the main window before the click, so the download's
                    // completion is posted back to that window.
                    SynchronizationContext.SetSynchronizationContext(new WindowContext(f));
                    ((Button)LiveMain.Field(l_Download, "c_buttonXDoDownload")).PerformClick();
                });
                // The box shows the download error text from the text database.
                Assert.Equal(OP_Data.GetText("HelpDownload", "DownloadError"), Text(l, l_Error));
                l.Close(l_Error);
                WaitClosed(l, l_Download);
                // No empty help file is left for the next F1 to take for the help.
                Assert.False(File.Exists(OPConfiguration.pr_WorkingDirectory + "ElvaNex_EN.chm"));
                // A second F1 opens the download window again.
                l_Download = l.Opens(f => LiveMain.Call(f, "OnKeyDown", new KeyEventArgs(Keys.F1)));
                Assert.IsType<FormHelpDownload>(l_Download);
            }
        }

        [Fact]
        public void Online_help_opens_the_help_address_and_info_shows_the_version()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // Mono has no handler for web addresses here: the program's own message names the address it opened.
                Form l_Error = l.Opens(f => ClickItem(f, "c_buttonItemOnlineHelp"));
                // The expected text is FileOpenDetail with the help address as its argument.
                Assert.Equal(OP_Data.GetText("Error", "FileOpenDetail", "www.downloads.example/helpfiles/online-help/english/application.htm"), Text(l, l_Error));
                l.Close(l_Error);

                Form l_Info = l.Opens(f => ClickItem(f, "c_buttonItemInfo"));
                // The info window shows the version and the homepage name.
                Assert.Equal("Version 1.2.1.0", l.Do(f => ((Control)LiveMain.Field(l_Info, "c_labelXVersion")).Text));
                Assert.Equal("www.downloads.example/", l.Do(f => ((Control)LiveMain.Field(l_Info, "c_labelXHompageName")).Text));
            }
        }

        [Fact]
        public void Installutil_runs_the_installer_whose_permission_step_ends_in_its_message()
        {
            // installutil.exe is looked for in the folder of the core library's assembly.
            string l_Installutil = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "installutil.exe");
            int l_Result = -1;
            // installutil takes a path beginning with "/" for an option: it runs in the program folder, as its user runs it.
            string l_Folder = Environment.CurrentDirectory;
            // TrimEnd drops a trailing backslash from the program folder path.
            Environment.CurrentDirectory = TestStart.ProgramFolder.TrimEnd('\\');
            // The assembly runs on its own thread because it does not return while its message box
            // is open. Its return value is the exit code.
            Thread l_Run = new Thread(() => l_Result = AppDomain.CurrentDomain.ExecuteAssembly(l_Installutil, new[] { "ElvaNex.exe" }));
            l_Run.Start();
            Form l_Box = null;
            // Polls up to 600 × 50 ms = 30 s for the box with this title.
            for (int i = 0; i < 600 && l_Box == null; i++)
            {
                Thread.Sleep(50);
                l_Box = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Text == "Error On Setting Permissions for Office Addins");
            }
            Assert.NotNull(l_Box);
            // The box is closed on its own thread through Invoke.
            l_Box.Invoke((Action)l_Box.Close);
            // Waits up to 60 s for installutil to end, then sets the current directory back.
            Assert.True(l_Run.Join(60000));
            Environment.CurrentDirectory = l_Folder;
            // Exit code 0: the install completes after the permission message.
            Assert.Equal(0, l_Result);
        }

        [Fact]
        public void Control_properties_edit_a_control_text_and_tooltip_in_the_text_database()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // The development bar is hidden outside a development system; its button opens the dialog.
                ControlOPRibbonBar l_Bar = l.Field<ControlOPRibbonBar>("c_controlOPRibbonBar");
                // The bar's button handler is called directly, since the bar is hidden.
                Form l_Dialog = l.Opens(f => LiveMain.Call(l_Bar, "e_buttonXControlItems_Click", l_Bar, EventArgs.Empty));
                l.Do(f =>
                {
                    ListView l_List = (ListView)LiveMain.Field(l_Dialog, "c_listViewExSelectControl");
                    // Selecting the row loads that control; the text and tooltip boxes are then
                    // filled, and Close saves them.
                    l_List.Items.Cast<ListViewItem>().Single(i => i.Text == "c_labelXIssueName").Selected = true;
                    ((Control)LiveMain.Field(l_Dialog, "c_textBoxXText")).Text = "Issue title";
                    ((Control)LiveMain.Field(l_Dialog, "c_textBoxXHeaderText")).Text = "Name";
                    ((Control)LiveMain.Field(l_Dialog, "c_textBoxXDescription")).Text = "First line\r\nSecond line";
                    Press(l_Dialog, "Close");
                });
                Assert.Equal("Issue title", l.Do(f => OP_Data.GetText("FormMain", "c_labelXIssueName")));
                // The tooltip rows hold the header followed by one row for each line of the
                // description.
                Assert.Equal(new[] { "Name", "First line", "Second line" }, l.Do(f => ((System.Collections.Generic.Dictionary<int, Tooltips>)OP_Data.Select<Tooltips>(
                    "Language = EN AND Area = FormMain AND MainKey = c_labelXIssueName", OP_Data.ConnOP_Text)).Values.Select(t => t.Text).ToArray()));
                // The main window's label shows the new text without a restart.
                Assert.Equal("Issue title", l.Do(f => ((Control)LiveMain.Field(f, "c_labelXIssueName")).Text));
            }
        }

        [Fact]
        public void Control_properties_copy_an_image_given_by_its_path_into_the_image_folder_and_show_it()
        {
            // The shipped image folder is the folder the program runs in: the program folder, as its user starts it.
            string l_Folder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = TestStart.ProgramFolder.TrimEnd('\\');
            using (LiveMain l = LiveMain.Start())
            {
                string l_Image = Path.Combine(l.Home, "new.bmp");
                // An 8 × 8 bitmap saved as BMP in the home folder.
                new System.Drawing.Bitmap(8, 8).Save(l_Image, System.Drawing.Imaging.ImageFormat.Bmp);
                ControlOPRibbonBar l_Bar = l.Field<ControlOPRibbonBar>("c_controlOPRibbonBar");
                Form l_Dialog = l.Opens(f => LiveMain.Call(l_Bar, "e_buttonXControlItems_Click", l_Bar, EventArgs.Empty));
                l.Do(f =>
                {
                    ((ListView)LiveMain.Field(l_Dialog, "c_listViewExSelectControl")).Items.Cast<ListViewItem>().Single(i => i.Text == "c_labelXIssueName").Selected = true;
                    // The path as the Dialog button puts it in the name box; leaving the box saves, closing saves the next size.
                    Control l_Name = (Control)LiveMain.Field(l_Dialog, "c_textBoxXImageName");
                    l_Name.Text = l_Image;
                    LiveMain.Call(l_Dialog, "e_Controls_Leave", l_Name, EventArgs.Empty);
                    ((Control)LiveMain.Field(l_Dialog, "c_comboBoxExImageSize")).Text = "32 x 32";
                    Press(l_Dialog, "Close");
                });
                // A relative path, so it is looked up in the current directory, which is the
                // program folder set above.
                Assert.True(File.Exists("new.bmp"));
                ControlImage l_Row = l.Do(f => ((System.Collections.Generic.Dictionary<int, ControlImage>)OP_Data.Select<ControlImage>(
                    "FormName = FormMain AND ControlName = c_labelXIssueName", OP_Data.ConnOP_Text)).Values.Single());
                // The row keeps only the file name, not the full path given.
                Assert.Equal("new.bmp", l_Row.ImageName);
                // The image is shown at the 32 × 32 size chosen, not at its own 8 × 8.
                Assert.Equal(new System.Drawing.Size(32, 32), l.Do(f => ((LabelX)LiveMain.Field(f, "c_labelXIssueName")).Image.Size));
                File.Delete("new.bmp");
            }
            Environment.CurrentDirectory = l_Folder;
        }

        [Fact]
        public void An_icon_set_for_the_main_window_comes_from_the_image_folder()
        {
            // The image folder set to the program folder by its full path, the program started from another folder.
            string l_Icon = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "window-test.ico"), l_Folder = Environment.CurrentDirectory;
            using (BinaryWriter l_Writer = new BinaryWriter(File.Create(l_Icon)))
            {
                // One 16 x 16 image of 32 bits: the icon directory, its entry, the bitmap header, the pixels and the mask.
                l_Writer.Write(new short[] { 0, 1, 1 }.SelectMany(BitConverter.GetBytes).ToArray());
                l_Writer.Write(new byte[] { 16, 16, 0, 0, 1, 0, 32, 0 });
                // The size of the image data, 40 + 1024 + 64 = 1128 bytes, equals the 12 + 4 +
                // 1112 bytes written by the last three lines.
                l_Writer.Write(40 + 16 * 16 * 4 + 16 * 4);
                l_Writer.Write(22);
                l_Writer.Write(new[] { 40, 16, 32 }.SelectMany(BitConverter.GetBytes).ToArray());
                l_Writer.Write(new short[] { 1, 32 }.SelectMany(BitConverter.GetBytes).ToArray());
                l_Writer.Write(new byte[24 + 16 * 16 * 4 + 16 * 4]);
            }
            string l_Home;
            using (LiveMain l = LiveMain.Start())
            {
                l_Home = l.Home;
                l.Do(f =>
                {
                    // The image folder setting is pointed at the program folder by its full path.
                    Setting l_Setting = (Setting)OP_Data.SelectSingle<Setting>("SettingGroup = Technical AND SettingKey = FolderImages", OP_Data.ConnOP_System);
                    l_Setting.SettingValue = TestStart.ProgramFolder;
                    OP_Data.Update("Setting", l_Setting, OP_Data.ConnOP_System);
                    // A ControlImage row whose control name is the form itself sets the window's
                    // icon.
                    OP_Data.Insert("ControlImage", new ControlImage { FormName = "FormMain", ControlName = "FormMain", ImageName = "window-test.ico", ImageSize = "16 x 16" }, OP_Data.ConnOP_Text);
                });
            }
            // The second start runs from the home folder, so only the full path in the setting can
            // find the icon.
            Environment.CurrentDirectory = l_Home;
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                // The window icon loaded is the 16-pixel icon written above.
                Assert.Equal(16, l.Do(f => f.Icon.Width));
            }
            Environment.CurrentDirectory = l_Folder;
            File.Delete(l_Icon);
        }
    }
}
