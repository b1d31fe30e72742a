using System;
using System.Windows.Forms;
using DALSAVAN.EventsArgs;

namespace DALSAVAN
{
	#region Delegaten
	
	/// <summary>
	/// Handler signatures shared across the program. Database and logging failures travel in their
	/// own event-args types rather than plain EventArgs.
	/// </summary>
	public delegate void DataBaseEventHandler(object sender,  EADataBaseException args);
	public delegate void LogingEventHandler(object sender,  EALogingException args);

	public delegate void TrendFinishedEventHandler(object sender, EventArgs e);
	public delegate void RegChangedEventHandler(object sender, EventArgs e);
	public delegate void DataSetChangedEventHandler(object sender, EADataSetChanged e);
	public delegate void VokabelsChangedEventHandler(object sender, EVokabelsChanged e);
	public delegate void EnterPressedEventHandler(object sender, EventArgs e);
	public delegate void TabPressedEventHandler(object sender, EventArgs e);

	#endregion
}
