/*
 * Shows a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using System;
using Sharpnado.MaterialFrame;
using ZensaVio.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Imovina
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeluxStrana : ContentPage
    {
        public DeluxStrana()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent ();
        }

        private void DeluxStrana_Clicked(object sender, EventArgs e)
        {
           
        }
    }
}
