// Does the engine's part for the scripts: builds each scene's objects with the scripts attached (a
// small table that stands in for the scenes), plays frames of 1/30 s, and takes button presses typed
// as commands, one a line. After each command it prints the level, the labels, the tweens, the
// scene's objects, the boss and GameState.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	const float FrameTime = 1f / 30f;

	static Program()
	{
		Engine.buildScene = Build;
	}

	public static void Main()
	{
		Command("load 0");
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	/// <summary>
	/// Carries out one command, then plays its frames: one, or as many as a wait lasts.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		float number = 0;
		bool numbered = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if (!numbered && words[0] is "wait" or "hit" or "load")
		{
			Console.WriteLine(words[0] + " needs a number");
			return;
		}
		int frames = 1;
		switch (words[0])
		{
		case "wait":
			frames = (int)Math.Round(number / FrameTime);
			break;
		case "hit":
			Boss10Contr boss = Find<Boss10Contr>();
			if (boss == null)
			{
				Console.WriteLine("there is no boss here");
				return;
			}
			GameObject bullet = Prefab(words.Length > 2 ? words[2] : "PlayerBullet");
			bullet.tag = bullet.name;
			Collider collider = bullet.AddComponent<Collider>();
			// Nothing touches a collider that is switched off.
			for (int i = 0; i < number && boss.gameObject.collider.enabled; i++)
			{
				boss.gameObject.SendMessage("OnTriggerEnter", collider);
			}
			break;
		case "show":
			GameObject shown = words.Length < 2 ? null : Engine.scene.FirstOrDefault(obj => obj.name == words[1]);
			if (shown == null)
			{
				Console.WriteLine("no object to show: " + line);
				return;
			}
			shown.SetActive(true);
			break;
		case "load":
			Application.LoadLevel((int)number);
			break;
		default:
			bool received = false;
			foreach (GameObject obj in Engine.scene.Where(obj => obj.activeSelf && words.Length == 1).ToList())
			{
				received |= obj.SendMessage(words[0]);
			}
			if (!received)
			{
				Console.WriteLine("unknown command: " + line);
				return;
			}
			break;
		}
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame(FrameTime);
		}
		Print();
	}

	static void Print()
	{
		Console.WriteLine("level " + Application.loadedLevel);
		foreach (GameObject obj in Engine.scene)
		{
			UILabel label = obj.GetComponent<UILabel>();
			if (label != null) Console.WriteLine("  " + obj.name + ": " + label.text);
			TweenAlpha tween = obj.GetComponent<TweenAlpha>();
			if (tween != null) Console.WriteLine("  " + obj.name + " alpha " + tween.value.ToString("F2"));
		}
		Console.WriteLine("  objects: " + string.Join(", ", Engine.scene.Where(obj => obj.activeSelf).GroupBy(obj => obj.name)
			.Select(named => named.Key + (named.Count() > 1 ? " x" + named.Count() : ""))));
		Boss10Contr boss = Find<Boss10Contr>();
		if (boss != null) Console.WriteLine("  boss health " + boss.BossHealth + " at " + boss.transform.position);
		Console.WriteLine("  CurrentScore " + GameState.CurrentScore + ", KillEnemyNumber " + GameState.KillEnemyNumber
			+ ", shuijingNumber " + GameState.shuijingNumber + ", MissionId " + GameState.MissionId
			+ ", PlayerId " + GameState.PlayerId + ", PlayerHealth " + string.Join("/", GameState.PlayerHealth));
	}

	public static T Find<T>() where T : Component
	{
		return Engine.scene.Select(obj => obj.GetComponent<T>()).FirstOrDefault(found => found != null);
	}

	/// <summary>
	/// The scenes: each builds its objects with the scripts attached and their public fields wired.
	/// </summary>
	static void Build(int level)
	{
		switch (level)
		{
		case 0:
			Script<CmBillingManager>("MainMenu").gameObject.AddComponent<MainMenuButton>();
			Script<BackgroundController>("Background").Speed = 1f;
			break;
		case 1:
			MissionButton missions = Script<MissionButton>("MissionSelect");
			missions.btnLock = Enumerable.Range(1, 12).Select(id => new GameObject("Lock" + id)).ToArray();
			missions.tips = new GameObject("Tips");
			TweenAlpha fade = missions.tips.AddComponent<TweenAlpha>();
			fade.to = 0f;
			fade.duration = 2f;
			fade.enabled = false;
			break;
		case 2:
			Script<BackMainMenu>("BossSelect");
			break;
		case 3:
			Script<HelpBgController>("HelpBackground").Speed = 1f;
			Script<BackMainMenu>("Help");
			break;
		case 4:
			Script<AchieveBack>("Achievements");
			break;
		case 5:
			Script<ReadyButton>("Ready").PlayerPrefab = new[] { Prefab("Player1"), Prefab("Player2"), Prefab("Player3") };
			break;
		case 6:
			Script<LoadingController>("Loading");
			break;
		case 7:
			Script<BackgroundController>("Background").Speed = 1f;
			GameObject player = new GameObject("Player") { tag = "RealPlayer1" };
			player.transform.position = new Vector3(0, -3f, 0);
			GameState.IsLive = true;
			Boss10Contr boss = Script<Boss10Contr>("Boss10");
			boss.gameObject.AddComponent<Collider>();
			boss.transform.position = new Vector3(0, 5f, 0);
			boss.BossExplodePrefab = Prefab("BossExplode");
			boss.ShuiJingPrefab = Prefab("ShuiJing");
			boss.BossBullet = new[] { Prefab("BigBullets", "BigBullet", "BigBullet"), Prefab("AimedBullets", "AimedBullet"),
				Prefab("SideBullets", "SideBullet"), Prefab("Burst"), Prefab("SideBurst") };
			boss.TishiPrefab = new[] { Prefab("Warning"), Prefab("SideWarning") };
			Script<FailButton>("FailPanel").gameObject.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// An object with the script, its UILabel fields wired to labels named after them.
	/// </summary>
	static T Script<T>(string name) where T : MonoBehaviour, new()
	{
		T script = new GameObject(name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields().Where(field => field.FieldType == typeof(UILabel)))
		{
			field.SetValue(script, new GameObject(field.Name).AddComponent<UILabel>());
		}
		return script;
	}

	/// <summary>
	/// A blank prefab outside the scene, with blank children side by side.
	/// </summary>
	static GameObject Prefab(string name, params string[] children)
	{
		GameObject prefab = new GameObject(name);
		Engine.scene.Remove(prefab);
		for (int i = 0; i < children.Length; i++)
		{
			GameObject child = Prefab(children[i]);
			child.transform.position = new Vector3(0.3f * i, 0, 0);
			child.transform.parent = prefab.transform;
		}
		return prefab;
	}
}
