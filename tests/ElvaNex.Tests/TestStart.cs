using System;
using System.IO;
using System.Reflection;
using ValsaRix;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ElvaNex.Tests
{
    /// <summary>
    /// Where every test begins: the databases shipped beside the program, copied by the program's own first start
    /// (OP_Data.m_OpenDatabases) into a folder of the test's own. Mono reads HOME once per process, so the test run
    /// gets a HOME of its own (RunTests) and each test its own database and working folder through the registry
    /// values the program reads (DatabaseDirectory, WorkingDirectory).
    /// </summary>
    public static class TestStart
    {
        static TestStart()
        {
            // The version checks read the entry assembly. The runner's AppDomain has none; executing this assembly
            // (which carries the program's version) makes it the entry, as starting ElvaNex.exe does.
            if (Assembly.GetEntryAssembly() == null)
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(TestStart).Assembly.Location);
        }

        public static void Main() { }

        public static string ProgramFolder { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\\"; } }

        /// <summary>A new, empty home for one test; the databases are copied into it by the program's first start.</summary>
        public static string Databases()
        {
            if (OP_Data.ConnOP_User != null) OP_Data.m_CloseDatabases();
            string l_Home = Path.Combine(Path.GetTempPath(), "elvanex-tests", Guid.NewGuid().ToString("N"));
            OPConfiguration.pr_DatabaseDirectory = l_Home + "\\Database\\";
            OPConfiguration.pr_WorkingDirectory = l_Home + "\\Work\\";
            OPConfiguration.g_FirstRun = true;
            OPConfiguration.g_DirectoryOfFirstRun = ProgramFolder;
            Language(null);
            OP_Data.m_OpenDatabases();
            return l_Home;
        }

        /// <summary>The language is read once per process; a restart starts over, which this does.</summary>
        public static void Language(string p_Language)
        {
            if (p_Language != null) OPConfiguration.pr_DisplayLanguage = p_Language;
            typeof(OPConfiguration).GetField("g_DisplayLanguage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
        }
    }
}
