/*
 * Creates a single view model when the page is built, makes it the binding context, and passes
 * each page appearance on to it.
 */
using ZensaVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZensaVio.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PitanjaOdgovoriStrana : ContentPage
{
	private PitanjaOdgovoriViewModel _viewModel;

	public PitanjaOdgovoriStrana()
	{
		InitializeComponent();
		BindingContext = _viewModel = new PitanjaOdgovoriViewModel();
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		// This runs on every appearance, not just the first, and always reaches the same view
		// model instance made in the constructor.
		_viewModel.OnAppearing();
	}
}
