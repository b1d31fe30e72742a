namespace IXRETIA.AppClasses
{
	/// <summary>
	/// Summary description for MyHelp.
	/// </summary>
	public class MyHelp
	{
		public MyHelp(string Path)
		{ 
			// Creating an instance is the whole action: the path is opened with its associated
			// program.
			System.Diagnostics.Process.Start(Path);
		}
	} 
}
