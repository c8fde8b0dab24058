// Stand-in for the Firebase back end: one in-memory server that answers the Auth, Firestore and
// Storage REST calls on the paths of the Firebase emulator suite, seeded from seed.json. Every
// error reply is {"error":{"code","message","status"}}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FirebaseStub
{
    public partial class Backend
    {
        public WebApplication App { get; private set; }

        /// <summary>The address the server listens on, e.g. http://127.0.0.1:9000.</summary>
        public string Address { get; private set; }

        public string ApiKey { get; private set; }

        readonly object gate = new object();

        /// <summary>
        /// Starts the server where --urls says (port 0 takes a free port), seeded from --seed or
        /// from seed.json beside the program.
        /// </summary>
        public static async Task<Backend> StartAsync(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Logging.ClearProviders();
            WebApplication app = builder.Build();
            string seed = app.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
            Backend backend = new Backend(Parse(System.IO.File.ReadAllText(seed)));
            app.Run(backend.Handle);
            await app.StartAsync();
            backend.App = app;
            backend.Address = app.Urls.First();
            return backend;
        }

        public Backend(JObject seed)
        {
            ApiKey = (string)seed["apiKey"];
            foreach (JObject account in seed["accounts"] ?? new JArray())
            {
                accounts[(string)account["email"]] = new Account { localId = (string)account["localId"], email = (string)account["email"], password = (string)account["password"] };
            }
            foreach (JProperty doc in ((JObject)seed["documents"] ?? new JObject()).Properties())
            {
                Write(doc.Name, (JObject)doc.Value);
            }
            weather = (JObject)seed["weather"];
        }

        internal async Task Handle(HttpContext ctx)
        {
            string raw = ctx.Features.Get<IHttpRequestFeature>().RawTarget;
            string path = raw.Split('?')[0];
            MemoryStream content = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(content);
            byte[] bytes = content.ToArray();
            string body = System.Text.Encoding.UTF8.GetString(bytes);
            Reply reply;
            // All requests run under one lock, so this server answers them one at a time and not
            // concurrently as Firebase does.
            lock (gate)
            {
                try
                {
                    reply = Route(ctx.Request, path, body, bytes);
                }
                catch (JsonException e)
                {
                    reply = Error(400, "INVALID_ARGUMENT", "Invalid JSON payload received. " + e.Message);
                }
            }
            ctx.Response.StatusCode = reply.status;
            ctx.Response.ContentType = reply.contentType;
            await ctx.Response.Body.WriteAsync(reply.bytes);
        }

        Reply Route(HttpRequest req, string path, string body, byte[] bytes)
        {
            if (path.StartsWith("/identitytoolkit.googleapis.com/v1/accounts:"))
            {
                return Accounts(req, path.Substring(path.IndexOf(':') + 1), body);
            }
            if (path == "/securetoken.googleapis.com/v1/token")
            {
                return RefreshToken(req, body);
            }
            if (path.StartsWith("/v1/projects/"))
            {
                return Firestore(req, path.Substring("/v1/".Length), body);
            }
            if (path.StartsWith("/v0/b/"))
            {
                return Storage(req, path.Substring("/v0/b/".Length), bytes);
            }
            // No Firebase service has this path. This server also answers it, along with the
            // Firebase paths.
            if (path.StartsWith("/forecast/"))
            {
                return Forecast(path.Substring("/forecast/".Length));
            }
            return Error(404, "NOT_FOUND", "No such endpoint: " + path);
        }

        internal sealed class Reply
        {
            public int status;
            public string contentType;
            public byte[] bytes;
        }

        static Reply Json(int status, JToken json)
        {
            return new Reply { status = status, contentType = "application/json; charset=UTF-8", bytes = System.Text.Encoding.UTF8.GetBytes(json.ToString(Formatting.None)) };
        }

        static Reply Error(int code, string status, string message)
        {
            return Json(code, new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message, ["status"] = status } });
        }

        /// <summary>
        /// Reads JSON keeping date-like strings as text, as the wire format has them.
        /// </summary>
        public static JObject Parse(string json)
        {
            return JsonConvert.DeserializeObject<JObject>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }) ?? new JObject();
        }
    }
}
