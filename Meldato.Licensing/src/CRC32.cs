/*
 * Computes the standard reflected CRC-32 of a byte array, using a 256-entry lookup table built
 * once in the constructor.
 */
namespace Meldato
{
	class CRC32
	{
		uint[] crc32_table = new uint[256];

		public CRC32()
		{
			Init_CRC32_Table();
		}

		private void Init_CRC32_Table()
		{
			uint ulPolynomial = 0x04C11DB7;

			for (uint i = 0; i <= 255; i++)
			{
				// The entry is built MSB-first from the bit-reversed index, then reversed back,
				// which yields the reflected table.
				crc32_table[i] = Reflect(i, 8) << 24;
				for (int j = 0; j < 8; j++)
					crc32_table[i] = (crc32_table[i] << 1) ^ ((crc32_table[i] & (1ul << 31)) != 0 ? ulPolynomial : 0);
				crc32_table[i] = Reflect(crc32_table[i], 32);
			}
		}

		private uint Reflect(uint refer, byte ch)
		{
			uint value = 0;

			// Swap bit 0 for bit 7, bit 1 For bit 6, etc....
			for (byte i = 1; i < (ch + 1); i++)
			{
				if ((refer & (uint)1) != 0)
					value |= (uint)(1 << (ch - i));
				refer >>= 1;
			}
			return value;
		}

		public uint GetHash(byte[] buffer)
		{
			// Starting from all ones and inverting at the end means an empty buffer hashes to 0.
			uint ulCRC = uint.MaxValue; //0xffffffff;

			int len = buffer.Length;
			int index = 0;

			while (len-- > 0)
				ulCRC = (ulCRC >> 8) ^ crc32_table[(ulCRC & 0xff) ^ buffer[index++]];
			return ulCRC ^ uint.MaxValue;
		}
	}
}
