using System.IO;
internal sealed partial class DeltaWriter : IDeltaWriter
{
	public void WritePlainEntry6(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteStreamRange18(System.IO.Stream source, long offset, long count)
	{
		writer.Write(unchecked((byte)(-96)));
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteReference12(DataRange range)
	{
		writer.Write(unchecked((byte)(-110)));
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
	public void WriteStreamRange19(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)181);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 68)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteStreamRange20(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)154);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WritePlainEntry7(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteStreamRange21(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)77);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void NoOp23()
	{
	}
	public void NoOp24()
	{
	}
	public void WriteStreamRange22(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)179);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteStreamRange23(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)164);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void NoOp25()
	{
	}
	public void WriteStreamRange24(System.IO.Stream source, long offset, long count)
	{
		writer.Write((byte)67);
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 1048576)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteStreamRange25(System.IO.Stream source, long offset, long count)
	{
		writer.Write(unchecked((byte)(-23)));
		writer.Write(count);
		long savedPosition = source.Position;
		try
		{
			source.Seek(offset, System.IO.SeekOrigin.Begin);
			byte[] buffer = new byte[(int)System.Math.Min(count, 29)];
			int read;
			long total = 0L;
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, buffer.Length))) > 0)
			{
				total += read;
				writer.Write(buffer, 0, read);
			}
		}
		finally
		{
			source.Seek(savedPosition, System.IO.SeekOrigin.Begin);
		}
	}
	public void WriteReference13(DataRange range)
	{
		writer.Write((byte)14);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
	public void WritePlainEntry8(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WritePlainEntry9(IHashAlgorithm hashAlgorithm, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(hashAlgorithm.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WriteReference14(DataRange range)
	{
		writer.Write((byte)103);
		writer.Write(range.StartOffset);
		writer.Write(range.Length);
	}
}
