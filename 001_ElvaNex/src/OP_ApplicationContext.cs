/*
 * Drives program start-up. It turns command-line arguments into first-run settings, opens the
 * databases and loads the usable, active issue types. On a first run it copies a starting bar
 * layout. It exits if another process with the same executable name and owner is running, and
 * otherwise builds FormMain. The order matters: the database must be usable before the issue-type
 * query, and the instance check runs after data loading.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using ValsaRix;

namespace ElvaNex
{
  class OP_ApplicationContext : ApplicationContext
  {
    public OP_ApplicationContext(string[] p_args)
    {
      // start specific code
      if (p_args.Length > 0) // Mirorf file Uploaded
      {
        // The first argument is taken as a directory. For the input `C:\dl\"`, the quote sits at
        // index 6, so the value becomes `C:\dl\`. A quote at index 0 is not cut.
        OPConfiguration.g_FirstRun = true;
        
        OPConfiguration.g_DirectoryOfFirstRun = p_args[0].Trim();
        if (p_args.Length > 1)
        {
          OPConfiguration.pr_UserName = p_args[1];
        }
        int l_QuotePosition = OPConfiguration.g_DirectoryOfFirstRun.IndexOf("\"");
        
        if (l_QuotePosition > 0)
        {
          OPConfiguration.g_DirectoryOfFirstRun = OPConfiguration.g_DirectoryOfFirstRun.Substring(0, l_QuotePosition);
        }
        
        // Ensures a trailing backslash, e.g. `C:\dl` becomes `C:\dl\`, so that file names can be
        // appended directly.
        if(!OPConfiguration.g_DirectoryOfFirstRun.EndsWith("\\"))  // ist nicht immer so; Beispiel: downloads\\
        {
          OPConfiguration.g_DirectoryOfFirstRun += "\\";
        }
      }
      // end specific code
      
      try
      {
        // If constructing the data layer throws, the process ends with exit code 0 and shows no
        // message.
        g_OP_Data = new OP_Data();
      }
      catch (Exception)
      {
        Environment.Exit(0);
      }

      m_GetDataNeededInBothPrograms();

      if (OPConfiguration.g_FirstRun)
      {
        m_CopyInitialLayout();
      }

      // On a first run this check always returns false, so a second instance is allowed.
      if(m_OPInstanceRuns())
      {
        Environment.Exit(0);
        return;
      }

      new FormMain(g_OP_Data, glst_IssueType, "active");
    }

    private void m_CopyInitialLayout()
    {
      try
      {

        // File.Copy without overwrite throws if BarLayout22.xml already exists; the empty catch
        // keeps that file and also ignores any other copy failure.
        File.Copy(Application.StartupPath + "\\BarLayoutLeftBottom.xml", OPConfiguration.pr_WorkingDirectory + "BarLayout22.xml");

      }
      catch
      {
      }

    }

    private void m_GetDataNeededInBothPrograms()
    {
      OP_Data.m_OpenDatabases();

      glst_IssueType = (Dictionary<int, IssueType>)OP_Data.Select<IssueType>("Usable = TRUE AND active = TRUE", OP_Data.ConnOP_System);
    }

    /// <summary>
    /// Only processes with the same owner count, so instances run by other users are ignored. The
    /// first match has its main window activated.
    /// </summary>
    private bool m_OPInstanceRuns()
    {
      if (OPConfiguration.g_FirstRun)
      { return false; }

      Process currentProcess = Process.GetCurrentProcess();
      Process[] myPanorama = Process.GetProcessesByName(OPConfiguration.pr_ElvaNexExeName);
      foreach (Process panorama in myPanorama)
      {
        if (panorama.Id != currentProcess.Id && m_GetProcessOwner(panorama.Id) == m_GetProcessOwner(currentProcess.Id))
        {
          OfficeTools.m_ActivateOtherWindow(panorama.MainWindowHandle);

          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Queries WMI Win32_Process. GetOwner fills argList[0] with the user and argList[1] with the
    /// domain and returns 0 on success. Two processes that both yield "NO OWNER" compare as equal.
    /// </summary>
    public string m_GetProcessOwner(int p_processId)
    {
      string query = "Select * From Win32_Process Where ProcessID = " + p_processId;
      System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query);
      System.Management.ManagementObjectCollection processList = searcher.Get();

      foreach (System.Management.ManagementObject obj in processList)
      {
        string[] argList = new string[] { string.Empty, string.Empty };
        int returnVal = Convert.ToInt32(obj.InvokeMethod("GetOwner", argList));
        if (returnVal == 0)
        {
          // return DOMAIN\user
          string owner = argList[1] + "\\" + argList[0];
          return owner;
        }
      }

      return "NO OWNER";
    }

    #region -------------  globals
        
    Dictionary<int, IssueType> glst_IssueType;
    OP_Data g_OP_Data;

    #endregion
  }
}
