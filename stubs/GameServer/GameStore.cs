// Stand-in for the game's server (the real one can't be had here): the in-memory store behind the
// REST endpoints. It starts from seed.json and changes only through what clients send (and what a
// test pushes through /control/push); every answer is computed from it. The host calls the
// internal handlers under Gate, after it has found the bearer's user or entry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer;

/// <summary>A status code and a JSON body; errors are {"errors":{field:[message]}}.</summary>
public sealed class Reply
{
    public int Status { get; }
    public JsonNode Body { get; }

    public Reply(int status, JsonNode body)
    {
        Status = status;
        Body = body;
    }

    public static Reply Ok(JsonNode body) => new Reply(200, body);

    public static Reply Error(int status, string field, string message) =>
        new Reply(status, new JsonObject { ["errors"] = new JsonObject { [field] = new JsonArray((JsonNode)message) } });
}

public sealed class GameStore
{
    /// <summary>How replies and frames are written: UTF-8 without needless escapes.</summary>
    public static readonly JsonSerializerOptions WriteOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    internal readonly object Gate = new object();
    readonly JsonObject seed;
    readonly List<JsonObject> users = new(), entries = new(), userItems = new(), userTickets = new(), contests = new();
    readonly Dictionary<int, JsonObject> tables = new();
    readonly Dictionary<int, JsonArray> rosters = new();
    // Per game table: the table after each pushed change, and each pushed athlete, with the time (µs).
    readonly Dictionary<int, List<(long At, JsonObject Body)>> tableHistory = new(), athleteHistory = new();
    readonly HashSet<(int Follower, int Followed)> follows = new();
    readonly Dictionary<(int From, int To), DateTime> nudges = new();
    readonly Dictionary<string, int> accountUsers = new();
    readonly HashSet<string> paidTokens = new();
    readonly Dictionary<string, JsonObject> verifiedReceipts = new();
    int nextId = 1000;

    public GameStore()
    {
        seed = ReadSeed();
        DateTime now = DateTime.UtcNow;
        var teams = seed["teams"].AsArray().Select(t => t.AsObject()).ToDictionary(t => (long)Num(t["id"]));
        foreach (JsonObject game in seed["games"].AsArray())
        {
            int id = Int(game["id"]);
            var table = new JsonObject { ["id"] = id };
            foreach (var key in new[] { "external_game_id", "current_period", "current_clock", "clock_ticking", "done", "extra", "venue", "broadcasters", "prizes" })
            {
                table[key] = Clone(game[key]);
            }
            table["game_type"] = Clone(seed["game_type"]);
            table["scheduled_start_time"] = Iso(now.AddMinutes(Num(game["start_in_minutes"])));
            table["draft_start_time"] = Iso(now.AddMinutes(Num(game["draft_opens_in_minutes"])));
            var onCourt = game["on_court"].AsArray().Select(Int).ToHashSet();
            var roster = new JsonArray();
            foreach (string side in new[] { "home", "away" })
            {
                var team = teams[(long)Num(game[side + "_team_id"])];
                var header = team.DeepClone().AsObject();
                header.Remove("athletes");
                table[side + "_team"] = header;
                foreach (var athlete in team["athletes"].AsArray())
                {
                    var a = athlete.DeepClone().AsObject();
                    a["external_team_id"] = Str(team["id"]);
                    a["in_play"] = onCourt.Contains(Int(a["id"]));
                    a["turbo_scoring"] = new JsonArray();
                    roster.Add(a);
                }
            }
            tables[id] = table;
            rosters[id] = roster;
            athleteHistory[id] = new();
        }
        foreach (var c in seed["contests"].AsArray())
        {
            var contest = c.DeepClone().AsObject();
            contest["start_time"] = Iso(now.AddDays(Num(c["start_in_days"])));
            contest["end_time"] = Iso(now.AddDays(Num(c["end_in_days"])));
            contests.Add(contest);
        }
        foreach (JsonObject u in seed["users"].AsArray())
        {
            var user = NewUser(Str(u["vendor_id"]), Str(u["device_os"]), Int(u["id"]));
            foreach (var field in u)
            {
                user[field.Key] = Clone(field.Value);
            }
        }
        foreach (var pair in seed["follows"].AsArray())
        {
            follows.Add((Int(pair[0]), Int(pair[1])));
        }
        foreach (var e in seed["entries"].AsArray())
        {
            var entry = NewEntry(UserById(Int(e["user_id"])), tables[Int(e["game_table_id"])], e.AsObject(), Int(e["id"]));
            entry["access_token"] = Str(e["access_token"]);
            entry["score"] = Clone(e["score"]);
        }
        foreach (var table in tables.Values)
        {
            tableHistory[Int(table["id"])] = new() { (NowMicros(), TableView(table)) };
        }
    }

    // ---------------------------------------------------------------- for tests (locked)

    /// <summary>The store's receipt check accepts this purchase token from now on (a test's call; no HTTP way).</summary>
    public void MarkPaid(string purchaseToken)
    {
        lock (Gate)
        {
            paidTokens.Add(purchaseToken);
        }
    }

    /// <summary>A copy of the user with this vendor (device) id, or null.</summary>
    public JsonObject FindUserByVendorId(string vendorId)
    {
        lock (Gate)
        {
            return (JsonObject)Clone(UserByVendor(vendorId));
        }
    }

    /// <summary>A copy of the entry with this access token, or null.</summary>
    public JsonObject FindEntryByToken(string accessToken)
    {
        lock (Gate)
        {
            return (JsonObject)Clone(EntryByToken(accessToken));
        }
    }

    // ---------------------------------------------------------------- users

    internal Reply CreateUser(JsonObject body)
    {
        string vendorId = Str(body["vendor_id"]);
        if (string.IsNullOrEmpty(vendorId)) return Reply.Error(422, "vendor_id", "can't be blank");
        return Ok(UserByVendor(vendorId) ?? NewUser(vendorId, Str(body["device_os"]), nextId++, Str(body["sport"])));
    }

