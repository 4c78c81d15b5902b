// Stand-in for the maker's WPF custom controls library: a window that reports when dragging it starts and stops.
using System;

namespace Dravoto.CustomControls {
	public interface IDragStartStopHandler {
		event EventHandler DragMoveStartedEvent;
		event EventHandler DragMoveFinishedEvent;
	}
}
