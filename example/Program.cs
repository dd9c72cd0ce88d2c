// Does the engine's part for src/: builds each level as the editor would wire it, and runs and loads it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one level's objects and drives them by hand: Frame calls Start once and then Update on
/// each script that may run, Meet and Part deliver trigger messages to both objects, and Gaze and
/// LookAway choose which button may update.
/// </summary>
public class Level {
	/// <summary>
	/// At 0.02 s a frame, one second of Run is 50 frames.
	/// </summary>
	public const float frameTime = 0.02f;
	public string name;
	public List<GameObject> objects = new();
	public GameObject passeioRoot, ambientSound, passeio, hotspots, hotspot, freeMode, instrucoes, controles, baleia, gatilho, objeto, catcher, flecha, backPanel;
	/// <summary>
	/// started holds scripts whose Start has run. buttons holds scripts that update only while they
	/// are the gazed one.
	/// </summary>
	HashSet<MonoBehaviour> started = new(), buttons = new();
	/// <summary>
	/// Each pair in touching gets OnTriggerStay at the start of every frame until Part removes it.
	/// </summary>
	List<GameObject[]> touching = new();
	/// <summary>
	/// Keys here are script plus method name, so each failure is printed once.
	/// </summary>
	HashSet<string> logged = new();
	MonoBehaviour gazed;

	public Level (string name){
		this.name = name;
		// A pending load is cleared here; otherwise the first Frame of the new level would load
		// yet another one.
		Application.levelToLoad = null;
		// Any other name gets only the splash object, and every named field stays null.
		if ( name != "Whale.experience" ) {
			var app = Make("splash").AddComponent<StartApp>();
			app.logo = new Image();
			app.instructImage = new Image();
			app.instructText = new Text();
			return;
		}
		RenderSettings.fogDensity = 0.01f;
		// Clip names become Animation states in order, so passeioRoot has two states, "Intro" and
		// "passeio".
		passeioRoot = Make("passeioRoot", "Intro", "passeio");
		ambientSound = Make("ambientSound");
		ambientSound.AddComponent<AudioSource>().volume = 0.675f;
		passeio = Make("passeio");
		var narration = passeio.AddComponent<HotSpotAnimation>();
		narration.passeio = passeioRoot;
		narration.ambientSound = ambientSound;
		passeio.AddComponent<Debug>().passeioRoot = passeioRoot;
		hotspots = Make("hotspots");
		hotspot = Make("1_baleia");
		hotspot.transform.position = new Vector3(0, 0, 10);
		hotspot.AddComponent<AudioSource>();
		var spot = hotspot.AddComponent<HotSpot>();
		spot.ring = new Image();
		spot.titulo = "Baleia";
		spot.tituloCanvas = new Text();
		var ui = hotspot.AddComponent<HotSpotUI>();
		ui.image = new Image();
		ui.text = new Text();
		ui.hotspot = hotspot;
		hotspot.AddComponent<LookAtTarget>().target = passeio;
		instrucoes = Make("instrucoes");
		// Frame skips scripts on inactive objects, so AnimationControl and the ResetButton under
		// controles stay idle until controles is activated.
		instrucoes.active = false;
		controles = Make("controles");
		controles.active = false;
		controles.AddComponent<AnimationControl>().passeio = passeioRoot;
		Button<ResetButton>(controles).ring = new Image();
		var ok = Button<OkButton>(instrucoes);
		ok.ring = new Image();
		ok.painel = instrucoes;
		ok.controles = controles;
		freeMode = Make("9_freemode");
		freeMode.AddComponent<AudioSource>();
		var free = freeMode.AddComponent<FreeRideMode>();
		free.passeio = passeio;
		free.hotspots = hotspots;
		free.instrucoes = instrucoes;
		free.passeioRoot = passeioRoot;
		baleia = Make("baleia", "boca", "default");
		baleia.AddComponent<Renderer>();
		baleia.AddComponent<AnimationTrigger>().baleia = baleia;
		var see = baleia.AddComponent<AlphaTexture>();
		see.model = baleia;
		see.maxAlpha = 0.3f;
		gatilho = Make("gatilho");
		objeto = Make("objeto");
		gatilho.AddComponent<ObjectTrigger>().objeto = objeto;
		catcher = Make("catcher");
		catcher.AddComponent<ArrowGUI>();
		flecha = Make("flecha");
		flecha.transform.position = new Vector3(3, 0, 4);
		flecha.AddComponent<LookAtZero>();
		backPanel = Make("backPanel");
		backPanel.active = false;
		var start = Button<StartExperience>(Make("inicio"));
		start.panel = new Image();
		start.ring = new Image();
		start.passeio = passeioRoot;
		start.backPanel = backPanel;
	}

