/*
 * The API calls the UI depends on, so view models such as HomeViewModel take this interface rather
 * than Client.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IxdeRix.Greetd.ApiClient.Models;

namespace IxdeRix.Greetd.ApiClient
{
    public interface IClient
    {
        Task<Configuration> GetConfigurationAsync();

        Task<List<Contact>> SearchMembersAsync(string search);

        Task SignInAsync(SignIn signIn);
    }
}
