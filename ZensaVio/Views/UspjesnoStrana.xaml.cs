using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
    /// <summary>
    /// Shown modally once an enquiry was sent; closing it returns to the contact form.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UspjesnoStrana : ContentPage
    {
        public UspjesnoStrana()
        {
            InitializeComponent();
        }

        async void Zatvori_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }
}
