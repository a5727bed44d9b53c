/*
 * Each test gets a freshly built KitchenScene, since xUnit makes a new class instance per test.
 * Console output goes to a StringWriter so the sounds and animations the stub engine prints can be
 * checked. Tests drive the scene through its public calls, step time with Engine.Run at 0.02 s a
 * frame, and then assert on object state and on the printed lines.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class KitchenTests
{
	private KitchenScene scene = new KitchenScene();
	private StringWriter speaker = new StringWriter();

	public KitchenTests()
	{
		Console.SetOut(speaker);
	}

	private class ProgressProbe : LoadingAnimation
	{
		public float Progress => _progress;
	}

	/// <summary>
	/// Splitting on "plays name" gives one more piece than there are matches: two Click lines give
	/// three pieces, so the count is 2. Delayed plays count too.
	/// </summary>
	private int Played(string name) => speaker.ToString().Split("plays " + name).Length - 1;

	private void MixBowl()
	{
		scene.Bowl.IsFilled = true;
		scene.DragMixerOntoBowl();
	}

	[Fact]
	public void LoadShowsTheAnimationUntilTheLevelIsLoaded()
	{
		// Added while active so its Awake runs, then hidden so that Load has to show it.
		ProgressProbe probe = new GameObject("Probe").AddComponent<ProgressProbe>();
		probe.gameObject.SetActive(false);
		scene.LoadingScreen.LoadingAnimation = probe;
		scene.LoadingScreen.Load("Kitchen");
		// 10 frames is 0.2 s, so the level is still loading. The 50 more frames run later reach
		// 1.2 s, past the one-second load.
		Engine.Run(10);
		Assert.True(probe.gameObject.activeSelf);
		Assert.Equal(scene.LoadingScreen.Progress, probe.Progress);
		Engine.Run(50);
		Assert.False(probe.gameObject.activeSelf);
		Assert.Equal(0f, probe.Progress);
	}

	[Fact]
	public void MixerMixesOnlyAFilledBowl()
	{
		Vector3 home = scene.Mixer.transform.position;
		scene.DragMixerOntoBowl();
		Assert.Equal(1, Played("NegativeFeedback"));
		Assert.Equal(home, scene.Mixer.transform.position);
		Assert.True(scene.Mixer.CanBeDragged);

		MixBowl();
		Assert.Equal(1, Played("Mixer"));
		Assert.False(scene.Mixer.CanBeDragged);
		Assert.Same(scene.Bowl.transform, scene.Mixer.transform.parent);
		Engine.Run(110);
		Assert.True(scene.Bowl.IsMixed);
		Assert.Equal(home, scene.Mixer.transform.position);
	}

	[Fact]
	public void OvenBakesOnlyAMixedBowl()
	{
		KitchenOven oven = scene.Oven;
		oven.OpenDoor();
		Assert.Contains("plays OpenOven\nplays PutToOven after 0.5 s", speaker.ToString());
		oven.SetBowl(scene.Bowl);
		Assert.True(oven.OpenedImage.activeSelf);

		MixBowl();
		Engine.Run(110);
		oven.SetBowl(scene.Bowl);
		Assert.False(oven.OpenedImage.activeSelf);
		Assert.Same(oven.MixedCheeseSprite, oven.MixBowlImage.sprite);
		Engine.Run(1);
		Color glow = oven.ButtonImage.color;
		Engine.Run(1);
		Assert.NotEqual(glow, oven.ButtonImage.color);

		// The second Cook and the following SetBowl happen during cooking. The single Click and
		// single CloseOven checks below show that they add nothing.
		oven.Cook();
		oven.Cook();
		oven.SetBowl(scene.Bowl);
		Assert.True(oven.IsCooking);
		Assert.Equal(new Color(1f, 1f, 1f, 1f), oven.ButtonImage.color);
		Assert.Equal(1, Played("Click"));
		Assert.Equal(1, Played("CloseOven"));
		Engine.Run(55);
		Assert.False(oven.IsCooking);
		Assert.False(oven.InnerBowl.activeSelf);
		Assert.True(scene.Bowl.IsCooked);
		Assert.Equal(1, Played("CakeIsReady"));
	}

	[Fact]
	public void PieListsEachDecorationOnce()
	{
		Assert.True(scene.Pie.AddDecoration(scene.Decoration));
		Assert.Same(scene.Pie.transform, scene.Decoration.transform.parent);
		Assert.True(scene.Pie.RemoveDecoration(scene.Decoration));
		Assert.False(scene.Pie.RemoveDecoration(scene.Decoration));
		// With ||, RemoveDecoration(null) runs only if AddDecoration(null) gave false, and both
		// must be false for the assertion to pass.
		Assert.False(scene.Pie.AddDecoration(null) || scene.Pie.RemoveDecoration(null));
	}

	[Fact]
	public void PopupIgnoresThePointerWhileItAnimates()
	{
		EventTrigger trigger = scene.Popup.GetComponent<EventTrigger>();
		scene.Popup.Appear();
		Assert.True(scene.Popup.gameObject.activeSelf);
		Assert.False(trigger.enabled);
		Engine.Run(55);
		Assert.True(trigger.enabled);
		scene.Popup.Disappear();
		Assert.False(trigger.enabled);
		Engine.Run(55);
		Assert.False(scene.Popup.gameObject.activeSelf);
		// The stub prints each played clip as "Popup animates" plus the clip name, so this checks
		// that the appear clip comes before the disappear clip.
		Assert.Contains("Popup animates KitchenPopupAppear\nPopup animates KitchenPopupDisappear", speaker.ToString());
	}
}
