// Stand-in for IKVM's Java class library (java.io), which no registry here serves: only the members that wav2btsnd calls.
namespace java.io
{
	public class PrintStream
	{
		public void println(string x)
		{
			global::System.Console.Out.WriteLine(x);
		}
	}

	public class IOException : java.lang.Throwable
	{
		public IOException(string message) : base(message)
		{
		}
	}

	public class FileOutputStream
	{
		private readonly global::System.IO.FileStream stream;

		public FileOutputStream(string name)
		{
			try
			{
				stream = new global::System.IO.FileStream(name, global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write);
			}
			catch (global::System.Exception ex) when (ex is global::System.IO.IOException || ex is global::System.UnauthorizedAccessException)
			{
				// Throws plain IOException, where Java throws FileNotFoundException.
				throw new IOException(ex.Message);
			}
		}

		public void write(byte[] b)
		{
			stream.Write(b, 0, b.Length);
		}

		public void close()
		{
			stream.Dispose();
		}
	}
}