    internal Reply GetUser(int id, JsonObject viewer) => UserById(id) is JsonObject user ? Reply.Ok(PublicUser(user, viewer)) : Missing("user");

    /// <summary>
    /// Sets push_token, device_os, facebook_access_token. A Facebook token connects the account Facebook tells for it
    /// (the seed's facebook_accounts stand in for Facebook): 401 for a token it doesn't know, 422 when another user
    /// holds that account.
    /// </summary>
    internal Reply UpdateUser(JsonObject user, JsonObject body)
    {
        string fbToken = Str(body["facebook_access_token"]);
        if (fbToken != null)
        {
            // Only the token's text is matched against seed.json, and a seed token stays valid
            // forever; Facebook's own user access tokens expire.
            var fb = seed["facebook_accounts"].AsArray().FirstOrDefault(a => Str(a["access_token"]) == fbToken);
            if (fb == null) return Reply.Error(401, "facebook_access_token", "invalid token");
            if (users.Any(u => u != user && Str(u["facebook_id"]) == Str(fb["id"]))) return Reply.Error(422, "facebook_access_token", "account already in use");
            user["facebook_id"] = Str(fb["id"]);
            user["facebook_info"] = new JsonObject { ["first_name"] = Str(fb["first_name"]), ["last_name"] = Str(fb["last_name"]), ["name"] = Str(fb["first_name"]) + " " + Str(fb["last_name"]), ["picture_url"] = "" };
        }
        foreach (var key in new[] { "push_token", "device_os", "facebook_access_token" }.Where(body.ContainsKey))
        {
            user[key] = Clone(body[key]);
        }
        return Ok(user);
    }

    internal Reply ClearExternalAuth(JsonObject user)
    {
        foreach (var key in new[] { "facebook_access_token", "facebook_id", "facebook_info", "meltania_info", "auth_token" })
        {
            user.Remove(key);
        }
        return Ok(user);
    }

    /// <summary>Moves the device (body vendor_id) onto the user that holds this Facebook account.</summary>
    internal Reply RetrieveFacebookAccount(string facebookId, JsonObject body)
    {
        string vendorId = Str(body["vendor_id"]), fbToken = Str(body["facebook_access_token"]);
        var owner = users.FirstOrDefault(u => Str(u["facebook_id"]) == facebookId || (fbToken != null && Str(u["facebook_access_token"]) == fbToken));
        if (owner == null || string.IsNullOrEmpty(vendorId)) return Reply.Error(404, "facebook_id", "no account for this Facebook user");
        MoveDevice(vendorId, owner);
        owner["facebook_id"] = facebookId;
        owner["facebook_access_token"] = fbToken;
        return Ok(owner);
    }

    /// <summary>
    /// The sign-in service: only the seed file's accounts, 401 otherwise. The first sign-in ties
    /// the account to the device's user; a later one from another device moves that device onto it.
    /// </summary>
    internal Reply MeltaniaLogin(JsonObject body)
    {
        string principal = Str(body["principal"]), vendorId = Str(body["vendor_id"]);
        var account = seed["accounts"].AsArray().FirstOrDefault(a => Str(a["principal"]) == principal && Str(a["credential"]) == Str(body["credential"]));
        if (account == null) return Reply.Error(401, "principal", "Invalid email or password");
        if (string.IsNullOrEmpty(vendorId)) return Reply.Error(422, "vendor_id", "can't be blank");
        JsonObject user = accountUsers.TryGetValue(principal, out int linked) ? UserById(linked) : UserByVendor(vendorId) ?? NewUser(vendorId, "android", nextId++);
        MoveDevice(vendorId, user);
        accountUsers[principal] = Int(user["id"]);
        user["meltania_info"] = new JsonObject { ["principal"] = principal, ["display_name"] = Str(account["display_name"]), ["identity_type"] = Str(body["identityType"]) };
        user["auth_token"] = Guid.NewGuid().ToString("N");
        return Ok(user);
    }

    // ---------------------------------------------------------------- social

    internal Reply Follow(JsonObject me, int followedId, bool follow)
    {
        int myId = Int(me["id"]);
        if (UserById(followedId) == null) return Missing("user");
        if (myId == followedId) return Reply.Error(422, "user", "can't follow yourself");
        if (follow)
        {
            follows.Add((myId, followedId));
        }
        else
        {
            follows.Remove((myId, followedId));
        }
        return Reply.Ok(new JsonObject { ["follower_id"] = myId, ["followed_id"] = followedId, ["following"] = follow });
    }

    /// <summary>Followers (or followed users) of ofUser, as flat rows {user_id, name, level, xp, ...}.</summary>
    internal Reply FollowList(JsonObject viewer, JsonObject ofUser, bool followers)
    {
        if (ofUser == null) return Missing("user");
        int id = Int(ofUser["id"]);
        var ids = followers ? follows.Where(f => f.Followed == id).Select(f => f.Follower) : follows.Where(f => f.Follower == id).Select(f => f.Followed);
        return Reply.Ok(new JsonArray(ids.OrderBy(i => i).Select(UserById).Where(u => u != null).Select(u => (JsonNode)FollowRow(u, viewer)).ToArray()));
    }

    internal Reply Nudge(JsonObject me, int userId)
    {
        var target = UserById(userId);
        if (target == null) return Missing("user");
        if (!Nudgeable(target, me)) return Reply.Error(422, "user", "can't be nudged now");
        nudges[(Int(me["id"]), userId)] = DateTime.UtcNow;
        return Reply.Ok(new JsonObject { ["nudged_id"] = userId });
    }

    internal Reply Stats(int userId)
    {
        if (UserById(userId) == null) return Missing("user");
        var rows = EntriesOf(userId).Select(e => new JsonObject
        {
            ["game_table_id"] = Int(e["game_table_id"]),
            ["scheduled_start_time"] = Str(tables[Int(e["game_table_id"])]["scheduled_start_time"]),
            ["total_score"] = Total(e),
        });
        return Reply.Ok(new JsonArray(rows.OrderBy(r => Str(r["scheduled_start_time"])).Select(r => (JsonNode)r).ToArray()));
    }

