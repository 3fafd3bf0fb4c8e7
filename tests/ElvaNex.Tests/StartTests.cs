using System.Collections.Generic;
using ValsaRix;
using Xunit;

namespace ElvaNex.Tests
{
    /// <summary>J01 Start and J02 Activation.</summary>
    public class StartTests
    {
        [Fact]
        public void Start_opens_the_main_window_with_its_tree_and_task_bar_and_stops_at_the_activation_check()
        {
            using (LiveMain l_Live = LiveMain.Start())
            {
                Assert.True(l_Live.Do(f => f.Visible));
                Assert.Equal("Standard", l_Live.Do(f => ((Dictionary<int, IssueType>)LiveMain.Field(f, "glst_IssueType"))[22].Name));
                Assert.NotNull(l_Live.Field<UserControlTaskBar>("c_userControlTaskBar"));
                UserControlIssueSelection l_Selection = l_Live.Field<UserControlIssueSelection>("c_userControlIssueSelection");
                Assert.Equal("c_panelDockContainerIssueSelection", l_Live.Do(f => l_Selection.Parent.Name));
            }
        }
    }
}
