/*
 * Keeps the app's local data in one SQLite file under the Personal folder, through static methods
 * that each open and close their own connection. Four tables hold one row addressed as _ID 1: auth
 * token, rejoin game, first-launch marker and debug options. Each is inserted when the table is
 * empty and updated otherwise. Prizes and failed purchase receipts hold many rows, with duplicate
 * checks on insert. createDatabase must have run first so the tables exist. SQLiteException is
 * caught everywhere and turned into a message string, null, false or 0, or dropped.
 */
using System;
using SQLite;
using System.Collections.Generic;

namespace Turbo.Database
{
	public class DatabaseInterface
	{
        /// <summary>
        /// Appended straight to the Personal folder path, so it carries its own leading slash.
        /// </summary>
        private const string DB_Path = "/inplayDB.db";

		public DatabaseInterface()
		{
		}

		/// <summary>
		/// Creates each of the six tables if it is missing. Returns a fixed success text, or the
		/// SQLite error message instead of throwing for SQLiteException.
		/// </summary>
		public static string createDatabase() 
		{
			try 
			{
				var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

				using (var connection = new SQLiteConnection(path))
				{
					connection.CreateTable<AuthToken>();
                    connection.CreateTable<RejoinGame>();
                    connection.CreateTable<FirstLaunch>();
                    connection.CreateTable<DebugOptionsTable>();
                    connection.CreateTable<PrizesTable>();
                    connection.CreateTable<VerifyFailedPurchasesTable>();
                }

				return "Database Created";
			}
			catch (SQLiteException ex) 
			{
				Console.WriteLine(ex.Message);
				return ex.Message;
			}
		}

		/// <summary>
		/// Stores the token as the single AuthToken row. Unless isRejoin is set or the token is
		/// null, it then snapshots the current game into RejoinGame, and last it mirrors the token
		/// into ApplicationState.TurboState.access_token. A SQLiteException skips the mirroring and
		/// returns the error message.
		/// </summary>
		public static string UpdateAuthToken(string token, bool isRejoin = false) 
		{
			try 
			{
				var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

				using (var connection = new SQLiteConnection(path)) 
				{
					AuthToken t = new AuthToken();
					t._ID = 1;
					t.Token = token;
					// An empty table gets an insert; otherwise the row whose _ID is 1 is
					// overwritten, keeping the token as a single row.
					if (connection.Table<AuthToken>().Count() == 0) {
						connection.Insert(t);
					} else {
						connection.Update(t);
					}
				}

                // UpdateRejoinGame catches its own SQLite errors, so a failed rejoin write does
                // not stop the access_token update below.
                if (token != null && !isRejoin)
                {
                    UpdateRejoinGame(token);
                }

                ApplicationState.TurboState.access_token = token;
				return "DB updated with " + token;
			}
			catch (SQLiteException ex) 
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Returns the Token of the first row read, or null when the table is empty or SQLite
		/// fails.
		/// </summary>
		public static string GetAuthToken() 
		{
			try 
			{
				var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

				using (var connection = new SQLiteConnection(path)) 
				{
					var table = connection.Table<AuthToken>();
					foreach (var i in table) 
					{
						return i.Token;
					}
					return null;
				}
			}
			catch (SQLiteException ex) 
			{
				Console.WriteLine(ex.Message);
				return null;
			}
		}

        /// <summary>
        /// Saves the game now in ApplicationState.TurboState, with the given token, as the single
        /// RejoinGame row. Returns false without writing when the game's start time is null or
        /// empty, or when SQLite fails.
        /// </summary>
        public static bool UpdateRejoinGame(string token)
        {
            try
            {
                TurboState turboState = ApplicationState.TurboState;
                if (turboState.gametableGameData.GetStartTime() == null || turboState.gametableGameData.GetStartTime().ToString().Length <= 0)
                {
                    return false;
                }
                RejoinGame newGame = new RejoinGame();
                newGame.Token = token;
                newGame._ID = 1;
                newGame.GameId = turboState.gametableGameData.GetGameId();
                newGame.HomeTeam = turboState.gametableGameData.GetHomeTeam();
                newGame.AwayTeam = turboState.gametableGameData.GetAwayTeam();
                newGame.StartTime = turboState.gametableGameData.GetStartTime();

                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;
                using (var connection = new SQLiteConnection(path))
                {
                    if (connection.Table<RejoinGame>().Count() == 0)
                    {
                        connection.Insert(newGame);
                    }
                    else
                    {
                        connection.Update(newGame);
                    }

                    return true;
                }
            }
            catch (SQLiteException ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the first RejoinGame row, or null when none exists or SQLite fails.
        /// </summary>
        public static RejoinGame GetRejoinGame()
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    var table = connection.Table<RejoinGame>();
                    foreach (var i in table)
                    {
                        return i;
                    }
                    return null;
                }
            }
            catch (SQLiteException ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Deletes by the primary key of the given object, so rejoinGame must carry the _ID of a
        /// stored row, as one from GetRejoinGame does.
        /// </summary>
        public static void DeleteRejoinGame(RejoinGame rejoinGame)
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    var table = connection.Table<RejoinGame>();
                    connection.Delete(rejoinGame);
                }
            }
            catch (SQLiteException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Writes the marker row once. It returns early when IsFirstLaunch finds a row already
        /// there, and checks the count again before inserting. Errors are ignored.
        /// </summary>
        public static void SetFirstLaunch()
        {
            if (!IsFirstLaunch())
            {
                return;
            }

            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    if (connection.Table<FirstLaunch>().Count() == 0)
                    {
                        FirstLaunch firstLaunch = new FirstLaunch();
                        firstLaunch._ID = 1;
                        firstLaunch.FirstLaunced = 1;
                        connection.Insert(firstLaunch);
                    }
                }
            }
            catch (SQLiteException ex) { }
        }

