/*
 * Fetches JSON from one REST route and turns it into T or a Pagination<T>, keeping the raw
 * response text in the MonkeyCache Barrel under a key the caller gives. GetAll and GetById choose
 * between the cache and the network by the forceRefresh flag, cache expiry and device
 * connectivity, and store each successful body for mins minutes. GetAll turns every failure into
 * an empty page and shows a toast for connection errors. Post reports only a success flag. Each
 * instance owns its own HttpClient, built in the constructor with a 360-second timeout.
 */
using Newtonsoft.Json;
using ZensaVio.Helpers;
using ZensaVio.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using MonkeyCache.FileStore;

namespace ZensaVio.Services
{
    public class APIService<T> where T : class
    {
        /// <summary>
        /// Created once per instance in the constructor and reused by every request that instance
        /// makes.
        /// </summary>
        HttpClient _client;

        private readonly string _route;
        /// <summary>
        /// Base address prefix that the route is appended to by plain string concatenation, so a
        /// value taken from the ZENSAVIO_API variable needs its trailing slash.
        /// </summary>
        private readonly string _api = Environment.GetEnvironmentVariable("ZENSAVIO_API") ?? "http://api.insurer.example:63237/api/";

        /// <summary>
        /// route is the path segment after the base address; for example, "Steta" as used by
        /// SteteViewModel sends requests to the base plus "Steta".
        /// </summary>
        public APIService(string route)
        {
            _route = route;

            _client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(360)
            };

