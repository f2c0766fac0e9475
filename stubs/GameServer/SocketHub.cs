// Stand-in for the game's server (the real one can't be had here): the Phoenix v1 websocket at
// /api/v1/socket/websocket. Frames are {topic, event, payload, ref}. It answers phx_join,
// phx_leave, heartbeat and ping with phx_reply, keeps presence on users:<id> topics (every user
// joined on their own users: topic is present, and every users: socket hears of it), and hands
// on whatever a test posts to /control/push to the sockets joined on that topic.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

namespace GameServer;

public sealed class SocketHub
{
    sealed class Connection
    {
        public WebSocket Socket;
        public readonly SemaphoreSlim SendLock = new SemaphoreSlim(1, 1);
        public readonly HashSet<string> Topics = new HashSet<string>();
        public string UserTopic;
        public string PresenceRef;
    }

    readonly GameStore store;
    readonly List<Connection> connections = new List<Connection>();
    readonly object gate = new object();
    int nextRef;

    public SocketHub(GameStore store)
    {
        this.store = store;
    }

    /// <summary>Sends {topic, event, payload, ref:null} to every socket joined on the topic; returns how many.</summary>
    public async Task<int> Push(string topic, string eventName, JsonNode payload)
    {
        List<Connection> targets;
        lock (gate)
        {
            targets = connections.Where(c => c.Topics.Contains(topic)).ToList();
        }
        foreach (var c in targets)
        {
            await Send(c, Frame(topic, eventName, payload?.DeepClone(), null));
        }
        return targets.Count;
    }

    public async Task Handle(HttpContext context)
    {
        if (!context.WebSockets.IsWebSocketRequest)
        {
            context.Response.StatusCode = 400;
            return;
        }
        var connection = new Connection { Socket = await context.WebSockets.AcceptWebSocketAsync() };
        lock (gate)
        {
            connections.Add(connection);
        }
        var buffer = new byte[16 * 1024];
        var message = new MemoryStream();
        try
        {
            while (connection.Socket.State == WebSocketState.Open)
            {
                var result = await connection.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), context.RequestAborted);
                if (result.MessageType == WebSocketMessageType.Close) break;
                message.Write(buffer, 0, result.Count);
                if (result.EndOfMessage)
                {
                    string text = Encoding.UTF8.GetString(message.ToArray());
                    message.SetLength(0);
                    await OnFrame(connection, text);
                }
            }
        }
        catch (Exception)
        {
            // The client went away without a close frame.
        }
        finally
        {
            lock (gate)
            {
                connections.Remove(connection);
            }
            await LeaveUserTopic(connection);
            try
            {
                if (connection.Socket.State == WebSocketState.CloseReceived || connection.Socket.State == WebSocketState.Open)
                {
                    await connection.Socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "bye", CancellationToken.None);
                }
            }
            catch (Exception)
            {
                // Already gone.
            }
        }
    }

    async Task OnFrame(Connection connection, string text)
    {
        JsonObject frame;
        try
        {
            frame = JsonNode.Parse(text) as JsonObject;
        }
        catch (Exception)
        {
            return;
        }
        if (frame == null) return;
        string topic = GameStore.Str(frame["topic"]);
        string eventName = GameStore.Str(frame["event"]);
        JsonNode reference = frame["ref"]?.DeepClone();
        if (eventName == "phx_join")
        {
            // Any other event gets an ok here, on any topic, joined or not. Phoenix instead
            // answers an event on a topic the socket has not joined with status "error" and reason
            // "unmatched topic".
            if (!store.CanJoin(topic, frame["payload"]))
            {
                await Send(connection, Frame(topic, "phx_reply", Status("error", new JsonObject { ["reason"] = "unauthorized" }), reference));
                return;
            }
            lock (gate)
            {
                connection.Topics.Add(topic);
            }
            await Send(connection, Frame(topic, "phx_reply", Status("ok", new JsonObject()), reference));
            if (topic.StartsWith("users:"))
            {
                await JoinUserTopic(connection, topic);
            }
            return;
        }
        if (eventName == "phx_leave")
        {
            lock (gate)
            {
                connection.Topics.Remove(topic);
            }
            await Send(connection, Frame(topic, "phx_reply", Status("ok", new JsonObject()), reference));
            if (topic == connection.UserTopic)
            {
                await LeaveUserTopic(connection);
            }
            return;
        }
        // heartbeat on "phoenix", ping on a channel, anything else: a plain ok.
        await Send(connection, Frame(topic, "phx_reply", Status("ok", new JsonObject()), reference));
    }

    async Task JoinUserTopic(Connection connection, string topic)
    {
        await LeaveUserTopic(connection);
        List<Connection> others;
        JsonObject state;
        lock (gate)
        {
            connection.UserTopic = topic;
            connection.PresenceRef = "presence-" + (++nextRef);
            state = PresenceOf(connections.Where(c => c.UserTopic != null));
            others = connections.Where(c => c != connection && c.UserTopic != null).ToList();
        }
        store.Touch(UserId(topic));
        await Send(connection, Frame(topic, "presence_state", state, null));
        var joins = PresenceOf(new[] { connection });
        foreach (var other in others)
        {
            await Send(other, Frame(other.UserTopic, "presence_diff", new JsonObject { ["joins"] = joins.DeepClone(), ["leaves"] = new JsonObject() }, null));
        }
    }

    async Task LeaveUserTopic(Connection connection)
    {
        List<Connection> others;
        JsonObject leaves;
        string topic;
        lock (gate)
        {
            if (connection.UserTopic == null) return;
            leaves = PresenceOf(new[] { connection });
            topic = connection.UserTopic;
            connection.UserTopic = null;
            others = connections.Where(c => c != connection && c.UserTopic != null).ToList();
        }
        store.Touch(UserId(topic));
        foreach (var other in others)
        {
            await Send(other, Frame(other.UserTopic, "presence_diff", new JsonObject { ["joins"] = new JsonObject(), ["leaves"] = leaves.DeepClone() }, null));
        }
    }

    /// <summary>{"<user id>": {"metas": [{"phx_ref": ...}, ...]}, ...}, one meta per socket.</summary>
    static JsonObject PresenceOf(IEnumerable<Connection> present)
    {
        var state = new JsonObject();
        foreach (var c in present)
        {
            string id = UserId(c.UserTopic).ToString();
            if (!(state[id] is JsonObject user))
            {
                user = new JsonObject { ["metas"] = new JsonArray() };
                state[id] = user;
            }
            user["metas"].AsArray().Add(new JsonObject { ["phx_ref"] = c.PresenceRef, ["online_at"] = GameStore.NowMicros() / 1000000 });
        }
        return state;
    }

    static int UserId(string topic) => int.TryParse(topic.Substring(topic.IndexOf(':') + 1), out int id) ? id : 0;

    static JsonObject Status(string status, JsonObject response) => new JsonObject { ["status"] = status, ["response"] = response };

    static JsonObject Frame(string topic, string eventName, JsonNode payload, JsonNode reference) => new JsonObject
    {
        ["topic"] = topic,
        ["event"] = eventName,
        ["payload"] = payload,
        ["ref"] = reference,
    };

    static async Task Send(Connection connection, JsonObject frame)
    {
        var bytes = Encoding.UTF8.GetBytes(frame.ToJsonString(GameStore.WriteOptions));
        await connection.SendLock.WaitAsync();
        try
        {
            if (connection.Socket.State == WebSocketState.Open)
            {
                await connection.Socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None);
            }
        }
        catch (Exception)
        {
            // A socket that broke mid-send is dropped by its own receive loop.
        }
        finally
        {
            connection.SendLock.Release();
        }
    }
}
