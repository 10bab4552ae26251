using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The program's start: loads MainMenu, then runs one frame for each line of standard input and
/// prints the screen after it. A line names the keys held in that frame by their KeyCode names
/// and any axis as Horizontal=1; "wait 2.5" runs 2.5 seconds of frames with nothing held.
/// </summary>
public static class Program {

	public static void Main(){
		Scenes.register();
		Engine.loadLevel("MainMenu");
		Engine.runFrame();
		Console.Write(TextRenderer.draw());
		string line;
		while((line = Console.ReadLine()) != null){
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			int frames = 1;
			List<KeyCode> keys = new List<KeyCode>();
			Dictionary<string, float> axes = new Dictionary<string, float>();
			if(words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)){
				frames = Math.Max(1, (int)Math.Round(seconds * 60));
				words = new string[0];
			}
			foreach(string word in words){
				string[] axis = word.Split('=');
				if(axis.Length == 2 && float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value)){
					axes[axis[0]] = value;
				} else if(!char.IsDigit(word[0]) && Enum.TryParse(word, out KeyCode key) && key != KeyCode.None){
					keys.Add(key);
				} else {
					Console.Error.WriteLine("unknown key: " + word);
				}
			}
			int loads = Engine.levelsLoaded;
			for(int i = 0; i < frames; i++){
				Input.setFrame(keys, axes);
				Engine.runFrame();
				keys.Clear();
				axes.Clear();
			}
			// A level loaded at the end of the last frame shows once its first frame has run.
			if(Engine.levelsLoaded != loads){
				Input.setFrame(keys, axes);
				Engine.runFrame();
			}
			Console.Write(TextRenderer.draw());
		}
	}
}
