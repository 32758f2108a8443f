using InterMsg;
using Xunit;

public class ByteArrayTests
{
	[Fact]
	public void ValuesReadBackInLittleEndianOrder()
	{
		ByteArray ba = new ByteArray();
		ba.writeShort(0x1234);
		ba.writeInt(-5);
		ba.writeUnsignedInt(4000000000);
		ba.writeMultiByte("角色abc", "UTF-8");
		// Little-endian: 0x1234 is stored low byte first as 34 12, and -5 becomes FB FF FF FF.
		Assert.Equal(new byte[] { 0x34, 0x12, 0xFB, 0xFF, 0xFF, 0xFF }, ba.bytes[0..6]);

		Assert.Equal(0x1234, ba.readShort());
		Assert.Equal(-5, ba.readInt());
		Assert.Equal(4000000000u, ba.readUnsignedInt());
		// "角色abc" is 9 UTF-8 bytes: two 3-byte characters plus three ASCII letters.
		Assert.Equal("角色abc", ba.readMultiByte(9, "UTF-8"));
	}

	[Fact]
	public void BytesFromAnOffsetAreReadAndWritten()
	{
		ByteArray ba = (ByteArray)new byte[] { 1, 2, 3, 4, 5, 6 };
		ByteArray part;
		// Offset 2 with length 3 takes the bytes 3, 4 and 5.
		ba.readBytes(out part, 2, 3);
		Assert.Equal(new byte[] { 3, 4, 5 }, part.bytes);

		ByteArray into = new ByteArray();
		into.writeBytes(ba, 1, 4);
		Assert.Equal(new byte[] { 2, 3, 4, 5 }, into.bytes);
	}

	[Fact]
	public void CompressThenUncompressGivesTheBytesBack()
	{
		ByteArray ba = new ByteArray();
		// The values repeat every 7 ints, so the 800 bytes shrink once compressed.
		for (int i = 0; i < 200; i++)
			ba.writeInt(i % 7);
		byte[] plain = ba.bytes;

		ba.compress();
		Assert.NotEqual(plain, ba.bytes);
		Assert.True(ba.length < plain.Length);
		ba.uncompress();
		Assert.Equal(plain, ba.bytes);
		// Uncompress leaves the read position at 0.
		Assert.Equal(0, ba.position);
	}

	[Fact]
	public void UncompressOfBytesThatAreNotZlibLeavesThem()
	{
		ByteArray ba = new ByteArray();
		ba.writeMultiByte("not zlib data", "UTF-8");
		byte[] plain = ba.bytes;
		// Non-zlib input is expected to stay as it was rather than throw.
		ba.uncompress();
		Assert.Equal(plain, ba.bytes);
	}
}
