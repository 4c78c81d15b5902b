/*
 * Keeps a companion window pinned above the top-right area of a main window, and moves the main
 * window along when the companion is dragged instead. Subclasses supply the offsets, image size
 * and image path. The companion's DataContext is set to whichever controller showed it last, so
 * its bindings read that controller's values. The _dragSwitch flag decides which window leads: the
 * mouse entering the main window makes the companion follow, and the mouse entering the companion
 * makes the main window follow. This keeps the two LocationChanged handlers from moving each other
 * in turn. The companion's own handlers, owner and starting position are set only once the main
 * window's content has rendered.
 */
using System;
using System.Windows;

namespace Monetization.Views
{
    public abstract class AnimalWindowBaseController
    {
        private readonly AnimalWrappedWindow _installPackMainView;
        private readonly AnimalComponentWindow _animalComponentWindow;

        private bool _isAnimalVisible;
        /// <summary>
        /// True while the companion follows the main window, false while the main window follows
        /// the companion; it starts true.
        /// </summary>
        private bool _dragSwitch;

        /// <summary>
        /// Example: a main window at Left 100, Width 500, Top 300 with width offset 200 and height
        /// offset 108 puts the companion at Left 400, Top 192.
        /// </summary>
        public abstract int WidthPositionOffsetAnimalWindow { get; }
        public abstract int HeightPositionOffsetAnimalWindow { get; }
        public abstract int WidthAnimalImage { get; }
        public abstract int HeightAnimalImage { get; }
        public abstract string PathToImage { get; }

        protected AnimalWindowBaseController(AnimalWrappedWindow installPackMainView,
                                             AnimalComponentWindow animalComponentWindow)
        {
            _dragSwitch = true;
            _installPackMainView = installPackMainView;
            _installPackMainView.ContentRendered += HandleInstallPackMainViewContentRendered;
            _installPackMainView.DataContextChanged += HandleInstallPackMainViewDataContextChanged;
            _installPackMainView.MouseEnter += HandleInstallPackMainViewMouseEnter;
            _installPackMainView.LocationChanged += HandleInstallPackMainViewLocationChanged;
            _installPackMainView.Closed += HandleInstallPackMainViewClosed;

            _animalComponentWindow = animalComponentWindow;
            // The companion binds to this controller until another controller sharing it takes it
            // over when showing it.
            _animalComponentWindow.DataContext = this;
        }

        public bool IsClosed { get; private set; }

        public bool IsAnimalVisible
        {
            get { return _isAnimalVisible; }

            // Every set re-runs the visibility logic, even when the value is unchanged.
            set
            {
                _isAnimalVisible = value;
                AnimalComponentWindowVisibilityChanged();
            }
        }

        #region Event handlers

        private void HandleInstallPackMainViewContentRendered(object sender, EventArgs args)
        {
            // If the main window closes before it renders, the companion is never given an owner
            // or handlers.
            if (IsClosed)
            {
                return;
            }
                
            _animalComponentWindow.Owner = _installPackMainView;
            _animalComponentWindow.Top = _installPackMainView.Top - HeightPositionOffsetAnimalWindow;
            _animalComponentWindow.Left = _installPackMainView.Left + _installPackMainView.Width - WidthPositionOffsetAnimalWindow;
            _animalComponentWindow.MouseEnter += HandleAnimalComponentWindowMouseEnter;
            _animalComponentWindow.LocationChanged += HandleAnimalComponentWindowLocationChanged;
            // Re-applies the current flag now that the owner and position are in place.
            AnimalComponentWindowVisibilityChanged();
        }

        private void HandleInstallPackMainViewDataContextChanged(object sender,
                                                                        DependencyPropertyChangedEventArgs args)
        {
            // A new DataContext on the main window makes the controller re-apply its current
            // visibility flag.
            AnimalComponentWindowVisibilityChanged();
        }

        private void HandleInstallPackMainViewMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _dragSwitch = true;
        }

        private void HandleInstallPackMainViewLocationChanged(object sender, EventArgs e)
        {
            // When the companion leads, this move came from the companion's handler, so moving the
            // companion again is skipped.
            if (_dragSwitch)
            {
                _animalComponentWindow.Top = _installPackMainView.Top - HeightPositionOffsetAnimalWindow;
                _animalComponentWindow.Left = _installPackMainView.Left + _installPackMainView.Width - WidthPositionOffsetAnimalWindow;
            }
        }

        private void HandleInstallPackMainViewClosed(object sender, EventArgs args)
        {
            IsClosed = true;
            // An owned window closes together with its owner in WPF. Only a companion that never
            // got an owner, because the content never rendered, is closed here.
            if (_animalComponentWindow.Owner == null)
            {
                _animalComponentWindow.Close();
            }
        }

        /// <summary>
        /// A false flag hides the companion only if this controller showed it last, since the other
        /// controller may have just shown it. A true flag hides it first, then shows it again with
        /// this controller's image. A closed companion is never touched.
        /// </summary>
        protected void AnimalComponentWindowVisibilityChanged()
        {
            if (_animalComponentWindow.IsClosed)
            {
                return;
            }
                
            if (_animalComponentWindow.IsVisible && (_isAnimalVisible || _animalComponentWindow.DataContext == this))
            {
                _animalComponentWindow.Visibility = Visibility.Hidden;
            }
            
            if (_isAnimalVisible)
            {
                _animalComponentWindow.DataContext = this;
                _animalComponentWindow.Visibility = Visibility.Visible;
            }
        }

        private void HandleAnimalComponentWindowMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            _dragSwitch = false;
        }

        private void HandleAnimalComponentWindowLocationChanged(object sender, EventArgs e)
        {
            if (!_dragSwitch)
            {
                // This is the inverse of the placement formula. With companion Left 400, Width 500
                // and width offset 200, the main window goes to Left 100.
                _installPackMainView.Top = _animalComponentWindow.Top + HeightPositionOffsetAnimalWindow;
                _installPackMainView.Left = _animalComponentWindow.Left - _installPackMainView.Width + WidthPositionOffsetAnimalWindow;
            }
        }

        #endregion
    }
}
