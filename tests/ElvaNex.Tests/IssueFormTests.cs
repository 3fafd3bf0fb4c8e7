/*
 * Checks that values entered in the issue form reach the database and come back. The main window
 * builds the form from the type's control definitions, and the helpers reach each built control
 * through the form's glst_OPControl dictionary, keyed by IssueTypeControlID. Entry is simulated by
 * setting a text, a combo choice, a radio button or note formatting and then calling the control's
 * protected OnLeave or WndProc. Each test then reads the IssueContent or Issue row and shows
 * another issue and then the first again. Most tests also restart on the same home directory to
 * see the value reloaded. The last tests check refused combo texts, a control definition without a
 * class, and the saving of link list column widths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValsaRix;
using Xunit;

namespace ElvaNex.Tests
{
    /// <summary>
    /// Issue form values and the note: a value set in the form FormMain builds is still there after selecting
    /// another issue and coming back, and after a restart; then the faults those jobs rested on.
    /// </summary>
    public class IssueFormTests
    {
        /// <summary>
        /// The issue object the form currently shows, from its private gstr_Issue field.
        /// </summary>
        private static Issue Shown(LiveMain l) { return l.Do(f => (Issue)LiveMain.Field(f, "gstr_Issue")); }
        /// <summary>
        /// Reads the row fresh from the user database, so assertions see what was saved.
        /// </summary>
        private static Issue Row(LiveMain l, int p_ID) { return l.Do(f => (Issue)OP_Data.SelectSingle<Issue>(p_ID, OP_Data.ConnOP_User)); }
        /// <summary>
        /// The control the form built for that IssueTypeControlID; the dictionary indexer throws if
        /// no control was built for the ID.
        /// </summary>
        private static OPControl Control(LiveMain l, int p_ITC) { return l.Do(f => l.Field<Dictionary<int, OPControl>>("glst_OPControl")[p_ITC]); }
        /// <summary>
        /// A private member of that built control, found by name and cast to T.
        /// </summary>
        private static T Part<T>(LiveMain l, int p_ITC, string p_Field) { return l.Do(f => (T)LiveMain.Field(Control(l, p_ITC), p_Field)); }

        private static string Content(LiveMain l, int p_Issue, int p_ITC)
        {
            // The saved content of one control for one issue, selected by issue ID and control ID.
            return l.Do(f => ((IssueContent)OP_Data.SelectSingle<IssueContent>("IssueID = " + p_Issue + " AND IssueTypeControlID = " + p_ITC, OP_Data.ConnOP_User)).Content);
        }

        /// <summary>Ctrl+N: a new issue of the standard type, shown.</summary>
        private static int NewIssue(LiveMain l) { l.Key(Keys.Control | Keys.N); return Shown(l).ID; }

        /// <summary>The issue chosen in the issue tree, as its selection handler gets it.</summary>
        private static void Select(LiveMain l, int p_ID) { l.Call("e_userControlIssueSelection_SelectionChanged", p_ID); }

        /// <summary>Text typed into a text box of the form, then the focus leaves it.</summary>
        private static void Type(LiveMain l, int p_ITC, string p_Text)
        {
            // Sets the whole text at once, then calls OnLeave, which is where the tests expect the
            // content to be saved.
            l.Do(f => { RichTextBox t = Part<RichTextBox>(l, p_ITC, "richTextBox"); t.Text = p_Text; LiveMain.Call(t, "OnLeave", EventArgs.Empty); });
        }

        /// <summary>Keys typed into a text box of the form, each character as the window system hands it on, then the
        /// focus leaves it.</summary>
        private static void TypeKeys(LiveMain l, int p_ITC, string p_Keys)
        {
            // WM_CHAR is the Windows message that carries one typed character.
            const int WM_CHAR = 0x0102;
            l.Do(f =>
            {
                RichTextBox t = Part<RichTextBox>(l, p_ITC, "richTextBox");
                // Sending each character through WndProc lets the box apply its own limits, such
                // as maximum length and single-line mode, which Type would bypass.
                foreach (char c in p_Keys) LiveMain.Call(t, "WndProc", Message.Create(t.Handle, WM_CHAR, (IntPtr)c, IntPtr.Zero));
                LiveMain.Call(t, "OnLeave", EventArgs.Empty);
            });
        }

        /// <summary>A level text chosen in the priority (or urgency) combo, then the focus leaves it.</summary>
        private static void Choose(LiveMain l, int p_ITC, string p_Combo, string p_Text)
        {
            // The combo's text is set as if typed or picked, and leaving the combo saves it.
            l.Do(f => { ComboBox c = Part<ComboBox>(l, p_ITC, p_Combo); c.Text = p_Text; LiveMain.Call(c, "OnLeave", EventArgs.Empty); });
        }

        private static string Checked(LiveMain l)
        {
            // Every child of the 2203 panel is cast to RadioButton; SingleOrDefault gives null
            // when none is checked and throws if more than one is.
            return l.Do(f => Part<Control>(l, 2203, "panelOPControl").Controls.Cast<RadioButton>().Where(b => b.Checked).Select(b => b.Name).SingleOrDefault());
        }

        [Fact]
        public void A_text_box_keeps_its_text_across_issues_and_a_restart()
        {
            string l_Home;
            int l_First;
            using (LiveMain l = LiveMain.Start())
            {
                // Defined as one line of at most 10 characters: Enter adds no line and the typing stops at the limit.
                IssueTypeControls l_Field = (IssueTypeControls)OP_Data.SelectSingle<IssueTypeControls>(1415, OP_Data.ConnOP_System);
                // The definition is changed before the first issue is made, so the form built for
                // it uses a limit of 10 characters on one line.
                l_Field.MaxLength = 10;
                l_Field.MultiLine = false;
                OP_Data.Update("IssueTypeControls", l_Field, OP_Data.ConnOP_System);
                l_First = NewIssue(l);
                // Taken before typing, so the later check can show the save moved the modification
                // time forward.
                DateTime l_Before = Row(l, l_First).ModificationTime;
                // The "\r" adds no line, and "Roof leaks" is 4 + 6 = 10 characters, so ", attic"
                // stops at the limit.
                TypeKeys(l, 1415, "Roof\r leaks, attic");
                Assert.Equal("Roof leaks", Content(l, l_First, 1415));
                Assert.True(Row(l, l_First).ModificationTime > l_Before);

                int l_Second = NewIssue(l);
                // A new issue shows an empty box and does not carry over the first issue's text.
                Assert.Equal("", l.Do(f => Part<RichTextBox>(l, 1415, "richTextBox").Text));
                // Archived while the cursor is still in the box (the window enabled, as behind the check, so the box
                // takes the focus): the typed text is the issue's.
                l.Do(f => { f.Enabled = true; RichTextBox t = Part<RichTextBox>(l, 1415, "richTextBox"); t.Focus(); t.Text = "Pay by 31st"; });
                // F3 archives while the text is still unsaved in the focused box; the text must be
                // stored for the second issue.
                l.Key(Keys.F3);
                // The window is disabled again afterwards, as it was before.
                l.Do(f => f.Enabled = false);
                Assert.Equal("Pay by 31st", Content(l, l_Second, 1415));
                // Showing the first issue again must reload its own text.
                Select(l, l_First);
                Assert.Equal("Roof leaks", l.Do(f => Part<RichTextBox>(l, 1415, "richTextBox").Text));
                l_Home = l.Home;
            }
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                // After the restart, selecting the first issue loads its text from the database.
                Select(l, l_First);
                Assert.Equal("Roof leaks", l.Do(f => Part<RichTextBox>(l, 1415, "richTextBox").Text));
            }
        }

        [Fact]
        public void Priority_and_urgency_keep_their_levels_across_issues_and_a_restart()
        {
            string l_Home;
            int l_First;
            using (LiveMain l = LiveMain.Start())
            {
                l_First = NewIssue(l);
                // The level is saved as the number at the start of the text, so "1 Very high"
                // stores Priority 1.
                Choose(l, 2201, "c_comboControlPriority", "1 Very high");
                Assert.Equal(1, Row(l, l_First).Priority);
                // Urgency lives in a second control, 2202, with a combo of its own.
                Choose(l, 2202, "comboControlUrgency", "5 Some time");
                Assert.Equal(5, Row(l, l_First).Urgency);

                int l_Second = NewIssue(l);
                // A new issue shows "3 Normal" in both combos while its row keeps 0, so the shown
                // default is not written until a level is chosen.
                Assert.Equal("3 Normal", l.Do(f => Part<ComboBox>(l, 2201, "c_comboControlPriority").Text));
                Assert.Equal("3 Normal", l.Do(f => Part<ComboBox>(l, 2202, "comboControlUrgency").Text));
                Assert.Equal(0, Row(l, l_Second).Priority);
                Select(l, l_First);
                Assert.Equal("1 Very high", l.Do(f => Part<ComboBox>(l, 2201, "c_comboControlPriority").Text));
                Assert.Equal("5 Some time", l.Do(f => Part<ComboBox>(l, 2202, "comboControlUrgency").Text));
                l_Home = l.Home;
            }
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                // After the restart both levels come back from the row.
                Select(l, l_First);
                Assert.Equal("1 Very high", l.Do(f => Part<ComboBox>(l, 2201, "c_comboControlPriority").Text));
                Assert.Equal("5 Some time", l.Do(f => Part<ComboBox>(l, 2202, "comboControlUrgency").Text));
            }
        }

        [Fact]
        public void Radio_buttons_keep_their_choice_across_issues_and_a_restart()
        {
            string l_Home;
            int l_First;
            using (LiveMain l = LiveMain.Start())
            {
                l_First = NewIssue(l);
                // A new issue starts with no radio button checked.
                Assert.Null(Checked(l));
                // Clicking a radio button saves that button's name as the control's content.
                l.Do(f => (Part<Control>(l, 2203, "panelOPControl").Controls["rbWaiting"] as RadioButton).PerformClick());
                Assert.Equal("rbWaiting", Content(l, l_First, 2203));

                NewIssue(l);
                Assert.Null(Checked(l));
                Select(l, l_First);
                Assert.Equal("rbWaiting", Checked(l));
                // A folder shows no issue: nothing checked, nothing to choose.
                int l_Folder = l.Do(f => OP_Data.Insert("Folder", new Folder { FolderName = "Site", Active = true }, OP_Data.ConnOP_User));
                l.Call("e_userControlIssueSelection_FolderSelected", l_Folder);
                Assert.Null(Checked(l));
                // With a folder shown, the radio panel is disabled, so there is nothing to choose.
                Assert.False(l.Do(f => Part<Control>(l, 2203, "panelOPControl").Enabled));
                Select(l, l_First);
                // Going back to the issue restores its choice.
                Assert.Equal("rbWaiting", Checked(l));
                l_Home = l.Home;
            }
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                Select(l, l_First);
                // After the restart the choice is read back from the saved content.
                Assert.Equal("rbWaiting", Checked(l));
            }
        }

        [Fact]
        public void A_text_box_on_a_tab_page_keeps_its_text_across_issues_and_a_restart()
        {
            string l_Home;
            int l_First;
            using (LiveMain l = LiveMain.Start())
            {
                l_First = NewIssue(l);
                // The tab strip is control 2204's private tabStrip member.
                TabStrip l_Tabs = l.Do(f => Part<Control>(l, 2204, "tabStrip") as TabStrip);
                // The Remark box (page 1) is on the first tab; the option group above does not cover the tabs.
                Assert.Same(l.Do(f => l_Tabs.Tabs[0].AttachedControl), l.Do(f => Part<Control>(l, 2205, "panelOPControl").Parent));
                // The radio group and the tab control's panel must not overlap on the form.
                Assert.False(l.Do(f => Part<Control>(l, 2203, "panelOPControl").Bounds.IntersectsWith(Part<Control>(l, 2204, "panelOPControl").Bounds)));
                // Typing into the Remark box on the tab saves it like any other text box.
                Type(l, 2205, "Scaffold first");
                Assert.Equal("Scaffold first", Content(l, l_First, 2205));

                NewIssue(l);
                // A new issue clears the box on the tab.
                Assert.Equal("", l.Do(f => Part<RichTextBox>(l, 2205, "richTextBox").Text));
                Select(l, l_First);
                Assert.Equal("Scaffold first", l.Do(f => Part<RichTextBox>(l, 2205, "richTextBox").Text));
                l_Home = l.Home;
            }
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                Select(l, l_First);
                // After the restart the tab's text is reloaded.
                Assert.Equal("Scaffold first", l.Do(f => Part<RichTextBox>(l, 2205, "richTextBox").Text));
            }
        }

        [Fact]
        public void The_note_keeps_its_formatted_text_across_issues_and_a_restart()
        {
            // The note editor sits inside the form's c_Note control, in its private c_textControl
            // field.
            Func<LiveMain, TXTextControl.TextControl> l_Editor = l => l.Do(f => (TXTextControl.TextControl)LiveMain.Field(LiveMain.Field(f, "c_Note"), "c_textControl"));
            // Selects the last five characters, "today" in "Call back today", and reports whether
            // they are bold.
            Func<LiveMain, bool> l_LastWordBold = l => l.Do(f => { TXTextControl.TextControl t = l_Editor(l); t.Select(t.TextLength - 5, 5); return t.SelectionFont.Bold; });
            string l_Home;
            int l_Note;
            using (LiveMain l = LiveMain.Start())
            {
                // The type list of the New button: type 23 has the note editor.
                l.Call("e_userControlIssueTypeSelection_eventIssueTypeSelected", 23);
                l_Note = Shown(l).ID;
                Assert.Equal(23, Row(l, l_Note).IssueTypeID);
                l.Do(f =>
                {
                    TXTextControl.TextControl t = l_Editor(l);
                    t.SelectedText = "Call back today";
                    // Positions 10 to 14 of "Call back today" are "today", the word made bold
                    // next.
                    t.Select(10, 5);
                    t.InputFormat.Bold = true;
                    // Leaving the note control saves it.
                    LiveMain.Call(LiveMain.Field(f, "c_Note"), "OnLeave", EventArgs.Empty);
                });
                // The note is stored as RTF after an "RTF" and tab prefix.
                Assert.StartsWith("RTF\t{\\rtf", Row(l, l_Note).Note);
                // A second note issue made while the first is shown starts empty, as its own.
                l.Call("e_userControlIssueTypeSelection_eventIssueTypeSelected", 23);
                // The second note issue's editor is empty and bound to the issue now shown.
                Assert.Equal("", l.Do(f => l_Editor(l).Text));
                Assert.Equal(Shown(l).ID, l.Do(f => ((UserControlTextControl)LiveMain.Field(f, "c_Note")).pr_Issue.ID));

                // A standard issue, type 22, is then made and shown.
                int l_Standard = NewIssue(l);
                Assert.Equal(22, Shown(l).IssueTypeID);
                // Kept so the next check can show that an unchanged note is not saved again.
                DateTime l_Saved = Row(l, l_Note).ModificationTime;
                Select(l, l_Note);
                Assert.Equal("Call back today", l.Do(f => l_Editor(l).Text));
                // Showing the note again must restore both its text and its bold word.
                Assert.True(l_LastWordBold(l));
                // Shown and left unchanged, the note is no edit; the standard issue shown next keeps no note.
                l.Do(f => LiveMain.Call(LiveMain.Field(f, "c_Note"), "OnLeave", EventArgs.Empty));
                // An unchanged note keeps its modification time.
                Assert.Equal(l_Saved, Row(l, l_Note).ModificationTime);
                Select(l, l_Standard);
                l.Key(Keys.Control | Keys.N);
                // Making another issue moves off the standard issue, whose Note must stay null.
                Assert.Null(Row(l, l_Standard).Note);
                l_Home = l.Home;
            }
            using (LiveMain l = LiveMain.Start(l_Home))
            {
                Select(l, l_Note);
                Assert.Equal("Call back today", l.Do(f => l_Editor(l).Text));
                // After the restart the note's text and bold formatting are reloaded.
                Assert.True(l_LastWordBold(l));
            }
        }

        [Fact]
        public void Level_texts_are_saved_by_their_number_and_texts_not_in_the_list_are_refused()
        {
            using (LiveMain l = LiveMain.Start())
            {
                int l_Issue = NewIssue(l);
                // Typed with a space before it: the number still is the level.
                Choose(l, 2201, "c_comboControlPriority", " 2 High");
                Assert.Equal(2, Row(l, l_Issue).Priority);

                // A text not in the list opens a message, captured by l.Opens.
                Form l_Message = l.Opens(f => Choose(l, 2202, "comboControlUrgency", "soon"));
                // The message text is the one OP_Data.GetText returns for Error /
                // ComboBoxNotInList, read from the window's private msgbox_text field.
                Assert.Equal(OP_Data.GetText("Error", "ComboBoxNotInList"), l.Do(f => (string)LiveMain.Field(l_Message, "msgbox_text")));
                l.Close(l_Message);
                // The refused text leaves Urgency at 0.
                Assert.Equal(0, Row(l, l_Issue).Urgency);
            }
        }

        [Fact]
        public void A_control_without_a_class_is_reported_and_the_rest_of_the_form_is_built()
        {
            using (LiveMain l = LiveMain.Start())
            {
                // OP_Control 0 ("Form") stands for the issue's own fields and has no control class.
                l.Do(f => OP_Data.Insert("IssueTypeControls", new IssueTypeControls { IssueTypeID = 22, OP_ControlID = 0, Active = true, Name = "Old", Page = 0 }, OP_Data.ConnOP_System));
                Exception l_Error = null;
                // Ctrl+N goes straight to OnKeyDown, and any exception is caught so the assertion
                // below can show none escaped.
                Form l_Message = l.Opens(f => { try { LiveMain.Call(f, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.N)); } catch (Exception ex) { l_Error = ex; } });
                // The message's title must be exactly this text.
                Assert.Equal("IssueTypeControl nicht Codiert", l.Do(f => l_Message.Text));
                l.Close(l_Message);
                Assert.Null(l.Do(f => l_Error));

                // Exactly the seven controls with a class were built; the inserted row got none.
                Assert.Equal(new[] { 1415, 2201, 2202, 2203, 2204, 2205, 2206 }, l.Do(f => l.Field<Dictionary<int, OPControl>>("glst_OPControl").Keys.OrderBy(k => k).ToArray()));
                int l_Issue = Shown(l).ID;
                Type(l, 1415, "Still saved");
                // Content still saves in a form built around the missing control.
                Assert.Equal("Still saved", Content(l, l_Issue, 1415));
            }
        }

        [Fact]
        public void Column_widths_of_two_link_sections_are_both_kept()
        {
            using (LiveMain l = LiveMain.Start())
            {
                int l_Issue = NewIssue(l);
                l.Do(f =>
                {
                    // Three links of different LinkType values for the same control, 2206, which
                    // split into separate sections of the list.
                    OP_Data.Insert("IssueLink", new IssueLink { IssueID = l_Issue, IssueTypeControlID = 2206, Active = true, LinkType = 0, Subject = "Offer", Link = "offer.msg", Date = DateTime.Now }, OP_Data.ConnOP_User);
                    OP_Data.Insert("IssueLink", new IssueLink { IssueID = l_Issue, IssueTypeControlID = 2206, Active = true, LinkType = 5, Name = "plan.txt", Link = "/tmp/plan.txt", Date = DateTime.Now }, OP_Data.ConnOP_User);
                    OP_Data.Insert("IssueLink", new IssueLink { IssueID = l_Issue, IssueTypeControlID = 2206, Active = true, LinkType = 4, Subject = "Visit", Link = "visit.msg", Date = DateTime.Now }, OP_Data.ConnOP_User);
                });
                NewIssue(l);
                // Showing another issue and then this one again rebuilds the link list from the
                // inserted rows.
                Select(l, l_Issue);
                OPControl l_List = Control(l, 2206);
                // Each section's first column is widened as its user drags the header's edge (the tree then raises
                // HeaderSizeChanged).
                l.Do(f =>
                {
                    // Each top node of the link tree is one section, with its own column headers.
                    foreach (DevComponents.AdvTree.Node l_Section in ((DevComponents.AdvTree.AdvTree)LiveMain.Field(l_List, "c_treeLinkList")).Nodes)
                    {
                        DevComponents.AdvTree.ColumnHeader l_Header = l_Section.NodesColumns[0];
                        // Widens the section's first column by 40 units, then raises the header
                        // event that a drag would raise.
                        l_Header.Width.Absolute += 40;
                        LiveMain.Call(l_Header, "m_OnHeaderSizeChanged");
                    }
                });
                // The widths are stored in the control definition's ColumnData, in the system
                // database.
                string l_ColumnData = l.Do(f => ((IssueTypeControls)OP_Data.SelectSingle<IssueTypeControls>(2206, OP_Data.ConnOP_System)).ColumnData);
                // Both the Mails and the Others sections are kept in that data.
                Assert.Contains("Mails", l_ColumnData);
                Assert.Contains("Others", l_ColumnData);
                // The designer's appointment columns are the appointment section's, with its new width.
                Assert.Equal(new[] { "Subject 290", "Start 120", "End 120", "Duration 80" },
                    l.Do(f => ((OPControlLinkList)l_List).AppointmentsColumns.Select(c => c.Name + " " + c.Width).ToArray()));
            }
        }
    }
}
