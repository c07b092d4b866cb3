using System;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Stepper
{
    /// <summary>
    /// Disponibilise le comportement spécifique de l'application par rapport à la classe Application par défaut.
    /// </summary>
    public sealed partial class App : Application
    {
        /// <summary>
        /// Initialise l'objet d'application de singleton.  Il s'agit de la première ligne du code créé
        /// à être exécutée. Elle correspond donc à l'équivalent logique de main() ou de WinMain().
        /// </summary>
        public App()
        {
            this.InitializeComponent();
            this.Suspending += OnSuspending;
        }

        /// <summary>
        /// Appelé lorsque l'application est lancée normalement par l'utilisateur final.  D'autres points d'entrée
        /// seront utilisés par exemple au moment du lancement de l'application pour l'ouverture d'un fichier spécifique.
        /// </summary>
        /// <param name="e">Informations relatives à la demande et au processus de lancement.</param>
        protected override void OnLaunched(LaunchActivatedEventArgs e)
        {
            // Null on the first launch, and also if the window holds content that is not a Frame.
            Frame rootFrame = Window.Current.Content as Frame;

            // Ne répétez pas l'initialisation de l'application lorsque la fenêtre comporte déjà du contenu,
            // assurez-vous juste que la fenêtre est active
            if (rootFrame == null)
            {
                // Créez un Frame utilisable comme contexte de navigation et naviguez jusqu'à la première page
                rootFrame = new Frame();
                // Hooked before the first Navigate, so a failure to build MainPage is raised as an
                // exception.
                rootFrame.NavigationFailed += OnNavigationFailed;

                // Placez le frame dans la fenêtre active
                Window.Current.Content = rootFrame;
            }

            // A prelaunched app starts in the background. Navigating only on a real launch means
            // MainPage, and with it the motor sequence, is not started during prelaunch.
            if (!e.PrelaunchActivated)
            {
                // A frame that already shows a page is left as is, so a later launch does not
                // build another MainPage and open its pins a second time.
                if (rootFrame.Content == null)
                {
                    // Quand la pile de navigation n'est pas restaurée, accédez à la première page,
                    // puis configurez la nouvelle page en transmettant les informations requises en tant que
                    // paramètre
                    rootFrame.Navigate(typeof(MainPage), e.Arguments);
                }
                // Vérifier que la fenêtre actuelle est active
                Window.Current.Activate();
            }
        }

        /// <summary>
        /// Appelé lorsque la navigation à une page donnée échoue
        /// </summary>
        /// <param name="sender">Le frame dont la navigation a échoué</param>
        /// <param name="e">Détails de l'erreur de navigation</param>
        void OnNavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Carries the page type name so the failing page can be identified.
            throw new Exception("Failed to load Page " + e.SourcePageType.FullName);
        }

        /// <summary>
        /// Appelé lorsque l'exécution de l'application est suspendue.  L'état de l'application est enregistré
        /// sans savoir si l'application pourra se fermer ou reprendre sans endommager
        /// le contenu de la mémoire.
        /// </summary>
        /// <param name="sender">Source de la requête de suspension.</param>
        /// <param name="e">Détails de la requête de suspension.</param>
        private void OnSuspending(object sender, SuspendingEventArgs e)
        {
            // Nothing is saved, so the deferral is completed at once. Any saving would have to
            // happen before Complete.
            var deferral = e.SuspendingOperation.GetDeferral();
            deferral.Complete();
        }
    }
}
