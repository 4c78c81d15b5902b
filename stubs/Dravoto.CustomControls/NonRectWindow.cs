// Stand-in for the maker's WPF custom controls library: a plain Window with an animated close.
using System.Windows;

namespace Dravoto.CustomControls {
	public class NonRectWindow : Window {
		public void AnimatedClose() {
			Close();
		}
	}
}
