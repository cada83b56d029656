// Stand-in for IKVM's Java class library (java.lang), which no registry here serves: only the members that wav2btsnd calls.
namespace java.lang
{
	public class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream();

		public static void exit(int status)
		{
			global::System.Environment.Exit(status);
		}
	}

	public class Integer
	{
		public static int parseInt(string s)
		{
			// Bad input throws .NET's FormatException or OverflowException in this stub, where
			// Java's parseInt throws NumberFormatException.
			return int.Parse(s, global::System.Globalization.NumberStyles.AllowLeadingSign, global::System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class Throwable : global::System.Exception
	{
		public Throwable(string message) : base(message)
		{
		}

		public Throwable(global::System.Exception cause) : base(cause.Message, cause)
		{
		}

		public void printStackTrace()
		{
			global::System.Console.Error.WriteLine(this);
		}
	}

	public class Thread
	{
		private readonly global::System.Threading.Thread thread;

		private Thread(global::System.Threading.Thread thread)
		{
			this.thread = thread;
		}

		public static Thread currentThread()
		{
			return new Thread(global::System.Threading.Thread.CurrentThread);
		}

		public ThreadGroup getThreadGroup()
		{
			return new ThreadGroup();
		}

		internal string getName()
		{
			return thread.Name;
		}
	}

	public class ThreadGroup
	{
		public void uncaughtException(Thread t, Throwable e)
		{
			global::System.Console.Error.Write("Exception in thread \"" + t.getName() + "\" ");
			e.printStackTrace();
		}
	}
}
