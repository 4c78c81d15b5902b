// Stand-in for the maker's common library: reversible protection of stored values (AES, key from this machine and user).
using System;
using System.Security.Cryptography;
using System.Text;

namespace Common.Tools {
	public static class DataProtection {
		/// <summary>Encrypts with a fresh IV; the result is base64 of IV and cipher text.</summary>
		public static string EncodeString(string value) {
			using (var aes = CreateAes()) {
				var iv = RandomNumberGenerator.GetBytes(16);
				var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), iv);
				var result = new byte[iv.Length + cipher.Length];
				iv.CopyTo(result, 0);
				cipher.CopyTo(result, iv.Length);
				return Convert.ToBase64String(result);
			}
		}

		/// <summary>Reverses EncodeString; throws on text it did not make on this machine for this user.</summary>
		public static string DecodeString(string value) {
			var data = Convert.FromBase64String(value);
			using (var aes = CreateAes()) {
				return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16)));
			}
		}

		private static Aes CreateAes() {
			var aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("DataProtection|" + Environment.MachineName + "|" + Environment.UserName));
			return aes;
		}
	}
}
