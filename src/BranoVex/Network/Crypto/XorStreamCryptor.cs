/*
 * Symmetric XOR stream cipher: encrypt and decrypt run the same in-place XOR, because XORing twice
 * with the same key restores the data.
 */
using BranoVex.Network.Buffer;

namespace BranoVex.Network.Crypto
{
	public class XorStreamCryptor : StreamCryptor
	{
		
		private readonly byte[] xorKey;
		
		private readonly int mod;
		
		public XorStreamCryptor(byte[] xorKey)
		{
			this.xorKey = xorKey;
			mod = xorKey.Length - 1;
		}
		
		public void decrypt(ByteBuffer buf)
		{
			Xor(buf);
		}
		
		public void encrypt(ByteBuffer buf)
		{
			Xor(buf);
		}
		
		private void Xor(ByteBuffer buf)
		{
			ByteBuffer inBuf = buf.slice();
			ByteBuffer outBuf = buf.slice();
			
			int keyIdx = 0;
			while (inBuf.hasRemaining())
			{
				// The key index restarts at zero for each buffer and wraps by masking with mod, so
				// an 8-byte key cycles through indexes 0 to 7.
				outBuf.put((byte) (inBuf.get() ^ xorKey[keyIdx++ & mod]));
			}
		}
	}
}