    /// <summary>Game history, newest first: the game, the entry's score, and the prizes a finished game gave.</summary>
    internal Reply History(JsonObject user, int page, int perPage)
    {
        if (user == null) return Missing("user");
        perPage = Math.Clamp(perPage, 1, 100);
        var list = new JsonArray();
        var newestFirst = EntriesOf(Int(user["id"])).OrderByDescending(e => Str(tables[Int(e["game_table_id"])]["scheduled_start_time"]));
        foreach (var e in newestFirst.Skip((Math.Max(1, page) - 1) * perPage).Take(perPage))
        {
            var game = GameHeader(tables[Int(e["game_table_id"])]);
            game["entry"] = new JsonObject { ["id"] = Int(e["id"]), ["name"] = Clone(e["name"]), ["score"] = Clone(e["score"]) };
            game["prizes"] = EntryPrizes(e);
            list.Add(game);
        }
        return Reply.Ok(list);
    }

    // ---------------------------------------------------------------- items

    internal Reply Items(string type)
    {
        var catalog = seed["items"];
        string group = Group(type);
        if (type == null) return Reply.Ok(new JsonObject { ["items"] = catalog.DeepClone() });
        return group == null ? Reply.Error(422, "type", "unknown item type") : Reply.Ok(new JsonObject { ["items"] = new JsonObject { [group] = Clone(catalog[group]) } });
    }

    internal Reply UserItems(JsonObject user, string type) => Reply.Ok(new JsonObject
    {
        ["items"] = new JsonArray(userItems.Where(i => Int(i["user_id"]) == Int(user["id"]) && (type == null || Str(i["type"]) == type)).Select(Clone).ToArray()),
    });

    /// <summary>Buys a catalogue item ({type, params:{id}}) with gems (hard currency).</summary>
    internal Reply BuyItem(JsonObject user, JsonObject body)
    {
        string type = Str(body["type"]);
        var item = CatalogItem(type, Int(body["params"]?["id"]));
        if (item == null) return Reply.Error(404, "id", "no such item");
        int cost = Int(item["hard_currency_cost"]);
        if (Int(user["hard_currency"]) < cost) return Reply.Error(422, "hard_currency", "not enough gems");
        user["hard_currency"] = Int(user["hard_currency"]) - cost;
        return Ok(GiveItem(user, type, item));
    }

    /// <summary>Uses an owned item (the owned item's id): selects a frame or a frame variant, or starts a boost.</summary>
    internal Reply UseItem(JsonObject user, int userItemId)
    {
        var owned = userItems.FirstOrDefault(i => Int(i["id"]) == userItemId && Int(i["user_id"]) == Int(user["id"]));
        if (owned == null) return Reply.Error(404, "id", "no such item");
        var item = owned["params"].AsObject();
        string type = Str(owned["type"]);
        if (type == "frame")
        {
            user["selected_frame_props"] = Clone(item);
        }
        else if (type == "frame_variant")
        {
            user["selected_frame_props"] = Clone(CatalogItem("frame", Int(item["frame_id"])));
            user["selected_frame_props"]["variant"] = Clone(item);
        }
        else
        {
            string boost = Str(item["type"]) == "coin" ? "soft_currency_boost" : "xp_boost";
            user[boost + "_id"] = Int(item["id"]);
            user[boost + "_expires"] = Iso(DateTime.UtcNow.AddHours(Num(item["duration_hours"])));
            userItems.Remove(owned);
        }
        return Ok(user);
    }

    // ---------------------------------------------------------------- games and entries

    /// <summary>Games not yet over, soonest first; id is the external game id, game_table_id the table's.</summary>
    internal Reply AvailableGames()
    {
        var list = new JsonArray();
        foreach (var table in tables.Values.Where(t => !Bool(t["done"])).OrderBy(t => Str(t["scheduled_start_time"])))
        {
            var game = TableView(table);
            game["game_table_id"] = Int(table["id"]);
            game["id"] = Str(table["external_game_id"]);
            list.Add(game);
        }
        return Reply.Ok(list);
    }

    internal Reply GameTable(int id) => tables.TryGetValue(id, out var table) ? Reply.Ok(TableView(table)) : Missing("game_table");

    internal Reply Athletes(int id) => rosters.TryGetValue(id, out var roster) ? Ok(roster) : Missing("game_table");

    /// <summary>
    /// The table as it stood delay seconds ago (offset -1), then each pushed table and athlete
    /// update since, with its offset in µs from that moment.
    /// </summary>
    internal Reply GameTableUpdates(int id, string delayText)
    {
        if (!tables.ContainsKey(id)) return Missing("game_table");
        double.TryParse((delayText ?? "0").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out double delay);
        long cut = NowMicros() - (long)(delay * 1000000);
        var history = tableHistory[id];
        var start = (history.LastOrDefault(h => h.At <= cut).Body ?? history[0].Body).DeepClone();
        start["entry_count"] = entries.Count(e => Int(e["game_table_id"]) == id);
        JsonArray Since(IEnumerable<(long At, JsonObject Body)> list) =>
            new JsonArray(list.Where(h => h.At > cut).Select(h => (JsonNode)new JsonObject { ["offset"] = h.At - cut, ["update"] = h.Body.DeepClone() }).ToArray());
        var tableUpdates = Since(history.Skip(1));
        tableUpdates.Insert(0, new JsonObject { ["offset"] = -1, ["update"] = start });
        return Reply.Ok(new JsonObject { ["game_table_updates"] = tableUpdates, ["athlete_updates"] = Since(athleteHistory[id]) });
    }

