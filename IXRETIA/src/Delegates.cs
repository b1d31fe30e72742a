/*
 * Delegate signatures for splash, login and day-count callbacks.
 */
namespace IXRETIA
{
	internal delegate bool SplashDelegate();

    internal delegate void DaysToOverserstep();
	internal delegate int LoginDelegate();
}
