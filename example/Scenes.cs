// The scenes, built in code as the engine would load them: only the objects that the scripts look
// up or are handed, named after the field that holds them, buttons wired to their handlers.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Active defaults to true, yet an active child under an inactive parent is still skipped by
	/// the engine's lookups and updates.
	/// </summary>
	static GameObject make(string name, GameObject parent, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
		}
		g.SetActive(active);
		return g;
	}

	static Text text(string name, GameObject parent, string value = "")
	{
		Text t = make(name, parent).AddComponent<Text>();
		t.text = value;
		return t;
	}

	/// <summary>
	/// The closure captures b, so each button hands itself to the shared handler; passing false for
	/// active makes a button start hidden.
	/// </summary>
	static GameObject button(string name, GameObject parent, Action<Button> handler, bool active = true)
	{
		Button b = make(name, parent, active).AddComponent<Button>();
		b.onClick = () => handler(b);
		return b.gameObject;
	}

	public static void splash()
	{
		make("splash", null).AddComponent<Splash>();
	}

	// The two messages hide themselves once shown.
	static GameObject message(string name, GameObject parent)
	{
		// They start inactive, and hideme gets a time of 2.
		GameObject g = make(name, parent, false);
		g.AddComponent<hideme>().time = 2;
		return g;
	}

	/// <summary>
	/// A root object with an AudioSource; callers get the GameObject and take the source from it
	/// where they need it.
	/// </summary>
	static GameObject sound(string name)
	{
		GameObject g = make(name, null);
		g.AddComponent<AudioSource>();
		return g;
	}

	public static void mainmenu()
	{
		// Every plain menu button goes to mainmenuButtonClick with itself as the argument; mode,
		// level and gun buttons have handlers of their own.
		mainmenucontroller m = make("mainmenucontroller", null).AddComponent<mainmenucontroller>();
		Action<Button> click = m.mainmenuButtonClick;
		m.musicBg = sound("musicBg");
		m.musicBg.AddComponent<musicbg>();
		m.buttonClickSound = sound("buttonClickSound");
		m.cashText = text("cashText", null);

		m.mainmenuPanel = make("mainmenuPanel", null);
		foreach (string name in new[] { "play", "store", "settings", "exit", "freecash", "rateus", "moregames" })
		{
			button(name, m.mainmenuPanel, click);
		}
		m.settingspanel = make("settingspanel", null, false);
		m.musicButtons = new[] { button("musicon", m.settingspanel, click), button("musicoff", m.settingspanel, click) };
		m.soundButtons = new[] { button("soundon", m.settingspanel, click), button("soundoff", m.settingspanel, click) };
		button("settingsclose", m.settingspanel, click);
		m.exitPanel = make("exitPanel", null, false);
		button("exityes", m.exitPanel, click);
		button("exitno", m.exitPanel, click);

		GameObject selection = m.modeplusLevelSelectionPanel = make("modeplusLevelSelectionPanel", null, false);
		m.modeSelection = make("modeSelection", selection, false);
		m.levelSelection = make("levelSelection", selection, false);
		m.modeButtons = new GameObject[4];
		m.levelsButton = new GameObject[4];
		// For i = 0 both names are "1": one is a mode button inside mode1 and the other a level
		// button directly under levelSelection, so the two share a name; the mode containers and
		// both selection panels start hidden.
		for (int i = 0; i < 4; i++)
		{
			string n = (i + 1).ToString();
			m.modeButtons[i] = make("mode" + n, m.modeSelection, false);
			button(n, m.modeButtons[i], m.modesButtonClick);
			make("arrow", m.modeButtons[i], false);
			// Each level button carries a Lock, a Text with its number and a hidden arrow as
			// children.
			m.levelsButton[i] = button(n, m.levelSelection, m.levelSelectedButtonClick);
			make("Lock", m.levelsButton[i]);
			text("Text", m.levelsButton[i], n);
			make("arrow", m.levelsButton[i], false);
		}
		m.selectedtextText = text("selectedtextText", m.modeSelection, "1");
		button("modeplay", m.modeSelection, click);
		m.selectedLevelText = text("selectedLevelText", m.levelSelection, "1");
		button("levelplay", m.levelSelection, click);
		m.modeBackButton = button("modeback", selection, click, false);
		m.levelsBackButton = button("levelsback", selection, click, false);

		m.storePanel = make("storePanel", null, false);
		m.gunObject3d = make("gunObject3d", null, false);
		m.gunsButtons = new GameObject[9];
		m.gunProperties = new GameObject[9];
		m.gunsGameObjects = new GameObject[9];
		// Nine gun slots, 1 to 9: each frame has its Image and Animator disabled, and its
		// properties and 3D model start hidden.
		for (int i = 0; i < 9; i++)
		{
			string n = (i + 1).ToString();
			GameObject frame = make("gun" + n, m.storePanel);
			frame.AddComponent<Image>().enabled = false;
			frame.AddComponent<Animator>().enabled = false;
			m.gunsButtons[i] = button(n, frame, m.gunsStoreButtonClick);
			m.gunProperties[i] = make("gunProperties" + n, m.storePanel, false);
			m.gunsGameObjects[i] = make("gunsGameObjects" + n, m.gunObject3d, false);
		}
		// One price per gun slot, in slot order; the first two cost 0.
		m.prices = new[] { 0, 0, 300, 500, 800, 1000, 1500, 2000, 3000 };
		m.lockGameObject = make("lockGameObject", m.storePanel, false);
		m.equppedButton = make("equppedButton", m.storePanel, false);
		// The buy button ignores which button was clicked, and its price text is its child.
		m.buyButton = button("buyButton", m.storePanel, b => m.butButtonClick(), false);
		m.gunsPriceText = text("gunsPriceText", m.buyButton);
		// The store back button is a root object outside storePanel, and it starts hidden.
		m.storeback = button("storeback", null, click, false);

		m.notenoughcash = message("notenoughcash", null);
		m.novideoavailable = message("novideoavailable", null);
		m.loadingPanel = make("loadingPanel", null, false);
	}
}