    /// <summary>Finds or makes the user's entry for the game named by external_game_id (or a table id).</summary>
    internal Reply CreateEntry(JsonObject user, JsonObject body)
    {
        string gameId = Str(body["external_game_id"]);
        var table = tables.Values.FirstOrDefault(t => Str(t["external_game_id"]) == gameId || Str(t["id"]) == gameId);
        if (table == null || Bool(table["done"])) return Reply.Error(422, "external_game_id", table == null ? "no such game" : "game is over");
        string bad = CheckAthletes(Int(table["id"]), body["athlete_ids"] as JsonArray ?? new JsonArray());
        if (bad != null) return Reply.Error(422, "athlete_ids", bad);
        var entry = entries.FirstOrDefault(e => Int(e["user_id"]) == Int(user["id"]) && Int(e["game_table_id"]) == Int(table["id"]));
        if (entry == null)
        {
            entry = NewEntry(user, table, body, nextId++);
        }
        else if (body.ContainsKey("private_leaderboard_code"))
        {
            entry["private_leaderboard_code"] = EmptyToNull(Str(body["private_leaderboard_code"]));
        }
        return Ok(entry);
    }

    /// <summary>Changes what the body names: athlete_ids (up to 4, each on the table's roster or null), is_quickplay, private_leaderboard_code.</summary>
    internal Reply UpdateEntry(JsonObject entry, JsonObject body)
    {
        if (body.ContainsKey("athlete_ids"))
        {
            var ids = body["athlete_ids"] as JsonArray;
            string bad = ids == null || ids.Count > 4 ? "must be a list of at most 4 athletes" : CheckAthletes(Int(entry["game_table_id"]), ids);
            if (bad != null) return Reply.Error(422, "athlete_ids", bad);
            // Ids are stored as numbers, as the server's id columns keep them, whether sent as numbers or text.
            entry["athlete_ids"] = new JsonArray(ids.Select(id => id == null ? null : (JsonNode)Int(id)).ToArray());
        }
        if (body.ContainsKey("is_quickplay"))
        {
            if (!(body["is_quickplay"] is JsonValue v && v.TryGetValue(out bool quick))) return Reply.Error(422, "is_quickplay", "must be true or false");
            entry["is_quickplay"] = quick;
        }
        if (body.ContainsKey("private_leaderboard_code"))
        {
            entry["private_leaderboard_code"] = EmptyToNull(Str(body["private_leaderboard_code"]));
        }
        return Ok(entry);
    }

    /// <summary>
    /// Spends one team turbo (turbo_cost units) at the table's game clock and records it in used_turbos.
    /// Refused under the fields the app's error messages read: game_clock_activate_time while the
    /// clock doesn't run, remaining_turbos when none is left.
    /// </summary>
    internal Reply Turbo(JsonObject entry, string kind, JsonObject body)
    {
        var table = tables[Int(entry["game_table_id"])];
        var gameType = table["game_type"];
        int period = Int(table["current_period"]), clock = (int)Num(table["current_clock"]);
        int cost = Math.Max(1, Int(gameType["turbo_cost"])), remaining = Int(entry["remaining_turbos"]["team"]);
        if (kind != "team") return Reply.Error(422, "turbo", "unknown turbo type");
        if (Bool(table["done"]) || period < 1 || clock <= 0 || !Bool(table["clock_ticking"])) return Reply.Error(422, "game_clock_activate_time", "game clock not active");
        if (remaining < cost) return Reply.Error(422, "remaining_turbos", "no turbos left");
        entry["remaining_turbos"]["team"] = remaining - cost;
        entry["used_turbos"].AsArray().Add(new JsonObject
        {
            ["type"] = "team",
            ["period"] = period,
            ["activate_time"] = clock,
            ["deactivate_time"] = Math.Max(0, clock - (gameType["turbo_duration"] == null ? 48 : Int(gameType["turbo_duration"]))),
            ["delay"] = Str(body["delay"]),
        });
        return Ok(entry);
    }

    /// <summary>
    /// Rows {id, user_id, rank, score, name, drafted_athlete_id, user} of the bearer entry's table,
    /// ranked by total score (game) or by period N's score (period). top: first 10; me: up to 5
    /// either side of the bearer; following: the bearer's user and those it follows, none when no
    /// one it follows plays this game; *_private: only entries with the bearer's private_leaderboard_code.
    /// </summary>
    internal Reply Leaderboard(JsonObject me, string scope, string location, string periodText)
    {
        if ((scope != "game" && scope != "period") || !new[] { "top", "me", "following", "top_private", "me_private" }.Contains(location)) return Missing("leaderboard");
        var table = tables[Int(me["game_table_id"])];
        int period = scope == "game" ? 0 : int.TryParse(periodText, out int p) ? p : Int(table["current_period"]);
        Func<JsonObject, double> score = scope == "period" ? (e => PeriodScore(e, period)) : Total;
        string code = Str(me["private_leaderboard_code"]);
        var ranked = entries.Where(e => Int(e["game_table_id"]) == Int(table["id"]) && (!location.EndsWith("_private") || (code != null && Str(e["private_leaderboard_code"]) == code)))
            .OrderByDescending(score).ThenBy(e => Int(e["id"])).ToList();
        int at = ranked.IndexOf(me), myUser = Int(me["user_id"]);
        var rows = location.StartsWith("top") ? ranked.Take(10)
            : location.StartsWith("me") ? (at < 0 ? ranked.Take(0) : ranked.Skip(Math.Max(0, at - 5)).Take(11))
            : !ranked.Any(e => follows.Contains((myUser, Int(e["user_id"])))) ? ranked.Take(0)
            : ranked.Where(e => Int(e["user_id"]) == myUser || follows.Contains((myUser, Int(e["user_id"]))));
        int slot = scope == "period" ? period : Math.Clamp(Int(table["current_period"]), 1, 4);
        return Reply.Ok(new JsonArray(rows.Select(e => (JsonNode)new JsonObject
        {
            ["id"] = Int(e["id"]),
            ["user_id"] = Int(e["user_id"]),
            ["rank"] = 1 + ranked.Count(o => score(o) > score(e)),
            ["score"] = score(e),
            ["name"] = Clone(e["name"]),
            ["drafted_athlete_id"] = e["athlete_ids"] is JsonArray a && slot >= 1 && slot <= a.Count ? Clone(a[slot - 1]) : null,
            ["user"] = PublicUser(UserById(Int(e["user_id"])), null),
        }).ToArray()));
    }