	/// <summary>
	/// Every object gets a Collider because Send reads a.collider.enabled and b.collider.enabled,
	/// which would throw on a null collider. The order of objects is also the order of updates.
	/// </summary>
	GameObject Make (string name, params string[] clips){
		var go = new GameObject(name);
		go.AddComponent<Collider>();
		if ( clips.Length > 0 ) {
			go.AddComponent<Animation>().states.AddRange(clips.Select(clip => new AnimationState { name = clip }));
		}
		objects.Add(go);
		return go;
	}

	T Button<T> (GameObject go) where T : MonoBehaviour, new(){
		var button = go.AddComponent<T>();
		buttons.Add(button);
		return button;
	}

	public T Get<T> () where T : MonoBehaviour {
		// This returns the first match in object order. First throws if no object has a T.
		return objects.SelectMany(go => go.components).OfType<T>().First();
	}

	public Level Frame (KeyCode key = KeyCode.None){
		Time.deltaTime = frameTime;
		// The key counts as down only for this frame, because the next Frame() resets it to None.
		Input.down = key;
		foreach (var pair in touching) {
			Send(pair[0], pair[1], "OnTriggerStay");
		}
		foreach (var go in objects) {
			foreach (var script in go.components.OfType<MonoBehaviour>()) {
				// A button script updates only while it is gazed. Start runs on the first frame
				// the script is allowed to update, not on the frame it was added.
				if ( go.active && !go.destroyed && script.enabled && (!buttons.Contains(script) || script == gazed) ) {
					if ( started.Add(script) ) {
						Call(script, "Start");
					}
					Call(script, "Update");
				}
			}
		}
		// The load is checked after all updates. A new Level replaces this one, so callers must
		// keep the return value.
		return Application.levelToLoad == null ? this : new Level(Application.levelToLoad);
	}

	public Level Run (float seconds){
		var level = this;
		// Frames are counted by rounding, so 3.5 s gives 175 frames and 0.2 s gives 10. Each frame
		// continues on the level returned by the one before, so a run carries on across a load.
		for (var n = System.Math.Round(seconds/frameTime); n > 0; n--) {
			level = level.Frame();
		}
		return level;
	}

	public void Gaze (MonoBehaviour target, string method = null){
		// The previous target gets ResetRing first. Gazing the same target again therefore
		// restarts its ring.
		LookAway();
		gazed = target;
		if ( method != null ) {
			// A method named here is called once, right away, apart from the frame updates.
			Call(target, method);
		}
	}

	public void LookAway (){
		if ( gazed != null ) {
			Call(gazed, "ResetRing");
		}
		gazed = null;
	}

	public void Meet (GameObject a, GameObject b){
		// Meeting the same pair twice adds it twice, so it would get OnTriggerStay twice per
		// frame.
		touching.Add(new[] { a, b });
		Send(a, b, "OnTriggerEnter");
	}

	public void Part (GameObject a, GameObject b){
		// Only pairs in the same a, b order are removed.
		touching.RemoveAll(pair => pair[0] == a && pair[1] == b);
		Send(a, b, "OnTriggerExit");
	}

	void Send (GameObject a, GameObject b, string message){
		foreach (var (to, other) in new[] { (a, b), (b, a) }) {
			foreach (var script in to.components.OfType<MonoBehaviour>()) {
				// The check runs again before each script, so once a handler destroys either
				// object or disables a collider, later scripts get nothing.
				if ( !a.destroyed && !b.destroyed && a.collider.enabled && b.collider.enabled ) {
					Call(script, message, other.collider);
				}
			}
		}
	}

	// As in Unity, a script's exception is reported, here once, and the frame goes on.
	void Call (MonoBehaviour script, string method, Collider other = null){
		// GetMethod finds public methods only. When a script has no such method, m is null and
		// nothing is called.
		var m = script.GetType().GetMethod(method);
		try {
			// A method without parameters is invoked with no arguments; any other gets the
			// collider of the other object.
			m?.Invoke(script, m.GetParameters().Length == 0 ? null : new object[] { other });
		}
		catch (System.Reflection.TargetInvocationException e) {
			// The stub Object does not override ToString, so the key begins with the type name and
			// scripts of one type share a single report.
			if ( logged.Add(script + method) ) {
				System.Console.Error.WriteLine($"{script.GetType()}.{method}: {e.InnerException.Message}");
			}
		}
	}

