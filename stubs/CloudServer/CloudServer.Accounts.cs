// The account service part of the cloud stand-in (see CloudServer.cs): the paths ManageAccount
// calls to create, find and edit user accounts, and the cloud's GET auth2/CreateUser that the
// hidden test page's "Create test user" calls. The accounts it creates are Users, so the cloud's
// login takes them; the services a user has access to are kept beside them.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TelriVex.Stubs
{
    public partial class CloudServer
    {
        /// <summary>
        /// The services (ScServiceDTO) each user has access to.
        /// </summary>
        readonly Dictionary<UserAccount, JArray> services = new Dictionary<UserAccount, JArray>();

        partial void RegisterAccounts()
        {
            routes["POST account/CreateUser"] = r =>
            {
                string name = (string)r.Body["Username"] ?? "", password = (string)r.Body["Password"] ?? "";
                List<string> violations = new List<string>();
                if (name.Trim() == "")
                    violations.Add("A user name is required.");
                else if (Users.Any(u => u.UserName.Equals(name, StringComparison.OrdinalIgnoreCase)))
                    violations.Add("The user name " + name + " is already taken.");
                if (password.Length < 8)
                    violations.Add("The password must have at least 8 characters.");
                if (violations.Count > 0)
                    return Json(new { Success = false, RuleViolation = violations.Select(v => new { Language = "EN", HumanReadable = v }) });
                JArray access = (JArray)r.Body["ServiceIds"] ?? new JArray();
                int instId;
                int.TryParse((string)access.FirstOrDefault()?["Identifier"], out instId);
                UserAccount user = AddUser(name, password, instId);
                user.Name = (string)r.Body["Fullname"];
                user.Email = (string)r.Body["Email"];
                user.Phone = (string)r.Body["CountryCode"] + (string)r.Body["PhoneNumber"];
                return Json(new { Success = true, Data = GiveAccess(user, access) });
            };
            routes["GET auth2/CreateUser"] = r =>
            {
                string name = r.Query["UserName"] ?? "";
                if (name.Trim() == "" || Users.Any(u => u.UserName.Equals(name, StringComparison.OrdinalIgnoreCase)))
                    return Json(false);
                int instId;
                int.TryParse(r.Query["InstallationId"], out instId);
                UserAccount user = AddUser(name, r.Query["Password"], instId);
                user.Name = r.Query["Name"];
                user.Email = r.Query["Email"];
                user.Phone = r.Query["Phone"];
                return Json(true);
            };
            routes["POST account/SearchUser"] = r =>
            {
                string name = (string)r.Body["Username"] ?? "";
                return Json(new { Success = true, Data = Users.Where(u => u.UserName.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0).Select(UserDTO) });
            };
            routes["POST account/EditUser"] = r =>
            {
                int id = (int)r.Body["UserId"];
                if (id < 1 || id > Users.Count)
                    return Json(new { Success = false, RuleViolation = new[] { new { Language = "EN", HumanReadable = "There is no user " + id + "." } } });
                return Json(new { Success = true, Data = GiveAccess(Users[id - 1], (JArray)r.Body["ServiceIds"] ?? new JArray()) });
            };
        }

        /// <summary>
        /// Gives the user access to these services and no others; the roles of the login are the
        /// services' names.
        /// </summary>
        JObject GiveAccess(UserAccount user, JArray access)
        {
            services[user] = access;
            user.Roles = access.Select(s => (string)s["ServiceId"]).Distinct().ToList();
            return UserDTO(user);
        }

        /// <summary>
        /// The user as the account service answers it; the UserId is its place in Users.
        /// </summary>
        JObject UserDTO(UserAccount user)
        {
            JArray access;
            services.TryGetValue(user, out access);
            return new JObject { ["UserId"] = Users.IndexOf(user) + 1, ["Username"] = user.UserName, ["ServiceIds"] = access ?? new JArray() };
        }
    }
}
