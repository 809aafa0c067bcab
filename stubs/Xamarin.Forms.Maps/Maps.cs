// Stand-in for the Xamarin.Forms.Maps package, which NuGet does not serve here: the members the app
// calls. A platform renderer draws the map; here the map keeps its pins and the region it shows.
using System;
using System.Collections.ObjectModel;

namespace Xamarin.Forms.Maps
{
    public enum MapType
    {
        Street,
        Satellite,
        Hybrid
    }

    public enum PinType
    {
        Generic,
        Place,
        SavedPin,
        SearchResult
    }

    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = Math.Min(Math.Max(latitude, -90), 90);
            Longitude = Math.Min(Math.Max(longitude, -180), 180);
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public struct Distance
    {
        const double EarthRadiusKm = 6371;

        Distance(double meters) => Meters = meters;

        public double Meters { get; }
        public double Kilometers => Meters / 1000;

        public static Distance FromMeters(double meters) => new Distance(meters);

        /// <summary>The great-circle distance (haversine).</summary>
        public static Distance BetweenPositions(Position from, Position to)
        {
            double rad(double degrees) => degrees * Math.PI / 180;
            var dLat = rad(to.Latitude - from.Latitude);
            var dLon = rad(to.Longitude - from.Longitude);
            var a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(rad(from.Latitude)) * Math.Cos(rad(to.Latitude)) * Math.Pow(Math.Sin(dLon / 2), 2);
            return FromMeters(EarthRadiusKm * 1000 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a)));
        }
    }

    public class MapSpan
    {
        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            var latitudeDegrees = 2 * radius.Meters / 111320;
            var longitudeDegrees = latitudeDegrees / Math.Cos(center.Latitude * Math.PI / 180);
            return new MapSpan(center, latitudeDegrees, longitudeDegrees);
        }
    }

    public class PinClickedEventArgs : EventArgs
    {
    }

    public class Pin
    {
        public PinType Type { get; set; }
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }

        public event EventHandler<PinClickedEventArgs> MarkerClicked;

        /// <summary>The user taps the pin's marker.</summary>
        public void SendMarkerClick() => MarkerClicked?.Invoke(this, new PinClickedEventArgs());
    }

    public class Map : View
    {
        public Map(MapSpan region) => VisibleRegion = region;

        public ObservableCollection<Pin> Pins { get; } = new ObservableCollection<Pin>();

        public MapType MapType { get; set; }

        public bool IsShowingUser { get; set; }

        public MapSpan VisibleRegion { get; private set; }

        /// <summary>
        /// In this stub MoveToRegion sets VisibleRegion at once. In Xamarin.Forms.Maps it only asks
        /// the renderer to move the map, and VisibleRegion changes when the platform map reports
        /// its new region.
        /// </summary>
        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan;
    }
}
