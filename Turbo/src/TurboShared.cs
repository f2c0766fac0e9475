/*
 * Declares shared enums for presence, game type and leaderboard group, plus small interfaces for
 * logging, delayed scheduling with cancellation, and sending string messages.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;

using Newtonsoft.Json.Linq;
using NodaTime;
using System.Dynamic;
using System.Threading;

namespace Turbo
{
	public enum Presence
	{
		OnlineNow,
		OnlineRecently,
		Offline,
	}

	public enum MELTANIAGameType
	{
		MELTANIA = 1,
		WNBA = 2,
		TEST = 3,
		ADMIN = 4,
		FALL_LEAGUE = 5,
	}

	public enum LeaderboardGroup
	{
		/// <summary>
		/// PRIVATE is 0, so an unset LeaderboardGroup value means private.
		/// </summary>
		PRIVATE = 0,
		GLOBAL = 1,
		FRIENDS = 2
	}
}

namespace Turbo {
	public interface ILog
	{
		void Debug (string msg);

		void Info (string msg);

		void Error (string msg, Exception e);
	}

	public interface Scheduling
	{
		void Schedule (int millisecondsDelay, CancellationToken cancellationToken, Action<Task>  action);

		void Cancel (CancellationTokenSource cancelTokenSource);
	}

	public interface Sending
	{
		void Send (string message);
	}
}
