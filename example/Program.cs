// The start: it does Unity's part for GameManager on the stand-ins of stubs/. It builds the level scene
// that GameManager's fields point at, runs it frame by frame (50 a second) and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
	public GameManager manager;
	int loads;

	public Game(int level, int env)
	{
		GuiManager.Level = level;
		GuiManager.env = env;
		// Scene 2 is the level; Frame stops at scene 1, the menu.
		Application.loadedLevel = 2;
		Build();
	}

	// The level scene as Unity holds it, then its Awake and first frame.
	void Build()
	{
		manager = new GameObject("GameManager").AddComponent<GameManager>();
		// These start inactive; every other field's object starts active.
		var hidden = new[] { "levelInfoPanel", "pausepanel", "completepanel", "failpanel", "loadingpanel", "helptext" };
		// Every public field gets a GameObject of its name; only fields of the five types below
		// are set, and the rest keep their values.
		foreach (var field in typeof(GameManager).GetFields())
		{
			var gameObject = new GameObject(field.Name);
			gameObject.SetActive(!hidden.Contains(field.Name));
			if (field.FieldType == typeof(GameObject))
				field.SetValue(manager, gameObject);
			else if (field.FieldType == typeof(Transform))
				field.SetValue(manager, gameObject.transform);
			else if (field.FieldType == typeof(Text))
				field.SetValue(manager, gameObject.AddComponent<Text>());
			else if (field.FieldType == typeof(Material))
				field.SetValue(manager, new Material { name = field.Name });
			else if (field.FieldType == typeof(Texture))
				field.SetValue(manager, new Texture { name = field.Name });
		}
		// The close button stops this Animator.
		manager.nextbtn.AddComponent<Animator>();
		manager.fpsplayer = manager.player.AddComponent<FPSPlayer>();
		// Thirty level objects, all hidden; level 21 should end with levels[20] shown.
		manager.levels = Enumerable.Range(1, 30).Select(i => new GameObject("level" + i)).ToArray();
		foreach (var level in manager.levels)
			level.SetActive(false);
		// Taken before Awake, so a LoadLevel from Awake on ends this scene in Frame.
		loads = Application.loads;
		Engine.Load(manager);
		Frame();
		Console.WriteLine("level " + GuiManager.Level + ", env " + GuiManager.env + ": " + Named(true, manager.levels) + " shown, kills " + manager.Enemy.text);
		Console.WriteLine("player at " + manager.player.transform.position + ", turned " + manager.player.transform.eulerAngles);
		Console.WriteLine("controls hidden: " + Named(false, manager.joystick, manager.runbtn, manager.houses));
		Console.WriteLine("help text: " + (manager.helptext.activeSelf ? "shown" : "hidden"));
		if (manager.levelInfoPanel.activeSelf)
			Console.WriteLine("level info: " + manager.levelInfoTxt.text);
		Console.WriteLine("ground: " + manager.groundMaterial.mainTexture.name + ", tela: " + manager.telaMaterial.mainTexture.name);
	}

	// One frame of 1/50 s, and the scene it loads; false once the menu, scene 1, is loaded.
	public bool Frame()
	{
		Engine.Frame(0.02f);
		if (loads == Application.loads)
			return true;
		Console.WriteLine("scene " + Application.loadedLevel + " loaded");
		if (Application.loadedLevel == 1)
		{
			Console.WriteLine("menu: nextPressed " + GuiManager.nextPressed + ", LevelComplete " + GuiManager.LevelComplete);
			return false;
		}
		// Any other scene, such as a replay, gets a fresh GameManager.
		Build();
		return true;
	}

	// One typed command, then one frame; false once the game has gone to the menu.
	public bool Run(string command)
	{
		// An empty or blank command leaves no words, and words[0] throws; Main skips blank lines.
		var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Invariant culture, so 1.9 parses on any locale; a non-number throws.
		var number = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0f;
		if (words[0] == "kill")
		{
			GameManager.Killed++;
			// The cast truncates: kill 5.9 adds 5.
			GameManager.score += (int)number;
		}
		else if (words[0] == "hit")
			manager.fpsplayer.hitPoints -= number;
		else if (words[0] == "fail")
			GameManager.levelFailed = true;
		else if (words[0] == "wait")
		{
			// With the frame at the end this makes number * 50 frames: wait 2 runs 99 here, plus
			// 1.
			for (int frame = 1; frame < number * 50; frame++)
				if (!Frame())
					return false;
		}
		else
			manager.canvasbtn(words[0]);
		return Frame();
	}

	public string State()
	{
		var keys = new[] { "mode1", "mode2", "mode3", "mode12", "mode22", "mode32" }.Where(key => PlayerPrefs.GetInt(key) > 0);
		return "kills " + manager.Enemy.text + ", score " + manager.scoreTxt.text
			+ ", shown: " + Named(true, manager.hod, manager.minimap, manager.helptext, manager.levelInfoPanel, manager.pausepanel, manager.completepanel, manager.failpanel, manager.loadingpanel)
			+ ", timeScale " + Time.timeScale + ", coins " + PlayerPrefs.GetInt("coins", 1000)
			+ ", progress:" + string.Concat(keys.Select(key => " " + key + " " + PlayerPrefs.GetInt(key)));
	}

	// The names of those shown (active true) or hidden (false).
	static string Named(bool active, params GameObject[] gameObjects) { return string.Join(" ", gameObjects.Where(o => o.activeSelf == active).Select(o => o.name)); }

	public static void Main(string[] args)
	{
		var game = new Game(int.Parse(args[0]), int.Parse(args[1]));
		for (string line; (line = Console.ReadLine()) != null; )
		{
			if (line.Trim() == "")
				continue;
			if (!game.Run(line))
				return;
			Console.WriteLine(game.State());
		}
	}
}
