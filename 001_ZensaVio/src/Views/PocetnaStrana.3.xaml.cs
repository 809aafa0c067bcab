using ZensaVio.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PocetnaStrana : ContentPage
	{
		/// <summary>
		/// Home page; its layout and bindings come from the compiled XAML.
		/// </summary>
		public PocetnaStrana()
		{
			// Must run first, since it builds the controls the XAML declares.
			InitializeComponent();
		}
	}
}
