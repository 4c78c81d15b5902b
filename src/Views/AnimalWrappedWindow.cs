/*
 * A base window that creates one companion window and drives it through two bool dependency
 * properties. Each property has its own controller, and both controllers share that same
 * companion. Both properties use one change callback, which tells them apart by property name. It
 * creates the matching controller on the first change and passes each new value to it. Because the
 * controllers share the companion, the one that last turns visible supplies the image and offsets
 * shown.
 */
using System.Windows;
using Dravoto.CustomControls;

namespace Monetization.Views
{
    public class AnimalWrappedWindow : NonRectWindow
    {
        private GiraffeWindowController _animalWindowController;
        private OfferWindowController _offerAnimalWindowController;

        /// <summary>
        /// Both properties default to false, so the callback, and with it the controller, is first
        /// reached when a value actually changes.
        /// </summary>
        public static readonly DependencyProperty IsAnimalVisibleProperty =
            DependencyProperty.Register(
                                        nameof(IsAnimalVisible),
                                        typeof (bool),
                                        typeof (AnimalWrappedWindow),
                                        new PropertyMetadata(false, PropertyChangedCallback));

        public static readonly DependencyProperty IsOfferAnimalVisibleProperty =
            DependencyProperty.Register(
                                        nameof(IsOfferAnimalVisible),
                                        typeof (bool),
                                        typeof (AnimalWrappedWindow),
                                        new PropertyMetadata(false, PropertyChangedCallback));

        public AnimalWrappedWindow()
        {
            // The companion exists from construction, before any controller is created to position
            // or show it.
            AnimalComponentWindow = new AnimalComponentWindow();
        }

        /// <summary>
        /// Outside code sees only the drag events; the callback casts back to the concrete window
        /// type.
        /// </summary>
        public IDragStartStopHandler AnimalComponentWindow { get; }

        public bool IsAnimalVisible
        {
            get { return (bool) GetValue(IsAnimalVisibleProperty); }
            set { SetValue(IsAnimalVisibleProperty, value); }
        }

        public bool IsOfferAnimalVisible
        {
            get { return (bool) GetValue(IsOfferAnimalVisibleProperty); }
            set { SetValue(IsOfferAnimalVisibleProperty, value); }
        }

        private static void PropertyChangedCallback(DependencyObject dependencyObject,
                                                    DependencyPropertyChangedEventArgs args)
        {
            // Objects that are not this window type are ignored.
            var installPackMainView = dependencyObject as AnimalWrappedWindow;
            if (installPackMainView != null)
            {
                var animalComponentWindow = installPackMainView.AnimalComponentWindow as AnimalComponentWindow;
                // The switch matches on the registered property name; any other name does nothing.
                switch (args.Property?.Name)
                {
                    case nameof(IsAnimalVisible):
                        // The controller is created only once per window, since its constructor
                        // subscribes to the window's events.
                        if (installPackMainView._animalWindowController == null)
                        {
                            installPackMainView._animalWindowController = new GiraffeWindowController(installPackMainView,
                                                                            animalComponentWindow);
                        }
                        installPackMainView._animalWindowController.IsAnimalVisible = (bool) args.NewValue;
                        break;

                    case nameof(IsOfferAnimalVisible):
                        if (installPackMainView._offerAnimalWindowController == null)
                        {
                            installPackMainView._offerAnimalWindowController = new OfferWindowController(
                                                                               installPackMainView,
                                                                               animalComponentWindow);
                        }
                        installPackMainView._offerAnimalWindowController.IsAnimalVisible = (bool) args.NewValue;
                        break;
                }
            }
        }
    }
}