        /// <summary>
        /// True only while the FirstLaunch table is empty. A SQLiteException reads as false, that
        /// is, as not the first launch.
        /// </summary>
        public static bool IsFirstLaunch()
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    if (connection.Table<FirstLaunch>().Count() == 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (SQLiteException ex) 
            {
                return false;
            }
        }

        /// <summary>
        /// Saves every debug option into the single DebugOptionsTable row, inserting when the table
        /// is empty and otherwise updating the row with _ID 1; both branches fill the same fields.
        /// Omitted flags fall back to false. Returns false only on SQLiteException.
        /// </summary>
        public static bool SetDebug(string endPoint, string port, int timeDelay, bool byPassAudioSync=false, bool wnba=false, bool testAudioSync=false, bool alwaysAllowDraft=false, bool showUserId = false)
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    if (connection.Table<DebugOptionsTable>().Count() == 0)
                    {
                        DebugOptionsTable debugTable = new DebugOptionsTable();
                        debugTable._ID = 1;
                        debugTable.EndPoint = endPoint;
                        debugTable.Port = port;
                        debugTable.TimeDelay = timeDelay;
                        debugTable.ByPassAudioSync = byPassAudioSync;
                        debugTable.TestAudioSync = testAudioSync;
                        debugTable.Wnba = wnba;
                        debugTable.AlwaysAllowDraft = alwaysAllowDraft;
                        debugTable.ShowUserId = showUserId;
                        connection.Insert(debugTable);
                    } else
                    {
                        DebugOptionsTable debugTable = new DebugOptionsTable();
                        debugTable._ID = 1;
                        debugTable.EndPoint = endPoint;
                        debugTable.Port = port;
                        debugTable.TimeDelay = timeDelay;
                        debugTable.ByPassAudioSync = byPassAudioSync;
                        debugTable.TestAudioSync = testAudioSync;
                        debugTable.Wnba = wnba;
                        debugTable.AlwaysAllowDraft = alwaysAllowDraft;
                        debugTable.ShowUserId = showUserId;
                        connection.Update(debugTable);
                    }
                }
                return true;
            }
            catch (SQLiteException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the stored options row, or null when none has been saved or SQLite fails, so
        /// callers must handle null.
        /// </summary>
        public static DebugOptionsTable GetDebug()
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    var table = connection.Table<DebugOptionsTable>();
                    foreach (var i in table)
                    {
                        return i;
                    }
                    return null;
                }
            }
            catch (SQLiteException ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        // Prizes ///////////
        public static void AddNewPrize(int prizeID, string redemptionUrl, string description)
        {
            // Inserts a prize only when no row has this PrizeID, so repeated calls for one prize
            // add nothing. New rows start unviewed, and errors are dropped.
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    List<PrizesTable> prize = connection.Query<PrizesTable>("SELECT * FROM PrizesTable WHERE PrizeID = ? ", prizeID);
                    if (prize.Count == 0)
                    {
                        PrizesTable prizeTable = new PrizesTable();
                        prizeTable.PrizeID = prizeID;
                        prizeTable.RedemptionUrl = redemptionUrl;
                        prizeTable.Description = description;
                        prizeTable.PrizeHasBeenViewed = false;
                        connection.Insert(prizeTable);
                    }
                }
            }
            catch (SQLiteException ex) { }
        }

        /// <summary>
        /// Marks every prize row viewed with a single UPDATE run through Query, whose returned list
        /// is not used. Returns true unless SQLite throws.
        /// </summary>
        public static bool SetPrizesViewed()
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    List<PrizesTable> prize = connection.Query<PrizesTable>("UPDATE PrizesTable SET PrizeHasBeenViewed = ? ", true);
                }
                return true;
            }
            catch (SQLiteException ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Counts rows whose PrizeHasBeenViewed is still false, and returns 0 on error. Example:
        /// three prizes added by AddNewPrize give 3, and after SetPrizesViewed the count is 0.
        /// </summary>
        public static int GetNumberOfPrizesViewed()
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    List<PrizesTable> prize = connection.Query<PrizesTable>("SELECT * FROM PrizesTable WHERE PrizeHasBeenViewed = ? ", false);
                    return prize.Count;
                }
            }
            catch (SQLiteException ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Queues a receipt, skipping it when the same receipt text is already stored; errors are
        /// dropped.
        /// </summary>
        public static void AddVerifyFailedPurchase(string receipt)
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    List<VerifyFailedPurchasesTable> purchase = connection.Query<VerifyFailedPurchasesTable>("SELECT * FROM VerifyFailedPurchasesTable WHERE Receipt = ? ", receipt);
                    if (purchase.Count == 0)
                    {
                        VerifyFailedPurchasesTable failedPurchaseTable = new VerifyFailedPurchasesTable();
                        failedPurchaseTable.Receipt = receipt;
                        connection.Insert(failedPurchaseTable);
                    }
                }
            }
            catch (SQLiteException ex) { }
        }

        /// <summary>
        /// Returns the receipt of the first row in table order, or null when the table is empty or
        /// SQLite fails. Rows stay until RemoveVerifyFailedPurchase deletes them.
        /// </summary>
        public static string GetFirstVerifyFailedPurchase()
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    var table = connection.Table<VerifyFailedPurchasesTable>();
                    return table.FirstOrDefault()?.Receipt;
                }
            }
            catch (SQLiteException ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes every row with this exact receipt text through a DELETE run via Query; errors
        /// are dropped.
        /// </summary>
        public static void RemoveVerifyFailedPurchase(string receipt)
        {
            try
            {
                var docFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var path = docFolderPath + DB_Path;

                using (var connection = new SQLiteConnection(path))
                {
                    List<VerifyFailedPurchasesTable> purchase = connection.Query<VerifyFailedPurchasesTable>("DELETE FROM VerifyFailedPurchasesTable WHERE Receipt = ? ", receipt);
                }
            }
            catch (SQLiteException ex) { }
        }
	}

	/// <summary>
	/// sqlite-net maps each class below to a table of the same name, with one column per property
	/// and _ID as the auto-increment primary key.
	/// </summary>
	public class AuthToken 
	{
		[PrimaryKey, AutoIncrement]
		public int _ID { get; set; }
		public string Token {get; set;}
	}

    /// <summary>
    /// Snapshot of a game written by UpdateRejoinGame, together with the token current at that
    /// time.
    /// </summary>
    public class RejoinGame
    {
        [PrimaryKey, AutoIncrement]
        public int _ID { get; set; }
        public string Token { get; set; }
        public string GameId { get; set; }
        public string HomeTeam { get; set; }
        public string AwayTeam { get; set; }
        public string StartTime { get; set; }
    }

    public class FirstLaunch
    {
        [PrimaryKey, AutoIncrement]
        public int _ID { get; set; }
        /// <summary>
        /// IsFirstLaunch checks only whether the row exists; the stored 1 is not read in this code.
        /// </summary>
        public int FirstLaunced { get; set; }
    }

    /// <summary>
    /// The single row of debug options written by SetDebug; Port is kept as a string and TimeDelay
    /// as an int.
    /// </summary>
    public class DebugOptionsTable
    {
        [PrimaryKey, AutoIncrement]
        public int _ID { get; set; }
        public string EndPoint { get; set; }
        public string Port { get; set; }
        public int TimeDelay { get; set; }
        public bool ByPassAudioSync { get; set; }
        public bool Wnba { get; set; }
        public bool TestAudioSync { get; set; }
        public bool AlwaysAllowDraft { get; set; }
        public bool ShowUserId { get; set; }
    }

    /// <summary>
    /// AddNewPrize checks PrizeID, not the local _ID, for duplicates, and GetNumberOfPrizesViewed
    /// filters on PrizeHasBeenViewed.
    /// </summary>
    public class PrizesTable
    {
        [PrimaryKey, AutoIncrement]
        public int _ID { get; set; }
        public int PrizeID { get; set; }
        public bool PrizeHasBeenViewed { get; set; }
        public string RedemptionUrl { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// One row per receipt queued by AddVerifyFailedPurchase and removed by
    /// RemoveVerifyFailedPurchase.
    /// </summary>
    public class VerifyFailedPurchasesTable
    {
        [PrimaryKey, AutoIncrement]
        public int _ID { get; set; }
        public string Receipt { get; set; }
    }
}
