using System;
using Sharpnado.MaterialFrame;
using ZensaVio.Models.Dtos;
using ZensaVio.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views.Imovina
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeluxStrana : ContentPage
    {
        public DeluxStrana()
        {
            // Builds the page from its markup and creates the named elements, so it must run
            // before any of them are touched.
            InitializeComponent();
        }

        private void DeluxStrana_Clicked(object sender, EventArgs e)
        {
           
        }
    }
}
