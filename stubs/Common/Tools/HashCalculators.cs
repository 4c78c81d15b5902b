// Stand-in for the maker's common library: a hash of this machine's identity, sent as its guid.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Common.Tools.HashCalculators {
	public interface IHashCalculator {
		Guid GetHash();
	}

	public class SoftwareHashCalculator : IHashCalculator {
		/// <summary>MD5 of machine name, user name and OS, so the same on every call.</summary>
		public Guid GetHash() {
			var identity = Environment.MachineName + "|" + Environment.UserName + "|" + RuntimeInformation.OSDescription;
			return new Guid(MD5.HashData(Encoding.UTF8.GetBytes(identity)));
		}
	}
}
