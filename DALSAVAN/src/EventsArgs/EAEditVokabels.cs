/*
 * Event data for vocable editing that carries the vocable and an error code. ErrorCode starts at
 * NoError, and DuplicateEntry is the only other value; DuplicateCategorieName is a separate string
 * that starts empty.
 */
namespace DALSAVAN.EventsArgs
{
	#region using
	using System;
	using System.Windows.Forms;
	using DALSAVAN.Vokabel;
	#endregion using

	public class EAEditVokabels : System.EventArgs 
	{
		public enum enmErrorCodes
		{
			NoError = 0,
			DuplicateEntry = 1
		};
		private enmErrorCodes errorCode = enmErrorCodes.NoError;
		public enmErrorCodes ErrorCode
		{
			get { return errorCode; }
			set { errorCode = value; }
		}
		private string duplicateCategorieName = string.Empty;
		public string DuplicateCategorieName
		{
			get { return duplicateCategorieName; }
			set { duplicateCategorieName = value; }
		}
		private NORRELIXVokabel vokabel = new NORRELIXVokabel();

		#region Constructor
		public EAEditVokabels()
		{
		}
		#endregion Constructor

		public NORRELIXVokabel Vokabel
		{
			get { return vokabel; }
			set { vokabel = value; }
		}
	}
}
