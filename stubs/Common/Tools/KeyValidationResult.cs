// Stand-in for the maker's common library: what the licence check reports about a typed key.
namespace Common.Tools {
	public class KeyValidationResult {
		public KeyValidationResult(bool isKeyValid, bool isMail, string key, bool isKeyBlackListed, bool isKeyActivatedOnOtherPc,
			bool isKeyActivatedOnThisPc, bool isKeyExpired, bool? shouldBeRenewal) {
			IsKeyValid = isKeyValid;
			IsMail = isMail;
			Key = key;
			IsKeyBlackListed = isKeyBlackListed;
			IsKeyActivatedOnOtherPc = isKeyActivatedOnOtherPc;
			IsKeyActivatedOnThisPc = isKeyActivatedOnThisPc;
			IsKeyExpired = isKeyExpired;
			ShoulBeRenewal = shouldBeRenewal == true;
		}

		public string Key { get; }
		public bool IsKeyValid { get; }
		/// <summary>The text typed is an e-mail address, not a key.</summary>
		public bool IsMail { get; }
		public bool IsKeyBlackListed { get; }
		public bool IsKeyActivatedOnOtherPc { get; }
		public bool IsKeyActivatedOnThisPc { get; }
		public bool IsKeyExpired { get; }
		/// <summary>The key must be renewed before use (null from the check counts as no).</summary>
		public bool ShoulBeRenewal { get; }

		/// <summary>A valid key in use on another computer, neither blacklisted nor expired, may be moved here.</summary>
		public bool CanReactivate => IsKeyValid && IsKeyActivatedOnOtherPc && !IsKeyBlackListed && !IsKeyExpired;

		/// <summary>Valid, not an e-mail, not blacklisted and not activated on any computer, this one included.</summary>
		public bool CanAcceptKey => IsKeyValid && !IsMail && !IsKeyBlackListed && !IsKeyActivatedOnOtherPc && !IsKeyActivatedOnThisPc;
	}
}
