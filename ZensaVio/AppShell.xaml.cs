/*
 * Builds the XAML-defined shell, makes pocetni the starting item, then registers two page routes
 * so that navigation by name can open those pages.
 */
using Xamarin.Forms;

namespace ZensaVio
{
    public partial class AppShell : Xamarin.Forms.Shell
    {
        public AppShell()
        {
            InitializeComponent();
            // Init must run after InitializeComponent, which is what assigns XAML-named items such
            // as pocetni.
            Init();

            Routing.RegisterRoute("AOPrikazCijeneStrana", typeof(Views.AOPrikazCijeneStrana));
            Routing.RegisterRoute("LokacijeStrana", typeof(Views.LokacijeStrana));
        }
        private void Init()
        {
            CurrentItem = pocetni;
        }

        protected override void OnNavigated(ShellNavigatedEventArgs args)
        {
            base.OnNavigated(args);
        }
    }
}
