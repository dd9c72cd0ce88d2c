/*
 * xUnit tests that build the whale level, drive it with Frame, Run, Gaze, Meet and Part, and
 * assert on the state of components and objects. xUnit makes a new instance for each Fact, so the
 * level field is a fresh level in every test. Static state such as RenderSettings.fogDensity,
 * Application.levelToLoad and console output is shared across tests.
 */
using UnityEngine;
using Xunit;

public class JobTests {
	Level level = new Level("Whale.experience");

	void Speeds (float expected){
		// Every tour state must be within 0.041 of the expected speed.
		Assert.All(level.passeioRoot.animation.states, state => Assert.Equal(expected, state.speed, 0.041f));
	}

	[Fact]
	public void SplashLoadsTheTourPast12Seconds (){
		// One frame runs StartApp's Start, after which the instruction image is expected to be
		// transparent.
		var splash = new Level("Start").Frame();
		var app = splash.Get<StartApp>();
		Assert.Equal(0, app.instructImage.alpha);
		splash.Run(3.5f);
		Assert.Equal((0f, 1f), (app.logo.alpha, app.instructText.alpha));
		// One frame plus 3.5 s plus 8.4 s makes 11.92 s without a load. The next 0.2 s reaches
		// 12.12 s, and Run returns the tour level.
		Assert.Same(splash, splash.Run(8.4f));
		Assert.Equal(0, app.instructText.alpha);
		Assert.Equal("Whale.experience", splash.Run(0.2f).name);
	}

	[Fact]
	public void StartRingStartsTheTourOnlyWhenFull (){
		var start = level.Get<StartExperience>();
		var tour = level.passeioRoot.animation;
		level.Gaze(start);
		level.Run(2.4f);
		// The second gaze resets the ring, so 4.8 s of gaze in total starts nothing. The start
		// comes only 2.6 s after that reset.
		level.Gaze(start);
		level.Run(2.4f);
		Assert.Null(tour.playing);
		level.Run(0.2f);
		Assert.Equal(("Intro", "passeio", 0f, true), (tour.playing, tour.queued, start.ring.alpha, level.backPanel.active));
		var fog = RenderSettings.fogDensity;
		level.Frame();
		// Each frame is expected to multiply the fog by 1 + 0.12 × 0.02 = 1.0024, checked to 6
		// decimals.
		Assert.Equal(fog*(1 + 0.12f*Level.frameTime), RenderSettings.fogDensity, 6);
	}

	[Fact]
	public void HotSpotTitleAndRing (){
		var spot = level.Get<HotSpot>();
		level.Run(2.4f);
		Assert.Equal((spot.titulo, 1f), (spot.tituloCanvas.text, spot.ring.alpha));
		level.Gaze(spot);
		level.Run(0.2f);
		// LookAway calls ResetRing, which is expected to clear both alpha and fill.
		level.LookAway();
		Assert.Equal((0f, 0f), (spot.ring.alpha, spot.ring.fillAmount));
	}

	[Fact]
	public void NarrationStopsTheTourWhilePlaying (){
		level.Meet(level.passeio, level.hotspot);
		level.Run(1);
		Speeds(0);
		Assert.Equal(0.1f, level.ambientSound.audio.volume, 0.041f);
		// With isPlaying cleared, the narration reads as over, and the tour speed and ambient
		// volume are expected to return.
		level.hotspot.audio.isPlaying = false;
		level.Run(1);
		Speeds(1);
		Assert.Equal(0.675f, level.ambientSound.audio.volume, 0.041f);
	}

	[Fact]
	public void InfoPanelShowsWhileNarrationPlays (){
		var ui = level.Get<HotSpotUI>();
		level.Frame();
		Assert.Equal(0, ui.text.alpha);
		level.Meet(level.passeio, level.hotspot);
		level.Frame();
		Assert.Equal((1f, 1f), (ui.image.alpha, ui.text.alpha));
		level.hotspot.audio.isPlaying = false;
		level.Frame();
		Assert.Equal((0f, 0f), (ui.image.alpha, ui.text.alpha));
	}

