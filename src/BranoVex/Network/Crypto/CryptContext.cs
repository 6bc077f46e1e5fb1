/*
 * Holds two encryption layers: RSA keys applied to one packet's payload and an optional stream
 * cryptor applied to whole frames. The stream methods do nothing while StreamCryptor is null; the
 * RSA methods need the matching key set.
 */
using System;
using System.Security.Cryptography;
using BranoVex.Network.Buffer;

namespace BranoVex.Network.Crypto
{
	
	public class CryptContext
	{
		
		public RSACryptoServiceProvider encryptCipher;
		public RSACryptoServiceProvider decryptCipher;
		
		public StreamCryptor StreamCryptor;
		
		public CryptContext()
		{
		}
		
		public void encryptPacket(ByteBuffer byteBuffer)
		{
			doCiphering(byteBuffer, encryptCipher.Encrypt);
		}
		
		public void decryptPacket(ByteBuffer byteBuffer)
		{
			doCiphering(byteBuffer, decryptCipher.Decrypt);
		}
		
		public void decrypt(ByteBuffer byteBuffer)
		{
			if (StreamCryptor != null)
			{
				StreamCryptor.decrypt(byteBuffer);
			}
		}
		
		public void encrypt(ByteBuffer byteBuffer)
		{
			if (StreamCryptor != null)
			{
				StreamCryptor.encrypt(byteBuffer);
			}
		}
		
		/// <summary>
		/// Copies the bytes from Position to Limit and ciphers them with PKCS#1 v1.5 padding (fOAEP
		/// false). It writes the result back from the same start, first opening Limit to Capacity
		/// so longer output fits, then setting Limit to its end. For example, 10 bytes at position
		/// 4 under a 1024-bit key become 128 bytes, so Limit is 132 and Position returns to 4.
		/// </summary>
		private void doCiphering(ByteBuffer byteBuffer, Func<byte[],bool,byte[]> cipherFunc)
		{
			// get copy of current byte buffer
			byte[] sourceByteArray = byteBuffer.array();
			int sourceByteArrayOffset = byteBuffer.arrayOffset() + byteBuffer.Position;
			
			byte[] copiedSource = new byte[byteBuffer.remaining()];
			System.Buffer.BlockCopy(sourceByteArray, sourceByteArrayOffset, copiedSource, 0, copiedSource.Length);
			
			byte[] ciphered = cipherFunc(copiedSource, false);
			
			byteBuffer.mark().Limit = byteBuffer.Capacity;
			byteBuffer.put(ciphered).Limit = byteBuffer.Position;
			byteBuffer.reset();
		}
	}
}
