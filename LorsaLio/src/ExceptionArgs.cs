using System;

namespace LorsaLio
{
	/// <summary>
	/// Description of ExceptionArgs.
	/// </summary>
	public class ExceptionArgs : EventArgs
	{
		private Exception ex;
		public ExceptionArgs()
		{
		}
		
		public Exception Ex
		{
			get{return ex;}
			set{ex=value;}
		}
	}
}