    // ---------------------------------------------------------------- contests and prizes

    /// <summary>The contests that have not ended (the ended ones the user won come with contest_prizes).</summary>
    internal Reply Contests(JsonObject user) => Reply.Ok(new JsonArray(contests.Where(c => !Ended(c)).Select(c => (JsonNode)ContestView(c, user)).ToArray()));

    static bool Ended(JsonObject contest) => string.CompareOrdinal(Str(contest["end_time"]), Iso(DateTime.UtcNow)) < 0;

    /// <summary>Prizes the user's entries won in finished games: [{prize:{id, type game|period, ...}, game_table}].</summary>
    internal Reply Prizes(JsonObject user)
    {
        var list = new JsonArray();
        foreach (var e in EntriesOf(Int(user["id"])))
        {
            foreach (var won in EntryPrizes(e))
            {
                var prize = won.DeepClone().AsObject();
                prize["type"] = Str(won["type"]) == "total" ? "game" : "period";
                prize["id"] = Int(e["id"]) * 10 + Int(won["period"]);
                list.Add(new JsonObject { ["prize"] = prize, ["game_table"] = GameHeader(tables[Int(e["game_table_id"])]) });
            }
        }
        return Reply.Ok(list);
    }

    /// <summary>The contests that have ended and gave the user a prize: each contest's view with its prize.</summary>
    internal Reply ContestPrizes(JsonObject user)
    {
        var list = new JsonArray();
        foreach (var contest in contests.Where(Ended))
        {
            var view = ContestView(contest, user);
            int rank = Int(view["user_status"]["rank"]);
            var prize = contest["prizes"].AsArray().FirstOrDefault(p => rank > 0 && Int(p["index"]) == rank - 1);
            if (prize != null)
            {
                var won = prize.DeepClone().AsObject();
                won["id"] = $"contest-{Int(contest["id"])}-{Int(prize["index"])}";
                won["type"] = Str(contest["game_type"]);
                view["prize"] = won;
                list.Add(view);
            }
        }
        return Reply.Ok(list);
    }

    // ---------------------------------------------------------------- tickets and invites

    internal Reply Tickets() => Ok(seed["tickets"]);

    internal Reply UserTickets(JsonObject user) => Reply.Ok(new JsonArray(TicketsOf(user).Select(Clone).ToArray()));

    /// <summary>Makes the user's ticket from a ticket template, with one "created" invite per slot.</summary>
    internal Reply CreateUserTicket(JsonObject user, JsonObject body)
    {
        var template = seed["tickets"].AsArray().FirstOrDefault(t => Int(t["id"]) == Int(body["ticket_id"]));
        if (template == null) return Reply.Error(404, "ticket_id", "no such ticket");
        var ticket = TicketsOf(user).FirstOrDefault(t => Int(t["ticket_props"]["id"]) == Int(template["id"]));
        if (ticket == null)
        {
            ticket = new JsonObject
            {
                ["id"] = nextId++,
                ["user_id"] = Int(user["id"]),
                ["ticket_props"] = template.DeepClone(),
                ["completed"] = false,
                ["ticket_expires"] = Iso(DateTime.UtcNow.AddDays(7)),
                ["invites"] = new JsonArray(Enumerable.Range(0, Int(template["invite_slots"])).Select(i => (JsonNode)NewInvite()).ToArray()),
            };
            userTickets.Add(ticket);
        }
        return Ok(ticket);
    }

    /// <summary>Once every invite is fulfilled: awards the ticket's XP and removes the ticket.</summary>
    internal Reply RedeemTicket(JsonObject user, int ticketId)
    {
        var ticket = TicketsOf(user).FirstOrDefault(t => Int(t["id"]) == ticketId);
        if (ticket == null) return Missing("ticket");
        var props = ticket["ticket_props"];
        if (ticket["invites"].AsArray().Count(i => Str(i["status"]) == "fulfilled") != Int(props["invite_slots"])) return Reply.Error(422, "invites", "not every invite is fulfilled");
        if (Str(props["reward_type"]) == "xp")
        {
            int xp = Int(user["xp"]) + Int(props["reward_quantity"]);
            user["xp"] = xp;
            user["level"] = Math.Max(Int(user["level"]), seed["level_xp"].AsArray().Count(t => Int(t) <= xp) - 1);
        }
        ticket["completed"] = true;
        userTickets.Remove(ticket);
        return Ok(ticket);
    }

    /// <summary>The owner marks an invite "created" or "sent".</summary>
    internal Reply UpdateInvite(JsonObject user, int inviteId, JsonObject body)
    {
        var invite = TicketsOf(user).SelectMany(t => t["invites"].AsArray()).FirstOrDefault(i => Int(i["id"]) == inviteId);
        string status = Str(body["status"]);
        if (invite == null) return Missing("invite");
        if ((status != "created" && status != "sent") || Str(invite["status"]) == "fulfilled") return Reply.Error(422, "status", Str(invite["status"]) == "fulfilled" ? "invite already fulfilled" : "must be created or sent");
        invite["status"] = status;
        return Ok(invite);
    }

    /// <summary>The bearer (the invited friend) fulfils the invite that carries invite_code.</summary>
    internal Reply FulfillInvite(JsonObject user, JsonObject body)
    {
        string code = Str(body["invite_code"]);
        var ticket = userTickets.FirstOrDefault(t => t["invites"].AsArray().Any(i => Str(i["code"]) == code));
        var invite = ticket?["invites"].AsArray().First(i => Str(i["code"]) == code);
        string problem = ticket == null ? null : Int(ticket["user_id"]) == Int(user["id"]) ? "can't fulfil your own invite"
            : Str(invite["status"]) == "fulfilled" ? "invite already fulfilled" : null;
        if (ticket == null || problem != null) return Reply.Error(ticket == null ? 404 : 422, "invite_code", problem ?? "no such invite");
        invite["status"] = "fulfilled";
        invite["fulfilled_by_id"] = Int(user["id"]);
        return Ok(invite);
    }

