using System;

namespace DALSAVAN.EventsArgs
{
	/// <summary>
	/// Event arguments of the delegates in Controls.cs.
	/// </summary>
	public class EADataBaseException : System.EventArgs
	{
	}
	public class EALogingException : System.EventArgs
	{
	}
	public class EADataSetChanged : System.EventArgs
	{
	}
	public class EVokabelsChanged : System.EventArgs
	{
	}
}
