/*
 * Builds the AO calculator form in code: pickers, an entry, radio buttons and checkboxes, each
 * bound by path to AOKalkulatorViewModel. The show-more button runs the Visibility command, and
 * the Visible property then shows or hides both the advanced section and the calculate button,
 * which runs Submit. Pickers, the entry and the radio buttons share the BojaSlova text colour.
 */
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZensaVio.ViewModels;
using static ZensaVio.ViewModels.AOKalkulatorViewModel;

namespace ZensaVio.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AOKalkulatorStrana : ContentPage
	{
		/// <summary>
		/// Code-behind only loads the XAML; calculator values come from bindings to its view model.
		/// </summary>
		public AOKalkulatorStrana()
		{
			// Builds the controls declared in the XAML; bindings resolve only after this runs.
			InitializeComponent();
			// Until this assignment the path-only bindings have no source, so every control starts
			// empty and unbound.
			BindingContext = new AOKalkulatorViewModel();
		}

		/// <summary>
		/// Binding paths resolve against the page's BindingContext; nameof keeps them in step with
		/// the view model's property names.
		/// </summary>
		private void InitializeComponent()
		{
			this.SetBinding(TitleProperty, nameof(AOKalkulatorViewModel.NaslovStranice));

			var vrstaRegistracije = KreirajPicker("Vrsta registracije",
				nameof(AOKalkulatorViewModel.VrsteRegistracije),
				nameof(AOKalkulatorViewModel.SelectedVrsteRegistracije));

			var popust = KreirajPicker("Popust",
				nameof(AOKalkulatorViewModel.Popust),
				nameof(AOKalkulatorViewModel.SelectedPopust));

			var snagaMotora = KreirajPicker("Snaga motora",
				nameof(AOKalkulatorViewModel.SnagaMotora),
				nameof(AOKalkulatorViewModel.SelectedSnagaMotora));

			var prikaziVise = new Button();
			prikaziVise.SetBinding(Button.CommandProperty, nameof(AOKalkulatorViewModel.Visibility));
			prikaziVise.SetBinding(Button.TextProperty, nameof(AOKalkulatorViewModel.BtnText));

			var napredno = new StackLayout();
			napredno.SetBinding(IsVisibleProperty, nameof(AOKalkulatorViewModel.Visible));

			napredno.Children.Add(KreirajPicker("Vrsta goriva",
				nameof(AOKalkulatorViewModel.VrstaGoriva),
				nameof(AOKalkulatorViewModel.SelectedVrstaGoriva)));

			napredno.Children.Add(KreirajPicker("Godište",
				nameof(AOKalkulatorViewModel.Godiste),
				nameof(AOKalkulatorViewModel.SelectedGodiste)));

			var kubikaza = new Entry { Placeholder = "Kubikaža" };
			kubikaza.SetBinding(Entry.TextColorProperty, nameof(AOKalkulatorViewModel.BojaSlova));
			kubikaza.SetBinding(Entry.TextProperty, new Binding(nameof(AOKalkulatorViewModel.Kubikaza), BindingMode.TwoWay));
			napredno.Children.Add(kubikaza);

			napredno.Children.Add(KreirajRadioButton("Ništa", nameof(AOKalkulatorViewModel.SelectedNista)));
			napredno.Children.Add(KreirajRadioButton("Taxi", nameof(AOKalkulatorViewModel.SelectedTaxi)));
			napredno.Children.Add(KreirajRadioButton("Rent-a-car", nameof(AOKalkulatorViewModel.SelectedRent)));

			napredno.Children.Add(KreirajCheckBox("Više od 5 sjedala", nameof(AOKalkulatorViewModel.ViseOd5)));
			napredno.Children.Add(KreirajCheckBox("Prijevoz tereta", nameof(AOKalkulatorViewModel.PrijevozTereta)));
			napredno.Children.Add(KreirajCheckBox("Terensko vozilo", nameof(AOKalkulatorViewModel.Terensko)));
			napredno.Children.Add(KreirajCheckBox("Zeleni karton", nameof(AOKalkulatorViewModel.ZeleniKarton)));
			napredno.Children.Add(KreirajCheckBox("RVI 80%", nameof(AOKalkulatorViewModel.RVI80)));
			napredno.Children.Add(KreirajCheckBox("RVI pomagalo", nameof(AOKalkulatorViewModel.RVIPomagalo)));

			var izracunaj = new Button { Text = "Izračunaj" };
			izracunaj.SetBinding(Button.CommandProperty, nameof(AOKalkulatorViewModel.Submit));
			izracunaj.SetBinding(IsVisibleProperty, nameof(AOKalkulatorViewModel.Visible));

			Content = new ScrollView
			{
				Content = new StackLayout
				{
					Children =
					{
						vrstaRegistracije,
						popust,
						snagaMotora,
						prikaziVise,
						napredno,
						izracunaj
					}
				}
			};
		}

		/// <summary>
		/// The item list comes from the stavke path, and the two-way selection writes the user's
		/// choice back to the odabrano property.
		/// </summary>
		private static Picker KreirajPicker(string naslov, string stavke, string odabrano)
		{
			var picker = new Picker { Title = naslov };
			picker.SetBinding(Picker.TextColorProperty, nameof(AOKalkulatorViewModel.BojaSlova));
			picker.SetBinding(Picker.ItemsSourceProperty, stavke);
			picker.SetBinding(Picker.SelectedItemProperty, new Binding(odabrano, BindingMode.TwoWay));
			return picker;
		}

		private static RadioButton KreirajRadioButton(string tekst, string odabrano)
		{
			// The shared group name makes Taxi, Rent-a-car and Ništa mutually exclusive, so
			// checking one clears the other two.
			var radioButton = new RadioButton { Content = tekst, GroupName = "Namjena" };
			radioButton.SetBinding(RadioButton.TextColorProperty, nameof(AOKalkulatorViewModel.BojaSlova));
			// Two-way, so checking a button sets its view-model flag, and the group clearing it
			// resets the flag.
			radioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding(odabrano, BindingMode.TwoWay));
			return radioButton;
		}

		/// <summary>
		/// Xamarin.Forms CheckBox has no text of its own, so the caption is a separate Label laid
		/// out beside it.
		/// </summary>
		private static View KreirajCheckBox(string tekst, string odabrano)
		{
			var checkBox = new CheckBox();
			checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(odabrano, BindingMode.TwoWay));
			return new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Children =
				{
					checkBox,
					new Label { Text = tekst, VerticalOptions = LayoutOptions.Center }
				}
			};
		}
	}
}
