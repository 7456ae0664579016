using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Threading.Tasks;
using TelriVex.Model.Authorization.DTO;

namespace TelriVex.Services
{
    /// <summary>
    /// Creates, finds and edits user accounts at the account service, JSON over HTTP.
    /// </summary>
    public static class ManageAccount
    {
        /// <summary>
        /// The account service's address ending in '/', from App.config's AccountBaseUrl.
        /// </summary>
        public static string AccountBaseUrl { get; set; } = ConfigurationManager.AppSettings["AccountBaseUrl"];

        static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// Creates a user account with access to the services in user.ServiceIds
        /// </summary>
        /// <returns>the user, or the rule violations that refused it; neither on exception</returns>
        public static Task<ResultDTO<UserDTO>> CreateUserAsync(UserCreateDTO user)
        {
            return PostAsync<UserDTO>("account/CreateUser", user, "CreateUserAsync");
        }

        /// <summary>
        /// Finds the user accounts whose user name contains search.Username
        /// </summary>
        /// <returns>the users found; no Data on exception</returns>
        public static Task<ResultDTO<List<UserDTO>>> SearchUserAsync(UserSearchDTO search)
        {
            return PostAsync<List<UserDTO>>("account/SearchUser", search, "SearchUserAsync");
        }

        /// <summary>
        /// Gives the user account user.UserId the services in user.ServiceIds
        /// </summary>
        /// <returns>the user, or the rule violations that refused the change; neither on exception</returns>
        public static Task<ResultDTO<UserDTO>> EditUserAsync(UserEditDTO user)
        {
            return PostAsync<UserDTO>("account/EditUser", user, "EditUserAsync");
        }

        static async Task<ResultDTO<T>> PostAsync<T>(string path, object body, string caller)
        {
            try
            {
                HttpResponseMessage response = await client.PostAsJsonAsync(AccountBaseUrl + path, body).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                ResultDTO<T> result = await response.Content.ReadAsAsync<ResultDTO<T>>().ConfigureAwait(false);
                if (!result.Success)
                    Log.log.Error(string.Format("[ManageAccount] {0}() refused, rule violations:{1}", caller, result.RuleViolation?.Count ?? 0));
                return result;
            }
            catch (Exception ex)
            {
                Log.log.Error(string.Format("[ManageAccount] {0}() Exception:{1}", caller, ex));
                return new ResultDTO<T>();
            }
        }
    }
}