    /// <summary>Replaces an unfulfilled invite of the user's ticket with a fresh one in the same slot.</summary>
    internal Reply ReplaceInvite(JsonObject user, JsonObject body)
    {
        var invites = TicketsOf(user).FirstOrDefault(t => Int(t["id"]) == Int(body["user_ticket_id"]))?["invites"].AsArray();
        var old = invites?.FirstOrDefault(i => Int(i["id"]) == Int(body["invite_id_to_replace"]));
        if (old == null) return Missing("invite");
        if (Str(old["status"]) == "fulfilled") return Reply.Error(422, "invite_id_to_replace", "invite already fulfilled");
        var fresh = NewInvite();
        invites[invites.IndexOf(old)] = fresh;
        return Ok(fresh);
    }

    // ---------------------------------------------------------------- payments

    /// <summary>
    /// The store's receipt check, body {"receipt":{orderId, productId, purchaseToken, ...}}: only a
    /// purchase token marked paid (MarkPaid) passes, crediting the gem pack once; 422 otherwise.
    /// </summary>
    internal Reply VerifyPayment(JsonObject user, JsonObject body)
    {
        var receipt = body["receipt"] as JsonObject;
        string token = Str(receipt?["purchaseToken"]);
        if (token == null || !paidTokens.Contains(token)) return Reply.Error(422, "receipt", "rejected by store");
        if (!verifiedReceipts.TryGetValue(token, out var answer))
        {
            string product = Str(receipt["productId"]) ?? "";
            int gems = Int(seed["gem_packs"][product]);
            user["hard_currency"] = Int(user["hard_currency"]) + gems;
            answer = new JsonObject
            {
                ["transaction_id"] = Str(receipt["orderId"]) ?? "T" + nextId++,
                ["product_id"] = product,
                ["hard_currency_added"] = gems,
                ["user_id"] = Int(user["id"]),
            };
            verifiedReceipts[token] = answer;
        }
        return Ok(answer);
    }

    // ---------------------------------------------------------------- websocket side (locked)

    /// <summary>Whether a phx_join may join: entries:N and game_tables:N need an access_token of such an entry, users:N the user's vendor_id.</summary>
    public bool CanJoin(string topic, JsonNode payload)
    {
        lock (Gate)
        {
            string[] parts = (topic ?? "").Split(':', 2);
            int id = parts.Length == 2 && int.TryParse(parts[1], out int n) ? n : -1;
            var entry = EntryByToken(Str(payload?["access_token"]));
            switch (parts[0])
            {
                case "entries":
                    return entry != null && Int(entry["id"]) == id;
                case "game_tables":
                    return entry != null && Int(entry["game_table_id"]) == id;
                case "users":
                    return UserByVendor(Str(payload?["vendor_id"])) is JsonObject user && Int(user["id"]) == id;
                default:
                    return parts[0] == "phoenix";
            }
        }
    }

    /// <summary>Records that a user came online or went offline now (last_online).</summary>
    public void Touch(int userId)
    {
        lock (Gate)
        {
            if (UserById(userId) is JsonObject user)
            {
                user["last_online"] = Iso(DateTime.UtcNow);
            }
        }
    }

    /// <summary>
    /// Readies a pushed "update" payload: stamps timestamp (µs) and rewrite=false where missing.
    /// A body whose path names a stored game table, entry or athlete (/game_tables/1,
    /// /entries/5, /athletes/101) is merged into the store and goes out as the whole merged
    /// record; a new current_period refills the table's entries' turbos when the game type says "reset".
    /// </summary>
    public void ApplyPushedUpdate(string topic, JsonObject payload)
    {
        lock (Gate)
        {
            payload["rewrite"] ??= false;
            foreach (var update in payload["updates"].AsArray().OfType<JsonObject>())
            {
                long at = NowMicros();
                update["timestamp"] ??= at;
                string[] path = (Str(update["path"]) ?? "").Trim('/').Split('/');
                if (path.Length < 2 || !int.TryParse(path[1], out int id) || !(update["body"] is JsonObject body)) continue;
                if (path[0] == "game_tables" && tables.TryGetValue(id, out var table))
                {
                    int oldPeriod = Int(table["current_period"]);
                    Merge(table, body);
                    if (Int(table["current_period"]) != oldPeriod && Str(table["game_type"]["period_change_turbo_behavior"]) == "reset")
                    {
                        entries.Where(e => Int(e["game_table_id"]) == id).ToList().ForEach(e => e["remaining_turbos"]["team"] = Int(table["game_type"]["starting_team_turbos"]));
                    }
                    update["body"] = TableView(table);
                    tableHistory[id].Add((at, TableView(table)));
                }
                else if (path[0] == "entries" && entries.FirstOrDefault(e => Int(e["id"]) == id) is JsonObject entry)
                {
                    Merge(entry, body);
                    update["body"] = entry.DeepClone();
                }
                else if (path[0] == "athletes")
                {
                    int onlyTable = topic != null && topic.StartsWith("game_tables:") && int.TryParse(topic.Substring(12), out int t) ? t : -1;
                    foreach (var roster in rosters.Where(r => onlyTable < 0 || r.Key == onlyTable))
                    {
                        if (roster.Value.FirstOrDefault(a => Int(a["id"]) == id) is JsonObject athlete)
                        {
                            Merge(athlete, body);
                            update["body"] = athlete.DeepClone();
                            athleteHistory[roster.Key].Add((at, athlete.DeepClone().AsObject()));
                        }
                    }
                }
            }
        }
    }

    // ---------------------------------------------------------------- helpers