	static void Say (string line, Level level){
		// Prints the speed of each tour state to one decimal place.
		System.Console.WriteLine(line + "; speeds " + string.Join(" ", level.passeioRoot.animation.states.Select(state => state.speed.ToString("0.0"))));
	}

	public static void Main (){
		var level = new Level("Start").Run(3.5f);
		var app = level.Get<StartApp>();
		var shown = app.instructText.alpha;
		// Run moves the splash on to 11.9 s, but only the name of its result is kept. The next Run
		// goes on from the splash and crosses 12 s.
		var name = level.Run(8.4f).name;
		level = level.Run(0.2f);
		Say($"1 splash: logo {app.logo.alpha}, instructions {shown} at 3.5 s, {app.instructText.alpha} at 11.9 s; {name}, then {level.name}", level);

		var start = level.Get<StartExperience>();
		var tour = level.passeioRoot.animation;
		level.Gaze(start);
		level.Run(1);
		// Gazing again calls ResetRing, so the ring is read just after a reset. The test shows
		// that the 3.6 s that follow are more than the ring needs to fill.
		level.Gaze(start);
		var empty = start.ring.fillAmount;
		level.Run(3.6f);
		level.LookAway();
		Say($"2 start: ring {empty} looked away, then {tour.playing}, {tour.queued}, panel {start.panel.alpha}, backPanel {level.backPanel.active}, fog {RenderSettings.fogDensity:0.0000}", level);

		var spot = level.Get<HotSpot>();
		var ui = level.Get<HotSpotUI>().image;
		var ambient = level.ambientSound.audio;
		level.Meet(level.passeio, level.hotspot);
		level.Run(1);
		Say($"3 hotspot {spot.tituloCanvas.text}: ring {spot.ring.fillAmount:0.0}, alpha {spot.ring.alpha}; 4 narration: ambient {ambient.volume:0.00}; 5 panel {ui.alpha}", level);
		// With isPlaying cleared, the hotspot's audio reads as finished in the following frames.
		level.hotspot.audio.isPlaying = false;
		level.Run(1);
		level.Part(level.passeio, level.hotspot);
		Say($"4 ended: ambient {ambient.volume:0.00}; 5 panel {ui.alpha}", level);

		var material = level.baleia.renderer.materials[0];
		level.Meet(level.passeio, level.baleia);
		level.Run(1);
		var whale = (level.baleia.animation.playing, material.color.a);
		level.Part(level.passeio, level.baleia);
		level.Run(1);
		level.Meet(level.passeio, level.gatilho);
		level.Part(level.passeio, level.gatilho);
		level.Run(2.9f);
		var near = level.objeto.active;
		level.Run(0.2f);
		level.Meet(level.flecha, level.catcher);
		level.Frame(KeyCode.J);
		// After the move, one more frame lets the objects turn toward their targets before the
		// forward vector is read.
		level.passeio.transform.position = new Vector3(10, 0, 10);
		level.Frame();
		Say($"10, 11 whale {whale}, then {(level.baleia.animation.playing, material.color.a)}; 12 object {near} at 2.9 s, {level.objeto.active} at 3.1 s; 13 destroyed {level.flecha.destroyed}; 14 J: time {tour.states[0].time}; 15 hotspot faces x {level.hotspot.transform.forward.x}", level);

		// This pair is never parted, so freeMode keeps getting OnTriggerStay for the rest of the
		// run.
		level.Meet(level.passeio, level.freeMode);
		Say($"6 free ride: narration {level.freeMode.audio.isPlaying}, instructions {level.instrucoes.active}, collider {level.freeMode.collider.enabled}", level);
		level.Gaze(level.Get<OkButton>());
		level.Run(2.6f);
		level.Meet(level.passeio, level.freeMode);
		Say($"7 OK, free ride again: controls {level.controles.active}, instructions {level.instrucoes.active}", level);

		level.Gaze(level.Get<AnimationControl>(), "Backwards");
		Say("9 back", level.Run(1.1f));
		level.Gaze(level.Get<AnimationControl>(), "Forward");
		Say("9 forward", level.Run(1.1f));

		level.Gaze(level.Get<ResetButton>());
		// Reset loads a fresh level, so level has to be reassigned to read the new one.
		level = level.Run(2.6f);
		Say($"8 reset: {level.name} afresh, plays {level.passeioRoot.animation.playing ?? "nothing"}", level);
	}
}
