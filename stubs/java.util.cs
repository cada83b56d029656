// Stand-in for IKVM's Java class library (java.util), which no registry here serves: only the members that wav2btsnd calls.
namespace java.util
{
	public class Arrays
	{
		/// <summary>
		/// Null equals empty here; Java returns false.
		/// </summary>
		public static bool equals(byte[] a, byte[] a2)
		{
			return global::System.MemoryExtensions.SequenceEqual<byte>(a, a2);
		}
	}
}