            // Extra default headers are added only when running on UWP.
            if (Device.RuntimePlatform == "UWP")
            {
                _client.DefaultRequestHeaders.Add("User-Agent", ".NET Foundation Repository Reporter");
                _client.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/vnd.github.v3+json"));
            }
        }
        /// <summary>
        /// key names the cache entry and mins sets its lifetime in minutes. With forceRefresh, an
        /// online device always queries the server and an offline one takes whatever cached text
        /// exists, even if it has expired. Without it, an unexpired cache entry is used and
        /// anything else triggers a request.
        /// </summary>
        public async Task<Pagination<T>> GetAll(string key, string search = "", string sort = "", int mins = 1, bool forceRefresh = false)
        {
            string result = string.Empty;

            if (forceRefresh)
            {
                // When offline, a cached entry is used even if it has expired; with no entry,
                // result stays empty and the empty page is returned.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    if (Barrel.Current.Exists(key))
                    {
                        result = Barrel.Current.Get<string>(key);
                    }
                    else
                    {
                        DependencyService.Get<IToastMessage>().Show("Server trenutno nije dostupan. Provjerite Vašu internet konekciju.");
                    }
                }
                else
                {
                    try
                    {
                        // Query example: search "auto" with sort "naziv" gives
                        // ?Search=auto&Sort=naziv, while a sort alone gives ?Sort=naziv, because
                        // the second assignment replaces the first.
                        var builder = new UriBuilder(_api + _route);
                        if (!string.IsNullOrEmpty(search))
                            builder.Query = "Search=" + search;
                        if (!string.IsNullOrEmpty(sort))
                            builder.Query = (string.IsNullOrEmpty(search) ? "" : "Search=" + search + "&") + "Sort=" + sort;

                        using (var resp = await _client.GetAsync(builder.Uri))
                        {
                            if (resp != null)
                            {
                                if (resp.IsSuccessStatusCode)
                                {
                                    result = await resp.Content.ReadAsStringAsync();
                                    // Only successful bodies are cached, so an error status never
                                    // overwrites an entry that was stored earlier.
                                    Barrel.Current.Add(key, result, TimeSpan.FromMinutes(mins));
                                }
                                else
                                {
                                    result = string.Empty;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from the request or from reading the body ends here and
                        // leaves result empty.
                        DependencyService.Get<IToastMessage>().Show("Server trenutno nije dostupan. Provjerite Vašu internet konekciju.");
                        result = string.Empty;
                    }

                }
            }
            else
            {
                // This path reads the cache first and sends the request without checking
                // connectivity.
                if (Barrel.Current.Exists(key) && !Barrel.Current.IsExpired(key))
                {
                    result = Barrel.Current.Get<string>(key);
                }
                else
                {
                    try
                    {
                        var builder = new UriBuilder(_api + _route);
                        if (!string.IsNullOrEmpty(search))
                            builder.Query = "Search=" + search;
                        if (!string.IsNullOrEmpty(sort))
                            builder.Query = (string.IsNullOrEmpty(search) ? "" : "Search=" + search + "&") + "Sort=" + sort;

                        using (var resp = await _client.GetAsync(builder.Uri))
                        {
                            if (resp != null)
                            {
                                if (resp.IsSuccessStatusCode)
                                {
                                    result = await resp.Content.ReadAsStringAsync();
                                    Barrel.Current.Add(key, result, TimeSpan.FromMinutes(mins));
                                }
                                else
                                {
                                    result = string.Empty;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        DependencyService.Get<IToastMessage>().Show("Server trenutno nije dostupan. Provjerite Vašu internet konekciju.");
                        result = string.Empty;
                    }

                }
            }
            // The trial parse only tests whether result is valid for the page type; a body that
            // fails it, like an empty result, yields the empty page.
            bool success = true;
            try
            {
                JsonConvert.DeserializeObject<Pagination<T>>(result);
            }
            catch (Exception)
            {
                success = false;
            }
            // The fallback is a Pagination<T>(0, 0, 0, empty list) passed through a JSON serialize
            // and deserialize round trip.
            return string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<Pagination<T>>(JsonConvert.SerializeObject(new Pagination<T>(0, 0, 0, new List<T>()))) : success ? JsonConvert.DeserializeObject<Pagination<T>>(result) : JsonConvert.DeserializeObject<Pagination<T>>(JsonConvert.SerializeObject(new Pagination<T>(0, 0, 0, new List<T>())));
        }
        /// <summary>
        /// Returns the item at route/id; for example, id 7 on route "Steta" requests the base plus
        /// "Steta/7". Offline it uses the cached entry without checking expiry. Online, an
        /// unexpired entry is used unless forceRefresh is set, and otherwise the server is queried
        /// and a successful body is cached for mins minutes.
        /// </summary>
        public async Task<T> GetById(int id, string key, int mins = 1, bool forceRefresh = false)
        {
            string result = string.Empty;

            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                // No cached entry: an empty result, read as null like a failed response below.
                result = Barrel.Current.Get<string>(key) ?? string.Empty;
                return JsonConvert.DeserializeObject<T>(result);
            }
            else
            {
                if (!forceRefresh && !Barrel.Current.IsExpired(key))
                {
                    result = Barrel.Current.Get<string>(key);
                    return JsonConvert.DeserializeObject<T>(result);
                }
                else
                {
                    // Only the status check, the body read and the caching are inside the try; an
                    // exception thrown by GetAsync itself reaches the caller.
                    using (var resp = await _client.GetAsync((_api + _route + "/" + id.ToString())))
                    {
                        try
                        {
                            if (resp.IsSuccessStatusCode)
                            {

                                result = await resp.Content.ReadAsStringAsync();
                                Barrel.Current.Add(key, result, TimeSpan.FromMinutes(mins));
                                return JsonConvert.DeserializeObject<T>(result);

                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            // Reached after a non-success status or an exception inside the try, with result still
            // empty.
            return JsonConvert.DeserializeObject<T>(result);
        }
        /// <summary>
        /// Sends obj as a UTF-8 JSON body to the route's address. Returns true only for a success
        /// status code, and false for any other status or any exception.
        /// </summary>
        public async Task<bool> Post(T obj)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(obj), System.Text.Encoding.UTF8, "application/json");

                using (var resp = await _client.PostAsync((_api + _route), content))
                {
                    if (resp.IsSuccessStatusCode)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
