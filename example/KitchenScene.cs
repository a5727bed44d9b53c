/*
 * Builds the kitchen's objects on the stub engine, then Main walks through loading, mixing,
 * baking, decorating and the popup, stepping frames with Engine.Run and printing state between
 * steps. Objects are created active, so each behaviour's Awake runs as it is added, and some are
 * switched off only once their components are in place. Each object gets a 100-unit rect, and x
 * positions 200 apart keep the main props from overlapping.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Builds the kitchen scene as the Unity scene would, and plays the engine's part in Main.
public class KitchenScene
{
	public KitchenBowl Bowl;
	public KitchenMixer Mixer;
	public KitchenOven Oven;
	public KitchenPie Pie;
	public KitchenPieDecoration Decoration;
	public KitchenPopup Popup;
	public LoadingScreen LoadingScreen;

	public KitchenScene()
	{
		Engine.NewScene();
		GameObject manager = Create("Manager");
		manager.AddComponent<AudioSource>();
		KitchenManager kitchenManager = manager.AddComponent<KitchenManager>();
		// Each name becomes an empty clip. KitchenManager finds clips by exact name, so these must
		// match the names that are played.
		kitchenManager.Sounds = "NegativeFeedback Mixer OpenOven PutToOven CloseOven Click Burning CakeIsReady".Split(' ').Select(name => new AudioClip { name = name }).ToArray();
		kitchenManager.Bowl = Bowl = Create("Bowl").AddComponent<KitchenBowl>();
		Bowl.PieType = PieType.Cheese;

		// Create sets x before any component is added, so the mixer's Awake records 200 as its
		// home position.
		GameObject mixer = Create("Mixer", 200);
		mixer.AddComponent<Image>();
		mixer.AddComponent<Animation>();
		Mixer = mixer.AddComponent<KitchenMixer>();
		Mixer.animationSprites = new[] { new Sprite(), new Sprite() };

		GameObject oven = Create("Oven", 400);
		oven.AddComponent<Animation>();
		Oven = oven.AddComponent<KitchenOven>();
		Oven.InnerBowl = Create("InnerBowl");
		Oven.MixBowlImage = Oven.InnerBowl.AddComponent<Image>();
		Oven.InnerBowl.SetActive(false);
		Oven.ButtonImage = Create("CookButton").AddComponent<Image>();
		Oven.OpenedImage = Create("OpenedDoor");
		Oven.OpenedImage.SetActive(false);
		Oven.MixedAppleSprite = new Sprite();
		// Only the cheese sprite is named, matching the bowl's Cheese type, so Main can print
		// which sprite the oven shows.
		Oven.MixedCheeseSprite = new Sprite { name = "MixedCheese" };
		Oven.MixedChocoSprite = new Sprite();

		Pie = Create("Pie", 600).AddComponent<KitchenPie>();
		Decoration = Create("Cherry", 800).AddComponent<KitchenPieDecoration>();

		GameObject popup = Create("Popup");
		popup.AddComponent<EventTrigger>();
		popup.AddComponent<Animation>();
		Popup = popup.AddComponent<KitchenPopup>();
		// This object is deactivated only after its components are added, because the stub runs
		// Awake only for components added to an active object.
		popup.SetActive(false);

		LoadingScreen = Create("LoadingScreen").AddComponent<LoadingScreen>();
		LoadingScreen.LoadingAnimation = Create("LoadingAnimation").AddComponent<LoadingAnimation>();
		LoadingScreen.LoadingAnimation.gameObject.SetActive(false);
	}

	/// <summary>
	/// Every object gets a 100 by 100 rect at (x, 0). With x values of 0, 200, 400 and so on, the
	/// rects never overlap unless two objects share an x.
	/// </summary>
	private static GameObject Create(string name, float x = 0)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.position.x = x;
		((RectTransform)gameObject.transform).rect = new Rect { width = 100, height = 100 };
		return gameObject;
	}

	public void DragMixerOntoBowl()
	{
		// Puts the mixer where the bowl is, so their rects coincide and the end of the drag finds
		// the bowl.
		PointerEventData dragData = new PointerEventData { position = Bowl.transform.position };
		Mixer.OnDrag(dragData);
		Mixer.OnEndDrag(dragData);
	}

	public static void Main()
	{
		KitchenScene scene = new KitchenScene();
		GameObject loading = scene.LoadingScreen.LoadingAnimation.gameObject;
		scene.LoadingScreen.Load("Kitchen");
		// 25 frames of 0.02 s make 0.5 s, so the one-second load prints a progress of 0.5.
		Engine.Run(25);
		Console.WriteLine($"Loading: shown {loading.activeSelf} at {scene.LoadingScreen.Progress:0.0}");
		// 55 frames in all pass the one second the load takes, so the animation is hidden by now.
		Engine.Run(30);
		Console.WriteLine($"Loaded: shown {loading.activeSelf}");

		scene.DragMixerOntoBowl();
		Console.WriteLine($"Empty bowl: mixer at {scene.Mixer.transform.position.x}, draggable {scene.Mixer.CanBeDragged}");
		scene.Bowl.IsFilled = true;
		scene.DragMixerOntoBowl();
		Engine.Run(110);
		Console.WriteLine($"Filled bowl: mixed {scene.Bowl.IsMixed}, mixer at {scene.Mixer.transform.position.x}");

		scene.Oven.OpenDoor();
		scene.Oven.SetBowl(scene.Bowl);
		Engine.Run(25);
		Console.WriteLine($"Oven: shows {scene.Oven.MixBowlImage.sprite.name}, button green {scene.Oven.ButtonImage.color.g}");
		scene.Oven.Cook();
		Engine.Run(55);
		Console.WriteLine($"Oven: cooked {scene.Bowl.IsCooked}");

		KitchenPie pie = scene.Pie;
		Console.WriteLine($"Pie: added {pie.AddDecoration(scene.Decoration)}, removed {pie.RemoveDecoration(scene.Decoration)}, then {pie.RemoveDecoration(scene.Decoration)}");

		scene.Popup.Appear();
		Engine.Run(55);
		scene.Popup.Disappear();
		Engine.Run(55);
		Console.WriteLine($"Popup: shown {scene.Popup.gameObject.activeSelf}");
	}
}
