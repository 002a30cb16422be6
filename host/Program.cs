// The console host that does the engine's part; scene builders and commands come with issue B.
System.Console.WriteLine("host: not yet able to run the game");
