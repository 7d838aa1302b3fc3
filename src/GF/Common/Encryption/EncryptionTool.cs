/*
 * Encrypts text under a password and reverses it. Encrypt draws a random salt and IV and derives
 * two keys from password and salt: an AES key and a separate HMAC key. It encrypts the UTF-8 bytes
 * and packs salt, IV, MAC and cipher into one Base64 string. Decrypt cuts that string apart at the
 * same fixed offsets and derives the same keys from the stored salt. It checks the MAC before it
 * decrypts anything. DeriveKeys and Mac are shared by both directions, so any change to them must
 * keep both sides in step.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GF.Common.Encryption
{
	/// <summary>
	/// Password encryption of text: AES-256 with a PBKDF2 key and an HMAC-SHA256 check, as Base64 of
	/// salt | iv | mac | cipher. Decrypt with a wrong password throws CryptographicException.
	/// </summary>
	public class EncryptionTool
	{
		private const int SaltSize = 16;
		private const int IvSize = 16;
		private const int MacSize = 32;

		public string Encrypt(string plainText, string password)
		{
			// A fresh salt for each call gives a different key pair for each call, even when the
			// text and password repeat.
			byte[] salt = new byte[SaltSize];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
				rng.GetBytes(salt);

			using (Aes aes = Aes.Create())
			{
				byte[] macKey;
				aes.Key = DeriveKeys(password, salt, out macKey);
				aes.GenerateIV();
				byte[] plain = Encoding.UTF8.GetBytes(plainText);
				byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);

				MemoryStream ms = new MemoryStream();
				ms.Write(salt, 0, SaltSize);
				ms.Write(aes.IV, 0, IvSize);
				// The MAC covers the IV and the cipher, so a change to either makes Decrypt reject
				// the data.
				ms.Write(Mac(macKey, aes.IV, cipher), 0, MacSize);
				ms.Write(cipher, 0, cipher.Length);
				return Convert.ToBase64String(ms.ToArray());
			}
		}

		public string Decrypt(string cipherText, string password)
		{
			byte[] data = Convert.FromBase64String(cipherText);
			// The header is 64 bytes. Empty text still encrypts to 80 bytes: the header plus one
			// padded 16-byte block.
			if (data.Length < SaltSize + IvSize + MacSize)
				throw new CryptographicException("The data is too short.");

			byte[] salt = new byte[SaltSize];
			byte[] iv = new byte[IvSize];
			byte[] mac = new byte[MacSize];
			byte[] cipher = new byte[data.Length - SaltSize - IvSize - MacSize];
			Buffer.BlockCopy(data, 0, salt, 0, SaltSize);
			Buffer.BlockCopy(data, SaltSize, iv, 0, IvSize);
			Buffer.BlockCopy(data, SaltSize + IvSize, mac, 0, MacSize);
			Buffer.BlockCopy(data, SaltSize + IvSize + MacSize, cipher, 0, cipher.Length);

			using (Aes aes = Aes.Create())
			{
				byte[] macKey;
				aes.Key = DeriveKeys(password, salt, out macKey);
				aes.IV = iv;
				byte[] expected = Mac(macKey, iv, cipher);
				// XOR-ing all 32 bytes into diff, with no early exit, makes the comparison take
				// the same time wherever the first difference lies.
				int diff = 0;
				for (int i = 0; i < MacSize; i++)
					diff |= expected[i] ^ mac[i];
				if (diff != 0)
					throw new CryptographicException("The password is not correct.");

				// Decryption runs only after the MAC matches, so a wrong password fails at the MAC
				// check with a clear message.
				byte[] plain = aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
				return Encoding.UTF8.GetString(plain);
			}
		}

		private static byte[] DeriveKeys(string password, byte[] salt, out byte[] macKey)
		{
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password, salt, 10000))
			{
				// Successive GetBytes calls continue one derived stream. The first 32 bytes must
				// stay the AES key and the next 32 the MAC key; swapping them breaks reading
				// existing data.
				byte[] key = kdf.GetBytes(32);
				macKey = kdf.GetBytes(32);
				return key;
			}
		}

		private static byte[] Mac(byte[] macKey, byte[] iv, byte[] cipher)
		{
			using (HMACSHA256 hmac = new HMACSHA256(macKey))
			{
				hmac.TransformBlock(iv, 0, iv.Length, null, 0);
				hmac.TransformFinalBlock(cipher, 0, cipher.Length);
				return hmac.Hash;
			}
		}
	}
}
