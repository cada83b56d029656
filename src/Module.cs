/*
 * Runs Starter.main on args passed through Startup.glob, inside the runtime's main-thread setup;
 * any exception goes to the Java thread group's handler and the exit code becomes 1.
 */
using System;
using java.lang;
using ikvm.runtime;

internal class Module
{
	[System.STAThread]
	public static int Main(string[] args)
	{
		int result = 0;
		try
		{
			Startup.enterMainThread();
			global::quaderia.wupsound.Starter.main(Startup.glob(args, 0));
		}
		catch(global::System.Exception exception)
		{
			Thread thread = Thread.currentThread();
			thread.getThreadGroup().uncaughtException(thread, Util.mapException(exception));
			result = 1;
		}
		finally
		{
			// Runs in finally, so it follows a normal return and a caught exception alike.
			Startup.exitMainThread();
		}
		return result;
	}
}
