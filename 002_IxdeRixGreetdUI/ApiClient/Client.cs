/*
 * Sends the Greetd API calls through one HttpClient: the reads GET a path and parse the JSON body
 * with Json.NET into the requested type, and sign-in POSTs the SignIn as JSON.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using IxdeRix.Greetd.ApiClient.Models;

namespace IxdeRix.Greetd.ApiClient
{
    /// <summary>
    /// Talks JSON over HTTP to the Greetd API; a status that is not success throws.
    /// </summary>
    public class Client : IClient
    {
        private readonly HttpClient _http;

        public Client(string baseAddress)
        {
            // Paths below are relative, so the base address needs a trailing "/", or its last
            // segment is replaced.
            _http = new HttpClient { BaseAddress = new Uri(baseAddress) };
        }

        public Task<Configuration> GetConfigurationAsync() => GetAsync<Configuration>("api/configuration");

        /// <summary>
        /// "LISA weber" is sent as "LISA%20weber".
        /// </summary>
        public Task<List<Contact>> SearchMembersAsync(string search) =>
            GetAsync<List<Contact>>("api/members?search=" + Uri.EscapeDataString(search));

        public async Task SignInAsync(SignIn signIn)
        {
            // Json.NET writes the photo bytes as a base64 string.
            var content = new StringContent(JsonConvert.SerializeObject(signIn), Encoding.UTF8, "application/json");
            (await _http.PostAsync("api/signin", content)).EnsureSuccessStatusCode();
        }

        private async Task<T> GetAsync<T>(string path)
        {
            var response = (await _http.GetAsync(path)).EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }
}
