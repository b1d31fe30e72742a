using System;
using System.Media;

namespace NORRELIXTools
{
	/// <summary>
	/// Spielt die Windows-Systemklänge.
	/// </summary>
	public class Beeep
	{
		public enum BeepType
		{
			Asterisk,
			Error,
			Exclamation,
			Information,
			OK,
			Question
		}

		public static void WindowsBeep(BeepType type)
		{
			switch (type)
			{
				case BeepType.Asterisk:
				// Information plays the same sound as Asterisk.
				case BeepType.Information:
					SystemSounds.Asterisk.Play();
					break;
				case BeepType.Error:
					SystemSounds.Hand.Play();
					break;
				case BeepType.Exclamation:
					SystemSounds.Exclamation.Play();
					break;
				case BeepType.Question:
					SystemSounds.Question.Play();
					break;
				// OK has no case of its own and plays the plain Beep.
				default:
					SystemSounds.Beep.Play();
					break;
			}
		}
	}
}
