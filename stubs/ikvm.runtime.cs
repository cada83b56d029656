// Stand-in for IKVM's runtime (ikvm.runtime), which no registry here serves: only the members that wav2btsnd's Module calls.
namespace ikvm.runtime
{
	public class Startup
	{
		public static void enterMainThread()
		{
			global::System.Threading.Thread.CurrentThread.Name = "main";
		}

		public static string[] glob(string[] args, int skip)
		{
			return args[skip..];
		}

		public static void exitMainThread()
		{
			global::System.Console.Out.Flush();
		}
	}

	public class Util
	{
		public static java.lang.Throwable mapException(global::System.Exception exception)
		{
			java.lang.Throwable throwable = exception as java.lang.Throwable;
			if (throwable != null)
			{
				return throwable;
			}
			return new java.lang.Throwable(exception);
		}
	}
}
