using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// The encrypted second copies of the coin, gem and booster balances (SGD1, SGD2, SGD3), kept in
/// PlayerPrefs. GameManager compares each with the plain copy; a mismatch marks the player as a
/// mod player (isModPlayer), which is reported with the app launch analytics.
/// </summary>
public static class AESEncryption
{
	public static bool isModPlayer = false;

	public static string SGD1
	{
		get { return PlayerPrefs.GetString("SGD1", string.Empty); }
		set { PlayerPrefs.SetString("SGD1", value); }
	}

	public static string SGD2
	{
		get { return PlayerPrefs.GetString("SGD2", string.Empty); }
		set { PlayerPrefs.SetString("SGD2", value); }
	}

	public static string SGD3
	{
		get { return PlayerPrefs.GetString("SGD3", string.Empty); }
		set { PlayerPrefs.SetString("SGD3", value); }
	}

	// The key belongs to this device: a copy moved from another device does not decrypt.
	static byte[] Key
	{
		get
		{
			using (SHA256 sha = SHA256.Create())
			{
				return sha.ComputeHash(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier));
			}
		}
	}

	public static string EncryptString(string plainText)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key;
			aes.GenerateIV();
			using (ICryptoTransform encryptor = aes.CreateEncryptor())
			{
				byte[] plain = Encoding.UTF8.GetBytes(plainText);
				byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
				byte[] result = new byte[aes.IV.Length + cipher.Length];
				Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
				Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
				return Convert.ToBase64String(result);
			}
		}
	}

	public static string DecryptString(string cipherText)
	{
		byte[] data = Convert.FromBase64String(cipherText);
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key;
			byte[] iv = new byte[aes.BlockSize / 8];
			Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
			aes.IV = iv;
			using (ICryptoTransform decryptor = aes.CreateDecryptor())
			{
				byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
				return Encoding.UTF8.GetString(plain);
			}
		}
	}
}
