using System.IO;
internal sealed partial class DeltaWriter : IDeltaWriter
{
	public void VVVVVVVVVWVVWWWWVWWVWWWVWWWVVWVVVVVVWWVVWWVVWWW(IHashAlgorithm entry, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(entry.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void VVWWVVVWVVWVWVVVVVWWWWVWWWVVVVWVWVWVVWVWWVVVWVV(System.IO.Stream source, long offset, long count)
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
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, (long)buffer.Length))) > 0)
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
	public void VVWWVWVVVVVWVWWWWWVVWVWVWVWWVVWVWWWVVWVWVWWWVVW(DataRange record)
	{
		writer.Write(unchecked((byte)(-110)));
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}
	public void WWWWVVWVVVWVVVWWVVWWWWWWWVVVWVWVVWVWWWVVWVVWVWV(System.IO.Stream source, long offset, long count)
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
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, (long)buffer.Length))) > 0)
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
	public void VWWVVVVWWVVVWWVWVWVWWVVWWWWWVVVVWVWWVVVWWWVWWWV(System.IO.Stream source, long offset, long count)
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
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, (long)buffer.Length))) > 0)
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
	public void VVWWWVVVWWVVVVVWVWWWVVVVVWVVVWWWWWVWVWVVVWVWVVV(IHashAlgorithm entry, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(entry.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void WWWWVWWVWWVWWVVWWWWVWVWVWWVWWWWWVVVWVVVWWWVVVVV(System.IO.Stream source, long offset, long count)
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
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, (long)buffer.Length))) > 0)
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
	public void VWWWVWVVWWWWVVVVWVWWVWVVVVWWVWWVWWWWVWWVWVVWWWV()
	{
	}
	public void WVWWWVWVVWWWWWWWWVVVWVWVVVVWVVWVWVWWWVWWVVVWVVV()
	{
	}
	public void WWWWVWVWWWVVWWWVVVVVVWWVWWWWVWVWWVWWVWWVVWWVWWV(System.IO.Stream source, long offset, long count)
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
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, (long)buffer.Length))) > 0)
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
	public void VVVVVWVVVVVVVVWVWWVWWWVVVWVWWVWVWWVWWVWWVVWWVWW(System.IO.Stream source, long offset, long count)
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
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, (long)buffer.Length))) > 0)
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
	public void VWVWWWWWVVVVWWVVVVVWVWVWVWWVVWWWVWWWWVVVWVWWVVV()
	{
	}
	public void WVVVWVVWWVWWWVWVVVVVWWVWVWVVWVWVVWWWWVWVVVVWWWW(System.IO.Stream source, long offset, long count)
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
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, (long)buffer.Length))) > 0)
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
	public void VWVVWWVVVVWWWVWVVWVWWWVWVWWWWVWWWWWWVVVVVWWVVVV(System.IO.Stream source, long offset, long count)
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
			while ((read = source.Read(buffer, 0, (int)System.Math.Min(count - total, (long)buffer.Length))) > 0)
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
	public void WWVVWWVWVWVWVWVVWWVWWVVVWWVVVWWWWWVVWWVVVVWWVWV(DataRange record)
	{
		writer.Write((byte)14);
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}
	public void VVVVVVVWWVVVWWWWVVWWVWVVVWWWWWVWWWVWWWVWWVVWWVV(IHashAlgorithm entry, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(entry.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void VWWVVWVVWVVVWWWVVWWWVWVWVVWWWVWVVVWVWVVVVVWWWVV(IHashAlgorithm entry, byte[] data)
	{
		writer.Write(BinaryFormat.DeltaHeader);
		writer.Write((byte)0);
		writer.Write(entry.Name);
		writer.Write(data.Length);
		writer.Write(data);
		writer.Write(BinaryFormat.EndOfMetadata);
	}
	public void VWWVWWVWVWWWWWWWVVVVVVWWVWVVVVVVWWWVWVWVVVWWVVV(DataRange record)
	{
		writer.Write((byte)103);
		writer.Write(record.StartOffset);
		writer.Write(record.Length);
	}
}
