/*
 * Declares the data types and contracts for live game data. GameDataProviding groups the update
 * receivers for entries, game table, athletes, leaderboard and user with an AudioDelay value.
 * GameTableProviding adds game-table setters to WebsocketUpdateReceiving, and GameHistoryGraph
 * bundles graph points with their axis points.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Turbo {

	public struct GameHistoryGraph
	{
		public List<GameHistoryPoint> GraphPoints;

		public List<GameHistoryPoint> XAxis;

		public List<GameHistoryPoint> YAxis;
	}

	public interface GameDataProviding
	{
		WebsocketMessageUpdateReceiving EntriesGameData { get; }

		GameTableProviding GametableGameData { get; }

		WebsocketUpdateReceiving AthletesGameData { get; }

		WebsocketUpdateReceiving LeaderboardGameData { get; }

		WebsocketMessageUpdateReceiving UserGameData { get; }

		double AudioDelay { get; }
	}

	public interface ClockTicking
	{
		bool GetClockTicking();
	}

	public interface IProvideGameList
	{
		Task<JArray> GetGames();
	}

	public interface GameTableProviding : WebsocketUpdateReceiving
	{
		JObject SetGametableObject(JObject gametableObj, string delay = null);
		void SetGametableObjectNoDelay(JObject gametableObj);
	}
}
