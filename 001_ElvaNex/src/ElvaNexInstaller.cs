/*
 * Runs as a custom install step: Install lets the base installer run, then places the x64 files
 * beside the installed assembly, adds a machine-level code access security group granting
 * FullTrust to the install directory, and sends an installation-count request. Each step finds the
 * install directory from the "assemblypath" context parameter. Each step catches its own errors,
 * shows them in a message box or drops them, and does not fail setup.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Policy;
using System.Windows.Forms;

namespace ElvaNex {
	/// <summary>
	/// RunInstaller(true) lets installutil or a setup project's custom actions find and run this
	/// class.
	/// </summary>
	[RunInstaller(true)]
	public class ElvaNexInstaller : System.Configuration.Install.Installer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public ElvaNexInstaller()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Each helper catches its own exceptions, so a failed copy or policy change does not stop
		/// the later steps.
		/// </summary>
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			m_CopyX64Files();
			m_SetPermission();
			m_CountInstallation();
		}

		public override void Commit(IDictionary savedState)
		{
			base.Commit(savedState);
		}

		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
		}

		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
		}


		/// <summary>
		/// Builds a start request for the installed assembly, using its directory as working
		/// directory; if the path handling throws, the process still starts with only the file name
		/// set.
		/// </summary>
		private void m_StartElvaNex() {
			ProcessStartInfo l_StartInfo = new ProcessStartInfo();
			l_StartInfo.FileName = Context.Parameters["assemblypath"];
			string l_logon = Context.Parameters["logon"];
			try 
			{ 
				ValsaRix.OPConfiguration.pr_ElvaNexExe = l_StartInfo.FileName;
				string l_wd = l_StartInfo.FileName.Substring(0, l_StartInfo.FileName.LastIndexOf("\\") + 1);
				l_StartInfo.WorkingDirectory = l_wd;
				// Example: path "C:\App\ElvaNex.exe" and logon "x" give l_wd "C:\App\" and the
				// arguments "C:\App\ " x.
				l_StartInfo.Arguments = '"' + l_wd + " \" " + l_logon;
			} 
			catch {}
			try 
			{
				Process.Start(l_StartInfo);
			} 
			catch (Exception l_War) 
			{
				MessageBox.Show(l_War.Message, "Starting ElvaNex");
			}
		}

		/// <summary>
		/// Writes each context parameter as "key: value" to the ValsaRix debug window, then shows a
		/// final message whether or not that failed.
		/// </summary>
		private void m_ShowContext()
		{
			try 
			{
				StringDictionary l_Dict = Context.Parameters;
				if (Context.Parameters.Count > 0) 
				{
					foreach (string l_Key in Context.Parameters.Keys) 
					{
						ValsaRix.ValsaRix.c_DebugWindow.DebugText = l_Key + ": " + Context.Parameters[l_Key];
					}
				}
			} 
			catch (Exception l_War) 
			{
				MessageBox.Show(l_War.Message);
			}
			MessageBox.Show("Fertig");
		}

		/// <summary>
		/// Looks for the policy level labelled "Machine", adds under its root a union code group
		/// named "ElvaNex" that grants FullTrust to code whose URL matches the install directory,
		/// and saves the policy. A missing Machine level throws into the catch and is shown.
		/// </summary>
		private void m_SetPermission() {
			try 
			{
				PolicyLevel l_Policy = null;
				IEnumerator l_PolHier = SecurityManager.PolicyHierarchy();
				while(l_PolHier.MoveNext()) 
				{
					PolicyLevel l_Level = (PolicyLevel) l_PolHier.Current;
					if (l_Level.Label == "Machine") 
					{
						l_Policy = l_Level;
						break;
					}
				}
				if (l_Policy == null) 
				{
					throw new ApplicationException("Could not find Machine policy level");
				}

				PermissionSet l_FullTrust = new NamedPermissionSet("FullTrust");

				string l_codebase = m_GetInstallingDirectory();

				// Example: "C:\App\" becomes "C:\App\*", so the URL condition matches every file
				// under that directory.
				l_codebase += "*";

				IMembershipCondition l_fulltrustMembershipCondition =
					new UrlMembershipCondition(l_codebase);

				PolicyStatement l_FullTrustPolicyStatement = 
					new PolicyStatement(l_FullTrust);

				CodeGroup l_UnionLocalIntranetCode =
					new UnionCodeGroup(
					l_fulltrustMembershipCondition,
					l_FullTrustPolicyStatement);
				l_UnionLocalIntranetCode.Description = 
					"ElvaNex Permission";
				l_UnionLocalIntranetCode.Name = 
					"ElvaNex";
				l_Policy.RootCodeGroup.AddChild(l_UnionLocalIntranetCode);
			
				SecurityManager.SavePolicy();
			} 
			catch (Exception e) 
			{
				MessageBox.Show(e.Message, "Error On Setting Permissions for Office Addins");
			}
		}

		/// <summary>
		/// For example, an assemblypath of "C:\App\ElvaNex.exe" gives "C:\App\". The path must
		/// hold a backslash, or Substring throws.
		/// </summary>
		private string m_GetInstallingDirectory() 
		{
			string l_pathToAssembly = Context.Parameters["assemblypath"];
			string l_installingDirectory = l_pathToAssembly.Substring(0, l_pathToAssembly.LastIndexOf("\\"));
			// Substring stops before the last backslash, so the separator is normally added back
			// here.
			if (!l_installingDirectory.EndsWith("\\")) 
			{
				l_installingDirectory += "\\";
			}
			return l_installingDirectory;
		}

		/// <summary>
		/// Acts only when C:\Windows\SysWow64 exists and the install directory has an x64
		/// subfolder. Each file there is copied up into the install directory, except that .x64
		/// files are written as .dll files without their first three bytes.
		/// </summary>
		private void m_CopyX64Files() 
		{
			bool l_rightOSInstalled = Directory.Exists("C:\\Windows\\SysWow64");
			if (!l_rightOSInstalled) return;
			string l_installingDirectory = m_GetInstallingDirectory();
			if (!Directory.Exists(l_installingDirectory + "x64")) return;
			string[] l_files = Directory.GetFiles(l_installingDirectory + "x64");
			foreach (string l_file in l_files) 
			{
				System.IO.FileInfo l_fileInfo = new FileInfo(l_file);
				// The try is per file, so one failure is reported and the loop goes on.
				try 
				{
					if (l_fileInfo.Extension.ToLower() == ".x64") 
					{
						byte[] l_SourceBytes = System.IO.File.ReadAllBytes(l_fileInfo.FullName);
						// A file shorter than three bytes gives a negative length, so the
						// allocation throws and the catch reports it.
						int l_DllLength = l_SourceBytes.Length-3;
						byte[] l_DllBytes = new byte[l_DllLength];
						for (int i = 3; i < l_SourceBytes.Length; i++) 
						{
							l_DllBytes[i - 3] = l_SourceBytes[i];
						}
						// Example: "Foo.x64" has 7 characters; keeping the first 4 gives "Foo.",
						// so the output is "Foo.dll".
						int l_BaseNameLength = l_fileInfo.Name.Length-3;
						string l_newFile = l_installingDirectory + l_fileInfo.Name.Substring(0, l_BaseNameLength) + "dll";
						System.IO.File.WriteAllBytes(l_newFile, l_DllBytes);
					} 
					else 
					{
						File.Copy(l_fileInfo.FullName, l_installingDirectory + l_fileInfo.Name, true);
					}
				} 
				catch(Exception l_War) 
				{
					MessageBox.Show("Error when copying the x64-File " + l_fileInfo.Name + ": " + l_War.Message);
				}
			}
		}

		/// <summary>
		/// Sends one request and discards the response; any error is caught and ignored, so setup
		/// goes on.
		/// </summary>
		private void m_CountInstallation() 
		{
			string l_URLInstallationCount = "http://www.vendor-site.example/InstallationCount";
			try 
			{
				WebRequest l_httpWR = WebRequest.Create(l_URLInstallationCount);
				l_httpWR.GetResponse();
				l_httpWR.Abort();
				l_httpWR = null;
			}
			catch(Exception)
			{
			}
		}

	}
}
