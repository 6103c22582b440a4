using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene the game's scripts expect: one object per script, the objects their fields name, the
/// daily item and tile prefabs and the theme items. Also the typed commands that act on it.
/// </summary>
public static class Scene
{
	public static readonly string[] menus = { "MenuHome", "MenuModePlay", "MenuPlay", "MenuSetting", "MenuStore", "MenuEarnCoin", "MenuLanguage", "MenuShowAlert", "MenuShowConfirm", "MenuWin", "LuckyCoins" };
	public static readonly string[] themes = { "Classic", "Ocean", "Forest" };

	static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	static Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
	static Dictionary<string, string> textsShown = new Dictionary<string, string>();

	static GameObject Named(string name)
	{
		if (!named.ContainsKey(name)) named[name] = new GameObject(name);
		return named[name];
	}

	static Sprite NamedSprite(string name)
	{
		if (!sprites.ContainsKey(name)) sprites[name] = new Sprite { name = name };
		return sprites[name];
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	public static void Build(int width = 720, int height = 1280, bool offline = false)
	{
		Engine.Reset();
		named.Clear();
		sprites.Clear();
		textsShown.Clear();
		Screen.width = width;
		Screen.height = height;
		if (offline) Application.internetReachability = NetworkReachability.NotReachable;

		// One object per script, named after its class. The countdown sits on the play menu's time
		// object, which is shown only in FreeStyle, so it ticks in no other mode and before no game.
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		foreach (Type type in typeof(GameController).Assembly.GetTypes())
		{
			if (type.Namespace != null || !type.IsSubclassOf(typeof(MonoBehaviour)) || type == typeof(ItemDailyPuzzle) || type == typeof(ItemComboBoxThemeSetting)) continue;
			scripts.Add((MonoBehaviour)Named(type == typeof(countDownTime) ? "TimeObj" : type.Name).AddComponent(type));
		}
		Named("TimeObj").transform.parent = Named("MenuPlay").transform;

		// What a field can't say: the prefabs, kept under an inactive holder, the store's buy buttons
		// and the theme items.
		GameObject prefabs = Named("Prefabs");
		prefabs.SetActive(false);
		GameObject itemDaily = Named("prefabItemDaily");
		itemDaily.transform.parent = prefabs.transform;
		itemDaily.tag = "DailyItemInList";
		ItemDailyPuzzle item = itemDaily.AddComponent<ItemDailyPuzzle>();
		item.ObjectButtonDailyPuzzle = itemDaily;
		item.buttonDailyPuzzle = itemDaily.AddComponent<Button>();
		item.txtDailyName = Child(itemDaily, "txtDailyName").AddComponent<Text>();
		item.txtDailyDate = Child(itemDaily, "txtDailyDate").AddComponent<Text>();
		item.iconStatusDaily = Child(itemDaily, "iconStatusDaily").AddComponent<Image>();
		Named("prefabTile").transform.parent = prefabs.transform;
		Named("prefabTile").AddComponent<Text>();
		for (int pack = 1; pack <= 4; pack++) Child(Named("MenuStore"), "btnBuy" + pack);
		foreach (string theme in themes)
		{
			GameObject itemTheme = Child(Named("ComboBoxThemeSetting"), "Theme" + theme);
			itemTheme.AddComponent<ItemComboBoxThemeSetting>();
			Child(itemTheme, "txtTheme").AddComponent<Text>().text = theme;
		}
		scripts.OfType<GameController>().First().spriteTheme = themes.Select(NamedSprite).ToArray();

		// Every empty public reference field gets the scene object named after the field.
		foreach (MonoBehaviour script in scripts)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (field.GetValue(script) != null) continue;
				if (field.FieldType == typeof(GameObject)) field.SetValue(script, Named(field.Name));
				else if (field.FieldType.IsSubclassOf(typeof(Component))) field.SetValue(script, Named(field.Name).GetComponent(field.FieldType));
				else if (field.FieldType == typeof(Sprite)) field.SetValue(script, NamedSprite(field.Name));
				else if (field.FieldType == typeof(TextAsset)) field.SetValue(script, Resources.Load<TextAsset>("language"));
			}
		}

