// Stand-in for IKVM's Java class library (java.nio.file), which no registry here serves: only the members that wav2btsnd calls.
namespace java.nio.@file
{
	public class Path
	{
		internal readonly string name;

		internal Path(string name)
		{
			this.name = name;
		}
	}

	public class Paths
	{
		public static Path get(string first)
		{
			return new Path(first);
		}
	}

	public class Files
	{
		public static byte[] readAllBytes(Path path)
		{
			try
			{
				return global::System.IO.File.ReadAllBytes(path.name);
			}
			catch (global::System.Exception ex) when (ex is global::System.IO.IOException || ex is global::System.UnauthorizedAccessException)
			{
				// Always plain IOException, unlike Java's NoSuchFileException.
				throw new java.io.IOException(ex.Message);
			}
		}
	}
}
