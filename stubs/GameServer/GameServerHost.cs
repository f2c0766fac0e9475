// Stand-in for the game's server (the real one can't be had here): builds the ASP.NET Core app that
// serves every endpoint RestInterface calls under /api/v1, the Phoenix websocket, and the one
// control endpoint (POST /control/push) through which a test or a run pushes websocket messages.
// Binds to 127.0.0.1 only.
using System;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace GameServer;

public static class GameServerHost
{
    public const string DefaultUrl = "http://127.0.0.1:5080";

    /// <summary>
    /// Builds and starts a server in-process (port 0 picks a free port). Address(app) gives the
    /// bound address; app.StopAsync() / DisposeAsync() ends it.
    /// </summary>
    public static WebApplication Start(string url = "http://127.0.0.1:0")
    {
        var app = Build(Array.Empty<string>(), url);
        app.Start();
        return app;
    }

    /// <summary>The address a started app listens on, e.g. "http://127.0.0.1:41234".</summary>
    public static string Address(WebApplication app) => app.Urls.First().TrimEnd('/');

    /// <summary>The app's store: MarkPaid, FindUserByVendorId, FindEntryByToken.</summary>
    public static GameStore Store(WebApplication app) => app.Services.GetRequiredService<GameStore>();

    /// <summary>url wins over --urls / ASPNETCORE_URLS, which win over DefaultUrl; every address must be on 127.0.0.1.</summary>
    public static WebApplication Build(string[] args, string url = null)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        string urls = url ?? builder.Configuration["urls"] ?? DefaultUrl;
        foreach (string one in urls.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            if (new Uri(one.Trim()).Host != "127.0.0.1")
            {
                throw new ArgumentException("The game server stand-in binds to 127.0.0.1 only: " + one);
            }
        }
        builder.WebHost.UseUrls(urls);
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        var store = new GameStore();
        var hub = new SocketHub(store);
        builder.Services.AddSingleton(store);
        builder.Services.AddSingleton(hub);

        var app = builder.Build();
        app.UseWebSockets();
        app.Map("/api/v1/socket/websocket", hub.Handle);
        new Routes(app, store).MapAll();

        // {topic, event (default "update"), payload}: sent to every socket joined on topic.
        app.MapPost("/control/push", async (HttpContext context) =>
        {
            var body = await ReadBody(context);
            string topic = GameStore.Str(body["topic"]), eventName = GameStore.Str(body["event"]) ?? "update";
            var payload = body["payload"] as JsonObject ?? new JsonObject();
            if (string.IsNullOrEmpty(topic) || (eventName == "update" && !(payload["updates"] is JsonArray))) return Answer(Reply.Error(422, string.IsNullOrEmpty(topic) ? "topic" : "payload", string.IsNullOrEmpty(topic) ? "can't be blank" : "an update needs payload.updates"));
            if (eventName == "update")
            {
                store.ApplyPushedUpdate(topic, payload);
            }
            int delivered = await hub.Push(topic, eventName, payload);
            return Answer(Reply.Ok(new JsonObject { ["delivered"] = delivered, ["frame"] = new JsonObject { ["topic"] = topic, ["event"] = eventName, ["payload"] = payload.DeepClone() } }));
        });

