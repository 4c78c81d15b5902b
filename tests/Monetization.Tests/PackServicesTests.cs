/*
 * Tests that the pack registry stores packs under the generic type used when adding and refuses a
 * second pack of a type already present. Also tests that the key setter passes only its first key
 * to its pack.
 */
using System;
using Monetization.Packs;
using Monetization.Services;
using Xunit;

namespace Monetization.Tests {
	public class PackServicesTests {
		[Fact]
		public void Registry_KeepsOnePackPerType() {
			var registry = new PackRegistry();
			var pack = new MemoryPack();
			var other = new OtherPack();

			registry.AddPack(pack);
			// Registered under IPack and not its own class, so GetPack<IPack> finds it; GetAll
			// keeps the adding order.
			registry.AddPack<IPack>(other);

			Assert.Same(pack, registry.GetPack<MemoryPack>());
			Assert.Same(other, registry.GetPack<IPack>());
			Assert.Equal(new IPack[] { pack, other }, registry.GetAll());
			Assert.Throws<ArgumentException>(() => registry.AddPack(new MemoryPack()));
		}

		[Fact]
		public void KeySetter_ActivatesOnlyItsPackOnce() {
			var pack = new MemoryPack();
			var setter = new PackLicenseKeySetter(pack);

			setter.SetLicenseKey("KEY-1");
			// The second key is ignored, so the pack keeps "KEY-1".
			setter.SetLicenseKey("KEY-2");

			Assert.Equal("KEY-1", pack.InstalledKey);
		}

	}
}