	[Fact]
	public void FreeRideStopsTheTourOnce (){
		level.Meet(level.passeio, level.freeMode);
		Assert.Equal((false, false, false, true), (level.Get<HotSpotAnimation>().enabled, level.freeMode.audio.isPlaying, level.hotspots.active, level.instrucoes.active));
		Speeds(0);
		level.instrucoes.active = false;
		// Instructions stay hidden on a second entry, so free ride reacts only once.
		level.Meet(level.passeio, level.freeMode);
		Assert.False(level.instrucoes.active);
	}

	[Fact]
	public void OkButtonShowsTheControlsWhenFull (){
		var ok = level.Get<OkButton>();
		level.Meet(level.passeio, level.freeMode);
		level.Gaze(ok);
		level.Run(2.4f);
		Assert.False(level.controles.active);
		level.Run(0.2f);
		level.LookAway();
		Assert.Equal((true, false, 0f), (level.controles.active, level.instrucoes.active, ok.ring.fillAmount));
	}

	[Fact]
	public void ResetButtonReloadsWhenFull (){
		// AnimationControl and the ResetButton run only while controles is active.
		level.controles.active = true;
		level.Gaze(level.Get<ResetButton>());
		level.Run(2.4f);
		level.Gaze(level.Get<ResetButton>());
		// The reload comes only after 2.6 s of unbroken gaze following the reset at 2.4 s.
		Assert.Same(level, level.Run(2.4f));
		Assert.NotSame(level, level.Run(0.2f));
	}

	[Fact]
	public void ArrowsDriveTheTour (){
		level.controles.active = true;
		level.Gaze(level.Get<AnimationControl>(), "Forward");
		level.Run(1.1f);
		Speeds(1);
		level.Gaze(level.Get<AnimationControl>(), "Backwards");
		level.Run(1.1f);
		Speeds(-1);
	}

	[Fact]
	public void WhaleOpensItsMouthInside (){
		level.Meet(level.passeio, level.baleia);
		Assert.Equal("boca", level.baleia.animation.playing);
		level.Part(level.passeio, level.baleia);
		Assert.Equal("default", level.baleia.animation.playing);
	}

	[Fact]
	public void ModelFadesWhileInside (){
		var see = level.Get<AlphaTexture>();
		level.Frame();
		Assert.Equal(1, see.mat1.color.a);
		level.Meet(level.passeio, level.baleia);
		level.Run(1);
		Assert.Equal(see.maxAlpha, see.mat1.color.a, 0.021f);
		level.Part(level.passeio, level.baleia);
		level.Run(1);
		Assert.Equal(1, see.mat1.color.a, 0.021f);
	}

	[Fact]
	public void ObjectShowsUntil3SecondsAfterLeaving (){
		level.Frame();
		Assert.False(level.objeto.active);
		level.Meet(level.passeio, level.gatilho);
		level.Part(level.passeio, level.gatilho);
		level.Run(2.9f);
		Assert.True(level.objeto.active);
		level.Run(0.2f);
		Assert.False(level.objeto.active);
	}

	[Fact]
	public void ArrowCatcherDestroysWhatEnters (){
		var output = new System.IO.StringWriter();
		// The console writer is replaced for the whole process and is not restored.
		System.Console.SetOut(output);
		level.Meet(level.flecha, level.catcher);
		Assert.Equal((true, "contact"), (level.flecha.destroyed, output.ToString().Trim()));
	}

	[Fact]
	public void KeyJSkipsTheTour10Seconds (){
		level.Frame(KeyCode.J);
		Assert.All(level.passeioRoot.animation.states, state => Assert.Equal(10, state.time));
	}

	[Fact]
	public void ObjectsFaceTheirTargets (){
		level.Frame();
		level.passeio.transform.position = new Vector3(10, 0, 10);
		level.Frame();
		// The hotspot at (0,0,10) faces passeio at (10,0,10): (10,0,0) divided by 10 is (1,0,0).
		// The arrow at (3,0,4) toward the origin gives (-3,0,-4) divided by 5, which is
		// (-0.6,0,-0.8).
		Assert.Equal((new Vector3(1, 0, 0), new Vector3(-0.6f, 0, -0.8f)), (level.hotspot.transform.forward, level.flecha.transform.forward));
	}
}
