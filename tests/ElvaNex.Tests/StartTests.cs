using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ValsaRix;
using Xunit;

namespace ElvaNex.Tests
{
    /// <summary>Start and activation.</summary>
    public class StartTests
    {
        /// <summary>
        /// The program's key under the current user; activation values are read from here at start.
        /// </summary>
        private const string c_Key = "HKEY_CURRENT_USER\\Software\\ElvaNex";

        [Fact]
        public void Start_opens_the_main_window_with_its_tree_and_task_bar_and_stops_at_the_activation_check()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                Assert.True(l_Live.Do(f => f.Visible));
                // Issue type 22 is named "Standard" in the shipped database.
                Assert.Equal("Standard", l_Live.Do(f => ((Dictionary<int, IssueType>)LiveMain.Field(f, "glst_IssueType"))[22].Name));
                Assert.NotNull(l_Live.Field<UserControlTaskBar>("c_userControlTaskBar"));
                UserControlIssueSelection l_Selection = l_Live.Field<UserControlIssueSelection>("c_userControlIssueSelection");
                // The selection control is hosted in its dock container's panel.
                Assert.Equal("c_panelDockContainerIssueSelection", l_Live.Do(f => l_Selection.Parent.Name));
            }
        }

        [Fact]
        public void A_key_is_refused_with_its_message_and_nothing_is_stored()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                // Start stops at the activation dialog; Single needs exactly one of them open.
                FormActivate l_Dialog = l_Live.Do(f => Application.OpenForms.OfType<FormActivate>().Single());
                Assert.Equal("Please enter a key.", Refusal(l_Live, l_Dialog, ""));
                Assert.Equal("The key is not valid.", Refusal(l_Live, l_Dialog, "AB-12"));
                // A well-formed key is sent to the activation server, which cannot be reached in
                // the test run.
                Assert.Equal("The activation server cannot be reached.", Refusal(l_Live, l_Dialog, "ABCDE-12345-FGHIJ"));
                // A refused key stores nothing in the registry.
                Assert.Null(Registry.GetValue(c_Key, "ActivationKey", null));
                // The dialog stays open after each refusal.
                Assert.True(l_Live.Do(f => l_Dialog.Visible));
            }
        }

        [Fact]
        public void Stored_activations_of_another_user_past_their_date_or_unsigned_are_refused_at_start()
        {
            // The stored version always equals the running one, so each case differs only in user,
            // date or signature.
            string l_Version = Application.ProductVersion;
            foreach (string[] l_Values in new[]
            {
                new[] { "SOMEONE-ELSE", DateTime.Today.AddDays(30).ToOADate().ToString() },
                new[] { ValsaRix.ValsaRix.pr_WindowsUser, DateTime.Today.AddDays(-1).ToOADate().ToString() },
                // all well-formed, but ActivationData is not a serial signed for them
                new[] { ValsaRix.ValsaRix.pr_WindowsUser, DateTime.Today.AddDays(30).ToOADate().ToString() },
            })
            {
                Registry.SetValue(c_Key, "ActivationKey", "ABCDE-12345-FGHIJ");
                Registry.SetValue(c_Key, "ActivationData", "data");
                Registry.SetValue(c_Key, "ActivatedUser", l_Values[0]);
                Registry.SetValue(c_Key, "ActivatedVersion", l_Version);
                Registry.SetValue(c_Key, "ActivationExpire", l_Values[1]);
                try
                {
                    // The key dialog asks for a key again.
                    using (LiveMain l_Live = LiveMain.Start())
                    {
                        FormActivate l_Dialog = l_Live.Do(f => Application.OpenForms.OfType<FormActivate>().Single());
                        Assert.True(l_Live.Do(f => l_Dialog.Visible));
                        Assert.Equal("", l_Live.Do(f => ((Control)LiveMain.Field(l_Dialog, "c_textBoxXKey")).Text));
                    }
                }
                finally
                {
                    // DeleteValue with false does not throw for a missing value. The values are
                    // always removed, even after a failure, so later starts are not activated.
                    using (RegistryKey l_Key = Registry.CurrentUser.OpenSubKey("Software\\ElvaNex", true))
                        foreach (string l_Name in new[] { "ActivationKey", "ActivationData", "ActivatedUser", "ActivatedVersion", "ActivationExpire" })
                            l_Key.DeleteValue(l_Name, false);
                }
            }
        }

        /// <summary>
        /// Types the key, presses Activate, and returns the message box's text after closing the
        /// box.
        /// </summary>
        private static string Refusal(LiveMain p_Live, FormActivate p_Dialog, string p_Key)
        {
            p_Live.Do(f => ((Control)LiveMain.Field(p_Dialog, "c_textBoxXKey")).Text = p_Key);
            Form l_Box = p_Live.Opens(f => ((Button)LiveMain.Field(p_Dialog, "c_buttonXActivate")).PerformClick());
            string l_Text = p_Live.Do(f => (string)LiveMain.Field(l_Box, "msgbox_text"));
            p_Live.Close(l_Box);
            return l_Text;
        }
    }
}
