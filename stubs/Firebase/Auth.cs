// Stand-in for Firebase Auth (a sign-in service): email and password accounts, id and refresh
// tokens that authorise the other calls, and password-reset requests.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace FirebaseStub
{
    public partial class Backend
    {
        internal sealed class Account
        {
            public string localId, email, password;
        }

        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        readonly Dictionary<string, (string localId, DateTime expires)> idTokens = new Dictionary<string, (string, DateTime)>();
        readonly Dictionary<string, string> refreshTokens = new Dictionary<string, string>();

        /// <summary>Addresses a password-reset mail was sent to, in order.</summary>
        public List<string> ResetMails { get; } = new List<string>();

        /// <summary>How long an id token lives.</summary>
        public TimeSpan TokenLifetime { get; set; } = TimeSpan.FromHours(1);

        public bool HasAccount(string email)
        {
            lock (gate) return accounts.ContainsKey(email);
        }

        /// <summary>Lets every id token issued so far run out, as an hour's wait would.</summary>
        public void ExpireTokens()
        {
            lock (gate)
            {
                foreach (string token in idTokens.Keys.ToList())
                {
                    idTokens[token] = (idTokens[token].localId, DateTime.UtcNow.AddSeconds(-1));
                }
            }
        }

        Reply Accounts(HttpRequest req, string action, string body)
        {
            if (req.Query["key"] != ApiKey)
            {
                return Error(400, "INVALID_ARGUMENT", "API key not valid. Please pass a valid API key.");
            }
            JObject json = Parse(body);
            string email = (string)json["email"];
            string password = (string)json["password"];
            switch (action)
            {
                case "signUp":
                    if (string.IsNullOrEmpty(email)) return Error(400, "INVALID_ARGUMENT", "MISSING_EMAIL");
                    if (string.IsNullOrEmpty(password)) return Error(400, "INVALID_ARGUMENT", "MISSING_PASSWORD");
                    if (!email.Contains('@')) return Error(400, "INVALID_ARGUMENT", "INVALID_EMAIL");
                    if (password.Length < 6) return Error(400, "INVALID_ARGUMENT", "WEAK_PASSWORD : Password should be at least 6 characters");
                    if (accounts.ContainsKey(email)) return Error(400, "INVALID_ARGUMENT", "EMAIL_EXISTS");
                    Account created = new Account { localId = NewId(28), email = email, password = password };
                    accounts[email] = created;
                    return Json(200, Session(created, "identitytoolkit#SignupNewUserResponse"));
                case "signInWithPassword":
                    if (string.IsNullOrEmpty(email)) return Error(400, "INVALID_ARGUMENT", "INVALID_EMAIL");
                    if (string.IsNullOrEmpty(password)) return Error(400, "INVALID_ARGUMENT", "MISSING_PASSWORD");
                    if (!accounts.TryGetValue(email, out Account account)) return Error(400, "INVALID_ARGUMENT", "EMAIL_NOT_FOUND");
                    if (account.password != password) return Error(400, "INVALID_ARGUMENT", "INVALID_PASSWORD");
                    return Json(200, Session(account, "identitytoolkit#VerifyPasswordResponse"));
                case "sendOobCode":
                    if ((string)json["requestType"] != "PASSWORD_RESET") return Error(400, "INVALID_ARGUMENT", "INVALID_REQ_TYPE");
                    if (email == null || !accounts.ContainsKey(email)) return Error(400, "INVALID_ARGUMENT", "EMAIL_NOT_FOUND");
                    ResetMails.Add(email);
                    return Json(200, new JObject { ["kind"] = "identitytoolkit#GetOobConfirmationCodeResponse", ["email"] = email });
                default:
                    return Error(404, "NOT_FOUND", "Unknown accounts method: " + action);
            }
        }

        JObject Session(Account account, string kind)
        {
            (string idToken, string refreshToken) = Issue(account.localId);
            return new JObject
            {
                ["kind"] = kind,
                ["localId"] = account.localId,
                ["email"] = account.email,
                ["idToken"] = idToken,
                ["refreshToken"] = refreshToken,
                ["expiresIn"] = ((int)TokenLifetime.TotalSeconds).ToString(),
                ["registered"] = true,
            };
        }

        (string, string) Issue(string localId)
        {
            // Firebase id tokens are signed JWTs that carry the user id and expiry. Here each
            // token is an opaque random string that means something only as a key in this server's
            // token table.
            string idToken = NewId(40);
            string refreshToken = NewId(40);
            idTokens[idToken] = (localId, DateTime.UtcNow + TokenLifetime);
            refreshTokens[refreshToken] = localId;
            return (idToken, refreshToken);
        }

        Reply RefreshToken(HttpRequest req, string body)
        {
            if (req.Query["key"] != ApiKey)
            {
                return Error(400, "INVALID_ARGUMENT", "API key not valid. Please pass a valid API key.");
            }
            Dictionary<string, string> form = body.Split('&', StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('=', 2))
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0].Replace('+', ' ')), pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1].Replace('+', ' ')) : "");
            if (!form.TryGetValue("grant_type", out string grant) || grant != "refresh_token")
            {
                return Error(400, "INVALID_ARGUMENT", "INVALID_GRANT_TYPE");
            }
            if (!form.TryGetValue("refresh_token", out string token) || !refreshTokens.TryGetValue(token, out string localId))
            {
                return Error(400, "INVALID_ARGUMENT", "INVALID_REFRESH_TOKEN");
            }
            (string idToken, string refreshToken) = Issue(localId);
            return Json(200, new JObject
            {
                ["expires_in"] = ((int)TokenLifetime.TotalSeconds).ToString(),
                ["token_type"] = "Bearer",
                ["refresh_token"] = refreshToken,
                ["id_token"] = idToken,
                ["user_id"] = localId,
            });
        }

        /// <summary>
        /// No Authorization header passes, as with open security rules; a bearer token must be a
        /// live one.
        /// </summary>
        bool Unauthorised(HttpRequest req)
        {
            string header = req.Headers.Authorization;
            if (string.IsNullOrEmpty(header))
            {
                return false;
            }
            string token = header.StartsWith("Bearer ") ? header.Substring(7) : header.StartsWith("Firebase ") ? header.Substring(9) : header;
            // Firestore checks a token's signature and project. Here a token passes only if this
            // server issued it and its stored expiry has not passed, so ExpireTokens makes every
            // earlier token fail.
            return !idTokens.TryGetValue(token, out var live) || live.expires < DateTime.UtcNow;
        }

        static Reply Unauthenticated()
        {
            return Error(401, "UNAUTHENTICATED", "Request had invalid authentication credentials. Expected OAuth 2 access token, login cookie or other valid authentication credential.");
        }

        static readonly Random random = new Random();

        static string NewId(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            return new string(Enumerable.Range(0, length).Select(i => chars[random.Next(chars.Length)]).ToArray());
        }
    }
}