    internal JsonObject UserByVendor(string vendorId) => vendorId == null ? null : users.FirstOrDefault(u => Str(u["vendor_id"]) == vendorId);
    internal JsonObject UserById(int id) => users.FirstOrDefault(u => Int(u["id"]) == id);
    internal JsonObject EntryByToken(string token) => token == null ? null : entries.FirstOrDefault(e => Str(e["access_token"]) == token);
    IEnumerable<JsonObject> EntriesOf(int userId) => entries.Where(e => Int(e["user_id"]) == userId);
    IEnumerable<JsonObject> TicketsOf(JsonObject user) => userTickets.Where(t => Int(t["user_id"]) == Int(user["id"]));

    JsonObject NewUser(string vendorId, string deviceOs, int id, string sport = "basketball")
    {
        var start = seed["new_user"];
        var user = new JsonObject
        {
            ["id"] = id,
            ["vendor_id"] = vendorId,
            ["device_os"] = deviceOs,
            ["sport"] = sport,
            ["push_token"] = null,
            ["level"] = Int(start["level"]),
            ["xp"] = Int(start["xp"]),
            ["soft_currency"] = Int(start["soft_currency"]),
            ["hard_currency"] = Int(start["hard_currency"]),
            ["selected_frame_props"] = Clone(CatalogItem("frame", Int(start["selected_frame_id"]))),
            ["created_at"] = Iso(DateTime.UtcNow),
            ["last_online"] = Iso(DateTime.UtcNow),
        };
        users.Add(user);
        foreach (var item in start["items"].AsArray())
        {
            GiveItem(user, Str(item["type"]), CatalogItem(Str(item["type"]), Int(item["id"])));
        }
        return user;
    }

    /// <summary>A new entry from the fields of a POST /entries body; name.display is built from name_indexes.</summary>
    JsonObject NewEntry(JsonObject user, JsonObject table, JsonObject body, int id)
    {
        var parts = seed["name_parts"].AsArray();
        var indexes = body["name_indexes"] as JsonArray ?? new JsonArray();
        string display = string.Concat(indexes.Take(parts.Count).Select((n, i) => Str(parts[i][Math.Abs(Int(n)) % parts[i].AsArray().Count])));
        var entry = new JsonObject
        {
            ["id"] = id,
            ["access_token"] = Guid.NewGuid().ToString("N"),
            ["user_id"] = Int(user["id"]),
            ["game_table_id"] = Int(table["id"]),
            ["external_game_id"] = Str(table["external_game_id"]),
            ["name"] = new JsonObject { ["display"] = display, ["indexes"] = indexes.DeepClone() },
            ["athlete_ids"] = Clone(body["athlete_ids"]) ?? new JsonArray(),
            ["autodraft"] = Bool(body["autodraft"]),
            ["sport"] = Str(body["sport"]) ?? "basketball",
            ["is_quickplay"] = Bool(body["is_quickplay"]),
            ["private_leaderboard_code"] = EmptyToNull(Str(body["private_leaderboard_code"])),
            ["remaining_turbos"] = new JsonObject { ["team"] = Int(table["game_type"]["starting_team_turbos"]) },
            ["used_turbos"] = new JsonArray(),
            ["score"] = new JsonObject { ["total_score"] = 0.0, ["period_scores"] = new JsonArray(0.0, 0.0, 0.0, 0.0) },
            ["tweak_tool_enabled"] = false,
            ["created_at"] = Iso(DateTime.UtcNow),
        };
        entries.Add(entry);
        return entry;
    }

    JsonObject NewInvite() => new JsonObject { ["id"] = nextId++, ["code"] = Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant(), ["status"] = "created" };

    JsonObject GiveItem(JsonObject user, string type, JsonObject item)
    {
        var owned = new JsonObject { ["id"] = nextId++, ["user_id"] = Int(user["id"]), ["type"] = type, ["params"] = item.DeepClone() };
        userItems.Add(owned);
        return owned;
    }

    JsonObject CatalogItem(string type, int id) => Group(type) is string group ? seed["items"][group].AsArray().FirstOrDefault(i => Int(i["id"]) == id) as JsonObject : null;

    static string Group(string type) => type switch { "frame" => "frames", "frame_variant" => "frame_variants", "boost" => "boosts", _ => null };

    void MoveDevice(string vendorId, JsonObject toUser)
    {
        users.Where(u => u != toUser && Str(u["vendor_id"]) == vendorId).ToList().ForEach(u => u["vendor_id"] = null);
        toUser["vendor_id"] = vendorId;
    }

    string CheckAthletes(int tableId, JsonArray ids)
    {
        var bad = ids.FirstOrDefault(id => id != null && !rosters[tableId].Any(a => Int(a["id"]) == Int(id)));
        return bad == null ? null : $"athlete {Str(bad)} is not in this game";
    }

    JsonObject TableView(JsonObject table)
    {
        var view = table.DeepClone().AsObject();
        view["home_team"]["score"] = Int(table["extra"]?["home_points"]);
        view["away_team"]["score"] = Int(table["extra"]?["visitor_points"]);
        view["entry_count"] = entries.Count(e => Int(e["game_table_id"]) == Int(table["id"]));
        return view;
    }

    static JsonObject GameHeader(JsonObject table) => new JsonObject
    {
        ["game_table_id"] = Int(table["id"]),
        ["home_team"] = Clone(table["home_team"]),
        ["away_team"] = Clone(table["away_team"]),
        ["scheduled_start_time"] = Str(table["scheduled_start_time"]),
        ["done"] = Bool(table["done"]),
    };

