/*
 * Tests LicenseStorage over an in-memory registry: a save/read/delete round trip that stores the
 * key in another form, BusinessLicenseStorage reading the machine key first but writing and
 * deleting only the user key, and a last-activation time that does not depend on the current
 * culture.
 */
using System;
using System.Globalization;
using Monetization.Services;
using Xunit;

namespace Monetization.Tests {
	public class LicenseStorageTests {
		[Fact]
		public void SaveReadDelete_KeepsTheKeyProtected() {
			var registry = new MemoryRegedit();
			var storage = new LicenseStorage(registry, "MegaPackKey");
			// An empty registry reads as string.Empty.
			Assert.Equal(string.Empty, storage.Read());

			storage.Save("AAAA-BBBB");
			Assert.DoesNotContain("AAAA-BBBB", registry.Values["MegaPackKey"]);
			Assert.Equal("AAAA-BBBB", storage.Read());

			storage.Delete();
			// After Delete, the test only checks that the old key no longer reads back.
			Assert.NotEqual("AAAA-BBBB", storage.Read());
		}

		[Fact]
		public void Business_PrefersMachineKey_WritesOnlyUserKey() {
			var machineRegistry = new MemoryRegedit();
			var machine = new LicenseStorage(machineRegistry, "Key");
			// The machine storage comes first and the user storage second.
			var business = new BusinessLicenseStorage(machine, new LicenseStorage(new MemoryRegedit(), "Key"));

			business.Save("USER-KEY");
			Assert.Equal("USER-KEY", business.Read());
			// Saving through the business storage leaves the machine registry empty.
			Assert.Empty(machineRegistry.Values);

			machine.Save("MACHINE-KEY");
			Assert.Equal("MACHINE-KEY", business.Read());
			business.Delete();
			// Delete leaves the machine key in place.
			Assert.Equal("MACHINE-KEY", business.Read());
		}

		[Fact]
		public void LastActivationTime_StoredInInvariantCulture() {
			var registry = new MemoryRegedit();
			var culture = CultureInfo.CurrentCulture;
			try {
				// de-DE formats dates differently from the invariant culture. The finally block
				// restores the culture so other tests are not affected.
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				new LastKeyActivationInfoSetter(registry).SetLastKeyActivationTime();
			} finally {
				CultureInfo.CurrentCulture = culture;
			}

			var stored = DateTime.Parse(registry.Values["LastKeyActivationTime"], CultureInfo.InvariantCulture);
			// A one-minute window allows for the test's run time.
			Assert.InRange(DateTime.Now - stored, TimeSpan.Zero, TimeSpan.FromMinutes(1));
		}
	}
}
