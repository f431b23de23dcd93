// The start: does the Unity player's part for the project's scripts. It creates the first scene
// (Boot, DyUIRoot, Camera), runs frames on the engine stand-in, and takes typed lines as the user's
// input. The tests drive the program through it too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player
{
	// The scenes the code loads by name, each with the root scripts it holds (one line a scene).
	public static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
	{
		{ "7", new[] { typeof(Game7.UIGame7Root) } },
		{ "8", new[] { typeof(UIGame8Root), typeof(BandarGameScene) } },
		{ "9", new[] { typeof(UIGame9Root), typeof(BandarGameScene) } },
		{ "10", new[] { typeof(UIGame10Root), typeof(BandarGameScene) } },
		{ "11", new[] { typeof(UIGame11Root), typeof(BandarGameScene) } },
		{ "12", new[] { typeof(Game12.UIGame12Root) } },
		{ "13", new[] { typeof(Game13.UIGame13Root) } },
		{ "14", new[] { typeof(UIGame14Root) } },
		{ "4", new[] { typeof(UIGame4Root) } },
		{ "25", new[] { typeof(UIGame25Root) } },
		{ "30", new[] { typeof(UIGame30Root) } },
		{ "6", new[] { typeof(UIGame6Root), typeof(Game6.UIGame6PositionChange) } },
		{ "5", new[] { Skin11() ? typeof(RootForPointGame) : typeof(UIGame5Root) } },
		{ "18", new[] { typeof(Game18.UIGame18Root), typeof(CashCoveLayout), typeof(Game18.CashCoveGameScene) } },
		{ "17", new[] { System.Type.GetType(NewVersionFourDragon() ? "Game17New.UIGame17NewRoot, Game" : "Evrolia.UIGame17Root, Game") } },
		{ "19", new[] { System.Type.GetType("Solrilor.UIGame19Root, Game") } },
		{ "20", new[] { System.Type.GetType("Game20.UIGame20Root, Game") } },
		{ "21", new[] { System.Type.GetType("Game21.UIGame21Root, Game") } },
		{ "40", new[] { System.Type.GetType("UIGame40Root, Game"), typeof(LotteryLayout) } },
	};

	// The elements of the prefabs' arrays the code counts on ("Type.field", or "object/field" for one object), and how many of a script a prefab holds
	// ("Type", as GetComponentsInChildren finds them), where not Engine.PlaceholderCount.
	public static readonly Dictionary<string, int> PrefabArrays = new Dictionary<string, int>
	{
		{ "UIGame5PlayerChip.mFlyingChips", 3 }, { "UIGame5PlayerChip.mTypeArray", 6 },
		{ "UIGame5PlayerPoker.mOpenPokerArray", 4 }, { "UIGame5PlayerPoker.mUnOpenPokerArray", 4 }, { "UIGame5PlayerPoker.mOpenPokerMaskArray", 4 },
		{ "UIGame5PlayerPoker.mStartTf", 2 }, { "UIGame5PlayerPoker.mEndTf", 2 }, { "UIGame5PlayerPoker.mCardPointText", 2 }, { "UIGame5PlayerPoker.mAnimator", 2 },
		{ "UIGame5PlayerResult.mWinTextImg", 5 }, { "UIGame5ResultPage.mResultItemArray", 4 }, { "UIGame5UserBar.mUserBarItemArray", 8 },
		{ "UIGame5ConfirmPage.mSliderShowImage", 33 }, { "UIGame5HistoryPage.mHistoryPlayers", 5 },
		{ "UIGame5ChatPage", 2 }, { "UIGame5ProfilePage", 1 },
		{ "UIPointGameHallPage.mRoomTapArray", 5 }, { "UIPointConfirmPage.mSliderShowImage", 33 }, { "UIPointChatPage", 2 }, { "InfoDetailForPointGame", 1 },
		{ "UIGame40Root.AllGame", 15 }, { "UIGame40Root.AllGameS", 15 }, { "UILotteryGamePage.gameSprite", 14 }, { "Game16QuickBet.objItem", 12 }, { "Game15Item.typeObj", 4 },
		// the slot lobby's games stand under their game ids, as the server lists them and the download items read them
		{ "UIRoomSlotMachine.m_SlotMachineItemArray", 26 }, { "UIRoomSlotMachine.m_SlotMachineItemArrayV", 26 }, { "ViewForDragonsItem", 26 },
		// the spin button's images: no table, spin, turbo, auto, turbo with auto
		{ "UIGame17NewButton.m_SpinImgGoLstH", 5 }, { "UIGame17NewButton.m_SpinImgGoLstV", 5 },
		{ "UIHistoryPage.mGame4PlayerAray", 9 }, { "UIHistoryPage.mTableNum", 9 }, { "UIHistoryPage.mPublicPokerArray", 5 },
		// the roulette board: the outside cells by enExternalType (red to the third dozen), each table's number cells
		{ "UIGame7TableChipsItem.mTableExternalBtnHorizontal", 21 }, { "UIGame7TableChipsItem.mTableExternalBtnVertical", 21 },
		{ "UIGame7TableChipsItem.mTableExternalBtnHorizontalForLighting", 21 }, { "UIGame7TableChipsItem.mTableExternalBtnVerticalForLighting", 21 },
		{ "mTableChipsItem24/mTableNumberChipsBtnHorizontal", 24 }, { "mTableChipsItem24/mTableNumberChipsBtnVertical", 24 },
		{ "mTableChipsItem24/mTableNumberChipsBtnHorizontalForLighting", 24 }, { "mTableChipsItem24/mTableNumberChipsBtnVerticalForLighting", 24 },
		{ "mTableChipsItem36/mTableNumberChipsBtnHorizontal", 36 }, { "mTableChipsItem36/mTableNumberChipsBtnVertical", 36 },
		{ "mTableChipsItem36/mTableNumberChipsBtnHorizontalForLighting", 36 }, { "mTableChipsItem36/mTableNumberChipsBtnVerticalForLighting", 36 },
		{ "mTableChipsItem50/mTableNumberChipsBtnHorizontal", 50 }, { "mTableChipsItem50/mTableNumberChipsBtnVertical", 50 },
		{ "mTableChipsItem50/mTableNumberChipsBtnHorizontalForLighting", 50 }, { "mTableChipsItem50/mTableNumberChipsBtnVerticalForLighting", 50 },
	};

	// The scene "17" holds the five dragons the build's CyveraConst.NewVersionFourDragon names.
	private static bool NewVersionFourDragon()
	{
		return (bool)System.Type.GetType("CyveraConst, Game").GetField("NewVersionFourDragon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
	}

	// The scene "5" of the skin-11 build (LoginManager's app identifier) holds the point table, other builds the domino table.
	private static bool Skin11()
	{
		return (bool)typeof(LoginManager).GetMethod("_IsSkin11", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
	}

	// Wall time given to each frame of `wait`: a user's time, in which the server's replies arrive.
	public int FrameSleepMs = 33;

	public void Start()
	{
		Engine.Reset();
		Engine.SceneRoots.Clear();
		foreach (KeyValuePair<string, Type[]> scene in Scenes)
		{
			Engine.SceneRoots[scene.Key] = scene.Value;
		}
		foreach (KeyValuePair<string, int> array in PrefabArrays)
		{
			Engine.PlaceholderCounts[array.Key] = array.Value;
		}
		new GameObject("Camera").AddComponent<Camera>();
		new GameObject("DyUIRoot").AddComponent<Canvas>();
		new GameObject("Boot").AddComponent<Boot>();
		LotteryLayout.LotteryPage();
		PageLayout.Pages();
	}

	public void Wait(int frames)
	{
		Wait(frames, FrameSleepMs);
	}

	private static void Wait(int frames, int sleepMs)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Step();
			if (sleepMs > 0)
			{
				Thread.Sleep(sleepMs);
			}
		}
	}

	// Runs frames until the screen shows TEXT, for at most 600 frames; a user waiting for a reply,
	// at three times the pace of `wait`.
	public string Until(string text)
	{
		for (int i = 0; i < 600; i += 5)
		{
			if (Show().Contains(text))
			{
				return string.Empty;
			}
			Wait(5, 10);
		}
		return "not shown: " + text;
	}

	// Runs one typed line and answers what the user is shown.
	public string Execute(string line)
	{
		try
		{
			return Run(line);
		}
		catch (Exception e)
		{
			// As in the engine, what a script throws on the user's input is reported, and the program goes on.
			Debug.LogException(e);
			return "exception: " + e.GetType().Name + ": " + e.Message;
		}
	}

	private string Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return string.Empty;
		}
		switch (words[0])
		{
			case "show":
				return Show();
			case "wait":
				Wait(words.Length > 1 ? int.Parse(words[1]) : 1);
				return string.Empty;
			case "until":
				return Until(line.Trim().Substring(6).Trim());
			case "click":
				return Click(line.Trim().Substring(6).Trim());
			case "type":
				return Type(words.Length > 1 ? words[1] : string.Empty, words.Length > 2 ? words[2] : string.Empty);
			case "copy":
				return Copy(words.Length > 1 ? words[1] : string.Empty, words.Length > 2 ? words[2] : string.Empty);
			case "rotate":
				return Rotate();
			case "hold":
				return Hold(words.Length > 1 ? words[1] : string.Empty, words.Length > 2 ? int.Parse(words[2]) : 30);
			case "drag":
				return Drag(words.Length > 1 ? words[1] : string.Empty, words.Length > 2 ? words[2] : "0 0");
			case "echo":
				return line.Trim().Substring(4).Trim();
			case "restart":
				Start();
				return string.Empty;
			default:
				return "unknown command: " + words[0];
		}
	}

	// The active object at PATH (its root's name, then the names below it, joined by '/').
	public GameObject Find(string path)
	{
		string[] names = path.Split(new[] { '/' }, 2);
		for (int i = Engine.Roots.Count - 1; i >= 0; i--)
		{
			GameObject root = Engine.Roots[i];
			if (root == null || root.name != names[0] || !root.activeInHierarchy)
			{
				continue;
			}
			if (names.Length == 1)
			{
				return root;
			}
			GameObject found = FindActive(root.transform, names[1].Split('/'), 0);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	private static GameObject FindActive(Transform parent, string[] names, int index)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name != names[index] || !child.gameObject.activeInHierarchy)
			{
				continue;
			}
			if (index == names.Length - 1)
			{
				return child.gameObject;
			}
			GameObject found = FindActive(child, names, index + 1);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	// A component the object holds; unlike GetComponent, it never adds one to a placeholder.
	private static T Get<T>(GameObject go) where T : Component
	{
		return go.GetComponents<Component>().OfType<T>().FirstOrDefault();
	}

	private string Click(string path)
	{
		GameObject go = Find(path);
		if (go == null)
		{
			return "no active object " + path;
		}
		Button button = Get<Button>(go);
		Toggle toggle = Get<Toggle>(go);
		if (button != null)
		{
			// As in the engine, a button whose component is switched off takes no click.
			if (!button.interactable || !button.enabled)
			{
				return "not interactable " + path;
			}
			button.onClick.Invoke();
			// The click reaches the object's other pointer handlers too (EventTriggerListener).
			foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
			{
				if (!(behaviour is Selectable))
				{
					(behaviour as IPointerClickHandler)?.OnPointerClick(new PointerEventData(EventSystem.current) { pointerPress = go });
				}
			}
		}
		else if (toggle != null)
		{
			toggle.isOn = toggle.group != null || !toggle.isOn;
		}
		else
		{
			PointerEventData data = new PointerEventData(EventSystem.current);
			data.pointerPress = go;
			data.pointerCurrentRaycast = new RaycastResult { gameObject = go };
			data.pointerEnter = go;
			foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
			{
				(behaviour as IPointerDownHandler)?.OnPointerDown(data);
				(behaviour as IPointerUpHandler)?.OnPointerUp(data);
				(behaviour as IPointerClickHandler)?.OnPointerClick(data);
			}
		}
		return string.Empty;
	}

	private string Type(string path, string text)
	{
		GameObject go = Find(path);
		InputField input = go != null ? Get<InputField>(go) : null;
		// A dropdown takes the option typed by its number, as a user picks it from the list.
		Dropdown dropdown = go != null && input == null ? Get<Dropdown>(go) : null;
		if (dropdown != null && int.TryParse(text, out int option))
		{
			dropdown.value = option;
			return string.Empty;
		}
		if (input == null)
		{
			return "no input field " + path;
		}
		input.text = text;
		input.onEndEdit.Invoke(text);
		return string.Empty;
	}

	// Types into the input field at TO the text shown at FROM, as a user copies a code.
	private string Copy(string from, string to)
	{
		GameObject go = Find(from);
		Text text = go != null ? Get<Text>(go) : null;
		return text == null ? "no text " + from : Type(to, text.text);
	}

	// Presses the object at PATH and lets go N frames later, as a finger held on a button.
	private string Hold(string path, int frames)
	{
		GameObject go = Find(path);
		if (go == null)
		{
			return "no active object " + path;
		}
		PointerEventData data = new PointerEventData(EventSystem.current) { pointerPress = go };
		foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
		{
			(behaviour as IPointerDownHandler)?.OnPointerDown(data);
		}
		Wait(frames);
		foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
		{
			(behaviour as IPointerUpHandler)?.OnPointerUp(data);
		}
		return string.Empty;
	}

	// Presses the object at PATH and drags it by DX DY pixels of the screen over a few frames, then lets go.
	private string Drag(string path, string by)
	{
		GameObject go = Find(path);
		if (go == null)
		{
			return "no active object " + path;
		}
		string[] d = by.Split(' ');
		Vector2 from = new Vector2(go.transform.position.x + Screen.width / 2f, go.transform.position.y + Screen.height / 2f);
		Vector2 move = new Vector2(float.Parse(d[0]), float.Parse(d[1])) / 5f;
		PointerEventData data = new PointerEventData(EventSystem.current) { pointerPress = go, pointerDrag = go, position = from, pressPosition = from };
		MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();
		foreach (MonoBehaviour behaviour in behaviours)
		{
			(behaviour as IPointerDownHandler)?.OnPointerDown(data);
			(behaviour as IBeginDragHandler)?.OnBeginDrag(data);
		}
		for (int i = 0; i < 5; i++)
		{
			data.delta = move;
			data.position += move;
			Wait(1);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				(behaviour as IDragHandler)?.OnDrag(data);
			}
		}
		foreach (MonoBehaviour behaviour in behaviours)
		{
			(behaviour as IEndDragHandler)?.OnEndDrag(data);
			(behaviour as IPointerUpHandler)?.OnPointerUp(data);
		}
		return string.Empty;
	}

	// Turns the device: landscape becomes portrait and back.
	private string Rotate()
	{
		bool portrait = Screen.width > Screen.height;
		Screen.SetResolution(Screen.height, Screen.width, true);
		Engine.DeviceOrientation = portrait ? DeviceOrientation.Portrait : DeviceOrientation.LandscapeLeft;
		return portrait ? "portrait" : "landscape";
	}

	// Each active object's path, with its text where it shows one.
	public string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in Engine.Roots.ToList())
		{
			if (root != null && root.activeInHierarchy)
			{
				Show(root.transform, root.name, sb);
			}
		}
		return sb.ToString();
	}

	private static void Show(Transform t, string path, StringBuilder sb)
	{
		sb.Append(path);
		Text text = Get<Text>(t.gameObject);
		InputField input = Get<InputField>(t.gameObject);
		if (input != null)
		{
			sb.Append(" [").Append(input.text).Append(']');
		}
		else if (text != null && !string.IsNullOrEmpty(text.text))
		{
			sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
		}
		// A dropdown shows the option it is on.
		Dropdown dropdown = Get<Dropdown>(t.gameObject);
		if (dropdown != null && dropdown.value < dropdown.options.Count && !string.IsNullOrEmpty(dropdown.options[dropdown.value].text))
		{
			sb.Append(" \"").Append(dropdown.options[dropdown.value].text).Append('"');
		}
		Image image = Get<Image>(t.gameObject);
		if (image != null && image.sprite != null)
		{
			sb.Append(" <").Append(image.sprite.name).Append('>');
		}
		sb.Append('\n');
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if (child.gameObject.activeSelf)
			{
				Show(child, path + "/" + child.name, sb);
			}
		}
	}
}
