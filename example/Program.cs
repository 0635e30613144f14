using System;

/// <summary>
/// Plays the game from typed lines; see README.md.
/// </summary>
public static class Program {
	public static void Main(){
		var session = new Session();
		string line;
		while((line = Console.ReadLine()) != null){
			if(Console.IsInputRedirected){ Console.WriteLine("> " + line); }
			if(!session.Do(line)){ break; }
		}
	}
}
