namespace ValsaRix
{
	/// <summary>
	/// Debug window of the library (ValsaRix.c_DebugWindow): each value set to DebugText is written
	/// to the debug output. It is a plain class, not a control, because it is
	/// created by ValsaRix's static fields, which the Office add-ins and the installer also reach
	/// where there is no display.
	/// </summary>
	public class UserControlOPDebug
	{
		public string DebugText
		{
			set { System.Diagnostics.Debug.WriteLine(value); }
		}
	}
}