        app.MapFallback((HttpContext context) => Answer(Reply.Error(404, "path", "no such endpoint: " + context.Request.Method + " " + context.Request.Path)));
        return app;
    }

    /// <summary>One request as a handler sees it: bearer token, JSON body, route and query values.</summary>
    sealed class Request
    {
        public HttpContext Context;
        public string Bearer;
        public JsonObject Body;

        public string Route(string name) => Context.Request.RouteValues[name]?.ToString();
        public int Id => int.Parse(Route("id"));
        public string Query(string name) => Context.Request.Query.TryGetValue(name, out var v) ? v.ToString() : null;
        public int QueryInt(string name, int fallback) => int.TryParse(Query(name), out int v) ? v : fallback;
    }

    sealed class Routes
    {
        readonly WebApplication app;
        readonly GameStore s;

        public Routes(WebApplication app, GameStore store)
        {
            this.app = app;
            s = store;
        }

        public void MapAll()
        {
            // Users: the bearer is the device's vendor id
            Map("GET", "/api/v1/users", r => s.UserByVendor(r.Bearer) is JsonObject u ? Reply.Ok(u.DeepClone()) : GameStore.NoUser());
            Map("POST", "/api/v1/users", r => s.CreateUser(r.Body));
            User("PATCH", "/api/v1/users", (r, u) => s.UpdateUser(u, r.Body));
            Map("GET", "/api/v1/users/{id:int}", r => s.GetUser(r.Id, s.UserByVendor(r.Bearer)));
            User("PATCH", "/api/v1/users/clear_external_auth", (r, u) => s.ClearExternalAuth(u));
            Map("PATCH", "/api/v1/users/retrieve/{facebookId}", r => s.RetrieveFacebookAccount(r.Route("facebookId"), r.Body));
            Map("POST", "/api/v1/meltania/login", r => s.MeltaniaLogin(r.Body));
            // Social
            User("POST", "/api/v1/users/follow/{id:int}", (r, u) => s.Follow(u, r.Id, true));
            User("PATCH", "/api/v1/users/unfollow/{id:int}", (r, u) => s.Follow(u, r.Id, false));
            User("GET", "/api/v1/users/followers", (r, u) => s.FollowList(u, u, true));
            User("GET", "/api/v1/users/following", (r, u) => s.FollowList(u, u, false));
            Map("GET", "/api/v1/users/{id:int}/followers", r => s.FollowList(s.UserByVendor(r.Bearer), s.UserById(r.Id), true));
            Map("GET", "/api/v1/users/{id:int}/following", r => s.FollowList(s.UserByVendor(r.Bearer), s.UserById(r.Id), false));
            User("POST", "/api/v1/users/{id:int}/nudge", (r, u) => s.Nudge(u, r.Id));
            Map("GET", "/api/v1/users/{id:int}/stats", r => s.Stats(r.Id));
            User("GET", "/api/v1/users/entries", (r, u) => s.History(u, r.QueryInt("page", 1), r.QueryInt("per_page", 50)));
            Map("GET", "/api/v1/users/{id:int}/entries", r => s.History(s.UserById(r.Id), r.QueryInt("page", 1), r.QueryInt("per_page", 50)));
            // Items
            Map("GET", "/api/v1/items", r => s.Items(r.Query("type")));
            User("GET", "/api/v1/users/items", (r, u) => s.UserItems(u, r.Query("type")));
            User("POST", "/api/v1/users/items", (r, u) => s.BuyItem(u, r.Body));
            User("POST", "/api/v1/users/items/{id:int}/use", (r, u) => s.UseItem(u, r.Id));
            // Games and entries: an entry's bearer is its access_token
            Map("GET", "/api/v1/available_games", r => s.AvailableGames());
            User("POST", "/api/v1/entries", (r, u) => s.CreateEntry(u, r.Body));
            Entry("GET", "/api/v1/entries", (r, e) => Reply.Ok(e.DeepClone()));
            Entry("PATCH", "/api/v1/entries", (r, e) => s.UpdateEntry(e, r.Body));
            Entry("POST", "/api/v1/entries/turbo/{kind}", (r, e) => s.Turbo(e, r.Route("kind"), r.Body));
            Map("GET", "/api/v1/game_tables/{id:int}", r => s.GameTable(r.Id));
            Map("GET", "/api/v1/game_tables/{id:int}/updates", r => s.GameTableUpdates(r.Id, r.Query("delay")));
            Map("GET", "/api/v1/game_tables/{id:int}/athletes", r => s.Athletes(r.Id));
            Entry("GET", "/api/v1/leaderboards/{scope}/{location}", (r, e) => s.Leaderboard(e, r.Route("scope"), r.Route("location"), r.Query("period")));
            // Contests and prizes
            User("GET", "/api/v1/users/contests", (r, u) => s.Contests(u));
            User("GET", "/api/v1/users/prizes", (r, u) => s.Prizes(u));
            User("GET", "/api/v1/users/contest_prizes", (r, u) => s.ContestPrizes(u));
            // Tickets and invites
            Map("GET", "/api/v1/tickets", r => s.Tickets());
            User("GET", "/api/v1/user_tickets", (r, u) => s.UserTickets(u));
            User("POST", "/api/v1/user_tickets", (r, u) => s.CreateUserTicket(u, r.Body));
            User("PATCH", "/api/v1/user_tickets/{id:int}/redeem", (r, u) => s.RedeemTicket(u, r.Id));
            User("PATCH", "/api/v1/invites/fulfill", (r, u) => s.FulfillInvite(u, r.Body));
            User("PATCH", "/api/v1/invites/{id:int}", (r, u) => s.UpdateInvite(u, r.Id, r.Body));
            User("POST", "/api/v1/invites", (r, u) => s.ReplaceInvite(u, r.Body));
            // Payments (the store's receipt check)
            User("POST", "/api/v1/payments", (r, u) => s.VerifyPayment(u, r.Body));
        }

        /// <summary>The handler runs under the store's lock.</summary>
        void Map(string verb, string pattern, Func<Request, Reply> handler)
        {
            app.MapMethods(pattern, new[] { verb }, async (HttpContext context) =>
            {
                string auth = context.Request.Headers.Authorization.ToString();
                var request = new Request
                {
                    Context = context,
                    Bearer = auth.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(7).Trim() : null,
                    Body = await ReadBody(context),
                };
                Reply reply;
                lock (s.Gate)
                {
                    reply = handler(request);
                }
                return Answer(reply);
            });
        }

        /// <summary>401 unless the bearer is the vendor id of a user.</summary>
        void User(string verb, string pattern, Func<Request, JsonObject, Reply> handler) =>
            Map(verb, pattern, r => s.UserByVendor(r.Bearer) is JsonObject user ? handler(r, user) : GameStore.NoUser());

        /// <summary>401 unless the bearer is the access_token of an entry.</summary>
        void Entry(string verb, string pattern, Func<Request, JsonObject, Reply> handler) =>
            Map(verb, pattern, r => s.EntryByToken(r.Bearer) is JsonObject entry ? handler(r, entry) : GameStore.NoEntry());
    }

    static async Task<JsonObject> ReadBody(HttpContext context)
    {
        try
        {
            return await JsonNode.ParseAsync(context.Request.Body) as JsonObject ?? new JsonObject();
        }
        catch (Exception)
        {
            return new JsonObject();
        }
    }

    static IResult Answer(Reply reply) => Results.Content(reply.Body.ToJsonString(GameStore.WriteOptions), "application/json", Encoding.UTF8, reply.Status);
}
