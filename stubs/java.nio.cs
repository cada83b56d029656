// Stand-in for IKVM's Java class library (java.nio), which no registry here serves: only the members that wav2btsnd calls, handed on to J2N.
namespace java.nio
{
	public class ByteOrder
	{
		public static readonly ByteOrder BIG_ENDIAN = new ByteOrder(J2N.IO.ByteOrder.BigEndian);
		public static readonly ByteOrder LITTLE_ENDIAN = new ByteOrder(J2N.IO.ByteOrder.LittleEndian);

		internal readonly J2N.IO.ByteOrder order;

		private ByteOrder(J2N.IO.ByteOrder order)
		{
			this.order = order;
		}
	}

	public class ByteBuffer
	{
		private readonly J2N.IO.ByteBuffer buffer;

		private ByteBuffer(J2N.IO.ByteBuffer buffer)
		{
			this.buffer = buffer;
		}

		public static ByteBuffer allocate(int capacity)
		{
			return new ByteBuffer(J2N.IO.ByteBuffer.Allocate(capacity));
		}

		public ByteBuffer put(byte[] src)
		{
			buffer.Put(src);
			return this;
		}

		public ByteBuffer get(byte[] dst)
		{
			buffer.Get(dst);
			return this;
		}

		public ByteBuffer position(int newPosition)
		{
			buffer.SetPosition(newPosition);
			return this;
		}

		public ByteBuffer order(ByteOrder bo)
		{
			buffer.SetOrder(bo.order);
			return this;
		}

		public ByteBuffer putInt(int value)
		{
			buffer.PutInt32(value);
			return this;
		}

		public ByteBuffer putShort(short value)
		{
			buffer.PutInt16(value);
			return this;
		}

		public short getShort(int index)
		{
			return buffer.GetInt16(index);
		}

		public byte[] array()
		{
			return buffer.Array;
		}
	}
}
