// Stand-in for the game's server (the real one can't be had here). Run it with
//   dotnet run --project stubs/GameServer --urls http://127.0.0.1:5080
// Tests start the same app in-process through GameServer.GameServerHost.Start().
GameServer.GameServerHost.Build(args).Run();