    /// <summary>{contest, prizes, user_status:{score, rank (null before the user plays), total_ranks, score_breakdown}}; a user's score is the sum over the contest's tables.</summary>
    JsonObject ContestView(JsonObject contest, JsonObject user)
    {
        var tableIds = contest["game_table_ids"].AsArray().Select(Int).ToHashSet();
        var inContest = entries.Where(e => tableIds.Contains(Int(e["game_table_id"]))).ToList();
        var scores = inContest.GroupBy(e => Int(e["user_id"])).ToDictionary(g => g.Key, g => g.Sum(Total));
        int userId = Int(user["id"]);
        bool played = scores.TryGetValue(userId, out double mine);
        var breakdown = new JsonArray();
        foreach (var e in inContest.Where(e => Int(e["user_id"]) == userId))
        {
            var row = GameHeader(tables[Int(e["game_table_id"])]);
            row["score"] = Total(e);
            breakdown.Add(row);
        }
        var header = new JsonObject();
        foreach (var key in new[] { "id", "name", "short_name", "sponsor_image_url", "start_time", "end_time", "game_type" })
        {
            header[key] = Clone(contest[key]);
        }
        return new JsonObject
        {
            ["contest"] = header,
            ["prizes"] = Clone(contest["prizes"]),
            ["user_status"] = new JsonObject
            {
                ["score"] = played ? mine : 0.0,
                ["rank"] = played ? 1 + scores.Values.Count(s => s > mine) : (int?)null,
                ["total_ranks"] = scores.Count,
                ["score_breakdown"] = breakdown,
            },
        };
    }

    /// <summary>What an entry won once its game is done: {type total|period, period, index, description, redemption_url}.</summary>
    JsonArray EntryPrizes(JsonObject entry)
    {
        var won = new JsonArray();
        var table = tables[Int(entry["game_table_id"])];
        if (!Bool(table["done"])) return won;
        var group = entries.Where(e => Int(e["game_table_id"]) == Int(table["id"])).ToList();
        var periods = table["prizes"]?["period"] as JsonArray;
        for (int p = 0; p <= 4; p++)
        {
            int period = p;
            Func<JsonObject, double> score = p == 0 ? Total : (e => PeriodScore(e, period));
            var list = (p == 0 ? table["prizes"]?["game"] : periods == null || periods.Count == 0 ? null : periods[Math.Min(p, periods.Count) - 1]) as JsonArray;
            int index = group.Count(o => score(o) > score(entry));
            if (list != null && index < list.Count)
            {
                won.Add(new JsonObject
                {
                    ["type"] = p == 0 ? "total" : "period",
                    ["period"] = p,
                    ["index"] = index,
                    ["description"] = Str(list[index]["description"]),
                    ["redemption_url"] = "https://prizes.example/redeem",
                });
            }
        }
        return won;
    }

    JsonObject PublicUser(JsonObject user, JsonObject viewer)
    {
        var view = FollowRow(user, viewer);
        view.Remove("user_id");
        view.Remove("name");
        view.Insert(0, "id", Int(user["id"]));
        view["facebook_info"] = Clone(user["facebook_info"]);
        return view;
    }

    JsonObject FollowRow(JsonObject user, JsonObject viewer)
    {
        var fb = user["facebook_info"];
        string name = Str(fb?["first_name"]) != null && Str(fb?["last_name"]) != null ? Str(fb["first_name"]) + " " + Str(fb["last_name"])
            : Str(user["meltania_info"]?["display_name"]) ?? Str(EntriesOf(Int(user["id"])).LastOrDefault()?["name"]?["display"]) ?? "";
        return new JsonObject
        {
            ["user_id"] = Int(user["id"]),
            ["name"] = name,
            ["level"] = Int(user["level"]),
            ["xp"] = Int(user["xp"]),
            ["picture_url"] = Str(fb?["picture_url"]) ?? "",
            ["selected_frame_url"] = Str(user["selected_frame_props"]?["image_url"]) ?? "",
            ["selected_frame_props"] = Clone(user["selected_frame_props"]),
            ["last_online"] = Clone(user["last_online"]),
            ["nudgeable"] = Nudgeable(user, viewer),
        };
    }

    /// <summary>A viewer may nudge another user once an hour.</summary>
    bool Nudgeable(JsonObject user, JsonObject viewer) =>
        viewer != null && viewer != user && (!nudges.TryGetValue((Int(viewer["id"]), Int(user["id"])), out var at) || at < DateTime.UtcNow.AddHours(-1));

    static double Total(JsonObject e) => Num(e["score"]?["total_score"]);

    static double PeriodScore(JsonObject e, int period) =>
        e["score"]?["period_scores"] is JsonArray a && period >= 1 && period <= a.Count ? Num(a[period - 1]) : 0;

    static void Merge(JsonObject target, JsonObject source)
    {
        foreach (var field in source.Where(f => f.Key != "id").ToList())
        {
            if (field.Value is JsonObject inner && target[field.Key] is JsonObject existing)
            {
                Merge(existing, inner);
            }
            else
            {
                target[field.Key] = Clone(field.Value);
            }
        }
    }

    static Reply Ok(JsonNode body) => Reply.Ok(body.DeepClone());
    internal static Reply NoUser() => Reply.Error(401, "vendor_id", "no user for this device");
    internal static Reply NoEntry() => Reply.Error(401, "access_token", "no entry for this token");
    static Reply Missing(string what) => Reply.Error(404, what, "not found");
    static string EmptyToNull(string s) => string.IsNullOrEmpty(s) ? null : s;
    static string Iso(DateTime t) => t.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);
    public static long NowMicros() => (DateTime.UtcNow.Ticks - DateTime.UnixEpoch.Ticks) / 10;
    static JsonNode Clone(JsonNode n) => n?.DeepClone();

    internal static double Num(JsonNode n)
    {
        if (!(n is JsonValue v)) return 0;
        if (v.TryGetValue(out double d)) return d;
        if (v.TryGetValue(out long l)) return l;
        if (v.TryGetValue(out int i)) return i;
        return v.TryGetValue(out string s) && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
    }

    internal static int Int(JsonNode n) => (int)Num(n);
    internal static string Str(JsonNode n) => n is JsonValue v ? (v.TryGetValue(out string s) ? s : v.ToJsonString()) : null;
    internal static bool Bool(JsonNode n) => n is JsonValue v && v.TryGetValue(out bool b) && b;

    static JsonObject ReadSeed()
    {
        string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json"));
        var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
        return JsonNode.Parse(text, null, options).AsObject();
    }
}
