/*
 * A draggable companion window. A left-button press raises DragMoveStartedEvent, moves the window,
 * then raises DragMoveFinishedEvent. IsClosed records that the window has closed, so callers can
 * skip it.
 */
using System;
using System.Windows.Input;
using Dravoto.CustomControls;

namespace Monetization.Views
{
    public partial class AnimalComponentWindow : IDragStartStopHandler
    {
        public event EventHandler DragMoveStartedEvent;
        public event EventHandler DragMoveFinishedEvent;

        public AnimalComponentWindow()
        {
            InitializeComponent();
            Closed += (sender, args) => IsClosed = true;
        }
        
        public bool IsClosed { get; private set; }
            
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMoveStartedEvent?.Invoke(this, EventArgs.Empty);
                // DragMove returns only when the mouse button is released, so the finish event
                // fires after the drag ends.
                DragMove();
                DragMoveFinishedEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
