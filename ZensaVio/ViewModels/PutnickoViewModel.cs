/*
 * View model whose commands mostly open a fixed policy web address in the system-preferred
 * browser, plus one command that pushes a native page instead. All the links share one base and
 * differ only in their policy path segment. The browser calls run without waiting: the returned
 * task is discarded, so the command finishes before the browser opens, and a failure to open is
 * not reported to the view.
 */
using ZensaVio.Views;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ZensaVio.ViewModels
{
    class PutnickoViewModel : BaseViewModel
    {
        public Command IndividualnaPorodicnaGrupnaPolica { get; set; }
        public Command IndividualnaTromjesecnaPolica { get; set; }
        public Command GodisnjaIndividualnaPorodicnaPolica { get; set; }
        public Command GodisnjaIndividualnaPorodicnaPolicaRegion { get; set; }
        public Command PorodicnaPolica15Dana { get; set; }
        public Command PolicaZaOsobe7080Godina { get; set; }
        public Command Kisobran { get; set; }
        public PutnickoViewModel()
        {
            Title = "Putničko zdravstveno osiguranje";
            // BrowserLaunchMode.SystemPreferred makes Xamarin.Essentials use the platform's in-app
            // browser where one exists and the external default browser otherwise.
            IndividualnaPorodicnaGrupnaPolica = new Command(() =>
            {
                _ = Xamarin.Essentials.Browser.OpenAsync(new Uri("https://www.soldeto.example/pzo/#/polica/1000-individualna-porodicna-grupna-polica"), BrowserLaunchMode.SystemPreferred);
            });
            IndividualnaTromjesecnaPolica = new Command(() =>
            {
                _ = Xamarin.Essentials.Browser.OpenAsync(new Uri("https://www.soldeto.example/pzo/#/polica/1001-tromjesecna-polica"), BrowserLaunchMode.SystemPreferred);
            }); 
            GodisnjaIndividualnaPorodicnaPolica = new Command(() =>
            {
                _ = Xamarin.Essentials.Browser.OpenAsync(new Uri("https://www.soldeto.example/pzo/#/polica/1002-godisnja-porodicna-polica-za-cijeli-svijet"), BrowserLaunchMode.SystemPreferred);
            });
            GodisnjaIndividualnaPorodicnaPolicaRegion = new Command(() =>
            {
                _ = Xamarin.Essentials.Browser.OpenAsync(new Uri("https://www.soldeto.example/pzo/#/polica/1003-godisnja-individualna-porodicna-polica-za-region"), BrowserLaunchMode.SystemPreferred);
            });
            PorodicnaPolica15Dana = new Command(() =>
            {
                _ = Xamarin.Essentials.Browser.OpenAsync(new Uri("https://www.soldeto.example/pzo/#/polica/1004-porodicna-polica-na-15-dana-za-region"), BrowserLaunchMode.SystemPreferred);
            });
            PolicaZaOsobe7080Godina = new Command(() =>
            {
                _ = Xamarin.Essentials.Browser.OpenAsync(new Uri("https://www.soldeto.example/pzo/#/polica/1005-polica-za-osobe-od-70-80-godina"), BrowserLaunchMode.SystemPreferred);
            });
            // This is the only command that stays inside the app, and its PushAsync task is
            // neither awaited nor stored, so the command returns before navigation completes.
            Kisobran = new Command(() => 
            { 
                Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new KisobranStrana()); 
            });
        }
    }
}