		// LanguageController wakes first: MenuLanguage reads it in its own Awake.
		scripts = scripts.OrderBy(script => script is LanguageController ? 0 : 1).ToList();
		foreach (MonoBehaviour script in scripts) Engine.Call(script, "Awake");
		foreach (MonoBehaviour script in scripts) Engine.Call(script, "Start");
	}

	// An object's name where it is the only one of that name, else its parent's address and its index.
	public static string Address(GameObject gameObject)
	{
		if (gameObject.transform.parent == null || Engine.objects.Count(o => o.name == gameObject.name) == 1) return gameObject.name;
		Transform parent = gameObject.transform.parent;
		for (int i = 0; i < parent.childCount; i++)
		{
			if (parent.GetChild(i) == gameObject.transform) return Address(parent.gameObject) + "/" + i;
		}
		return gameObject.name;
	}

	// NAME, or PARENT/INDEX for a child.
	public static GameObject Find(string address)
	{
		string[] parts = address.Split('/');
		GameObject gameObject = Engine.objects.Find(o => o.name == parts[0]);
		if (gameObject == null) throw new ArgumentException("no object " + parts[0]);
		foreach (string index in parts.Skip(1)) gameObject = gameObject.transform.GetChild(int.Parse(index)).gameObject;
		return gameObject;
	}

	// Calls a public method of a script on the object, as a button's onClick does.
	public static void Click(string address, string method, string argument = null)
	{
		foreach (MonoBehaviour script in Find(address).GetComponents<MonoBehaviour>())
		{
			MethodInfo info = script.GetType().GetMethod(method);
			if (info == null) continue;
			object[] arguments = info.GetParameters().Select(p => p.ParameterType == typeof(GameObject) ? Find(argument) : Convert.ChangeType(argument, p.ParameterType)).ToArray();
			info.Invoke(script, arguments);
			return;
		}
		throw new ArgumentException("no method " + method + " on " + address);
	}

	public static string Show(string address)
	{
		GameObject gameObject = Find(address);
		string shown = Address(gameObject) + ": " + (gameObject.activeInHierarchy ? "active" : "inactive");
		Vector3 scale = gameObject.transform.localScale;
		if (scale.x != 1 || scale.y != 1) shown += ", scale " + scale;
		foreach (Text text in gameObject.GetComponents<Text>()) shown += ", text \"" + text.text + "\"";
		foreach (Image image in gameObject.GetComponents<Image>()) shown += ", sprite " + (image.sprite == null ? "none" : image.sprite.name);
		foreach (Button button in gameObject.GetComponents<Button>()) shown += button.interactable ? "" : ", not interactable";
		return shown;
	}

	// The menus shown, then each text that changed since the last report.
	public static void Report(TextWriter output)
	{
		output.WriteLine("shown: " + string.Join(", ", menus.Where(menu => named[menu].activeSelf)));
		foreach (GameObject gameObject in Engine.objects.ToArray())
		{
			foreach (Text text in gameObject.GetComponents<Text>())
			{
				string address = Address(gameObject), before;
				if (textsShown.TryGetValue(address, out before) ? before == text.text : string.IsNullOrEmpty(text.text)) continue;
				textsShown[address] = text.text;
				output.WriteLine(address + ": " + text.text);
			}
		}
	}

	// One typed command; false on quit.
	public static bool Command(string line, TextWriter output)
	{
		string[] words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "quit":
				return false;
			case "click":
				Click(words[1], words[2], words.Length > 3 ? words[3] : null);
				break;
			case "wait":
				Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "show":
				output.WriteLine(Show(words[1]));
				return true;
			default:
				output.WriteLine("commands: click OBJECT METHOD [ARG], wait SECONDS, show OBJECT, quit");
				return true;
		}
		Report(output);
		return true;
	}
}
