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
			registry.AddPack<IPack>(other);

			Assert.Same(pack, registry.GetPack<MemoryPack>());
			Assert.Same(other, registry.GetPack<IPack>());
			Assert.Equal(new IPack[] { pack, other }, registry.GetAll());
			Assert.Throws<ArgumentException>(() => registry.AddPack(new MemoryPack()));
		}

		[Fact]
		public void KeySetter_ActivatesOnlyItsPackOnce() {
			var pack = new MemoryPack();
			var other = new MemoryPack();
			var setter = new PackLicenseKeySetter(pack);

			setter.SetLicenseKey("KEY-1");
			setter.SetLicenseKey("KEY-2");

			Assert.Equal("KEY-1", pack.InstalledKey);
			Assert.Null(other.InstalledKey);
		}

		private class Informer : MegaPackLicenseInformer {
			public Informer(IPack pack) : base(pack) { }
			public void Update() => OnLicenseUpdated();
		}

		[Fact]
		public void MegaPackInformer_FollowsPackInstallation() {
			var pack = new MemoryPack();
			var informer = new Informer(pack);
			object sender = null;
			informer.LicenseUpdated += (s, e) => sender = s;

			Assert.False(informer.EnsureLicenseIsValid());
			pack.Activate("KEY-1");
			informer.Update();

			Assert.True(informer.EnsureLicenseIsValid());
			Assert.Same(informer, sender);
			Assert.Equal(string.Empty, informer.Key);
		}
	}
}
