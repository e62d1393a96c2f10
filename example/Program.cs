// The start: plays one short session as a player would, through the scenes that Scenes builds.
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays one scripted session through the scenes Scenes builds, from the intro and the title menu
// through the game to the ending, printing what each step left behind. Each step calls a game
// method or feeds keys, then plays frames. A scene asked for during a frame is built only at that
// frame's end, so such steps are followed by a frame. Seeding the random generator first makes its
// draws repeat from run to run.
UnityEngine.Random.InitState(7);
Scenes.Load("Intro");
Scenes.Frame();
Say("the intro plays");
Scenes.Get<IxvoLia_Intro>("Intro").StartGame();
Scenes.Frame();
Say($"the intro's animation ends on its event");

Scenes.Frame();
Say($"the title says \"{Scenes.Get<Text>("KeyText").text}\"");
Scenes.Press(KeyCode.Return);
Say($"Return pressed: settings menu open {Scenes.Get("Settings").activeSelf}, title shown {Scenes.Get("TitleScreen").activeSelf}");
var settings = Scenes.Get<Title_Settings>("Settings");
settings.SetDificult(1);
Scenes.Frame(20);
Say($"difficulty button 1: its selector at {settings.dificultSelector.position}, saved Dificult = {PlayerPrefs.GetInt("Dificult")}");
Scenes.Get<Title_Loading_Screen>("Settings").StartGame();
Scenes.Frame();
Say("start button");

Scenes.Frame();
var player = Scenes.Get<Player>("Player");
var meat = Scenes.Get<MrMeat>("Mr_Meat");
Say($"Mr Meat's speed {meat.speed}, the floor cracks 1 time in {player.CrackingFloorChanse}, hand pointer on the key {Scenes.Get("Puntero2").activeSelf}");
Scenes.Press(KeyCode.E);
Say($"E: in hand {player.item.name}");
Scenes.WalkTo(6);
Scenes.Press(KeyCode.E);
Say($"walked to the padlocked door, E: padlock gone {Scenes.Get("Candado") == null}, its drop at {GameObject.Find("CandadoAbierto(Clone)").transform.position}");
Scenes.Press(KeyCode.E);
Scenes.Frame(20);
Say($"E: door open {Scenes.Get<Door>("Puerta").open}, turned to {Scenes.Get("Puerta").transform.localRotation.eulerAngles}");
var key = player.item;
Scenes.Press(KeyCode.Space);
Say($"Space: the key thrown, pushed {key.GetComponent<Rigidbody>().force}, in hand {(player.item ? player.item.name : "nothing")}");
// Nothing in the stubs moves a body by its force, so the landing is staged: the key is set just
// above the floor's top at y = 0, and the floor's trigger is called by hand.
key.transform.position = new Vector3(6, 0.25f, 1.5f);
key.GetComponent<Item>().OnTriggerEnter(Scenes.Get<BoxCollider>("Suelo"));
Say($"the key lands: Mr Meat goes to {GameObject.Find("MrMeatGo").transform.position}");
// At most 3000 frames, which is 60 seconds at 0.02 seconds each; seePlayer is read before and
// after each frame, so the line prints only on a frame where it turns true.
for (int i = 0; i < 3000 && !player.dead; i++)
{
    var saw = meat.seePlayer;
    Scenes.Frame();
    if (!saw && meat.seePlayer) Say($"Mr Meat sees the player: chase music at {meat.couchMusic.volume}, music at {meat.normalMusic.volume}");
}
Say($"Mr Meat catches the player: dead {player.dead}, camera's Dead trigger {Scenes.Get<Animator>("AnimCam").GetBool("Dead")}");
var camAnim = Scenes.Get<CamAnim>("AnimCam");
// The stub Animator plays no clips, so the death animation's events are called here by hand.
camAnim.DeadSound();
camAnim.ResetPlayerPos();
camAnim.ResetGameplay();
Scenes.Frame();
Say($"the death animation's events: player at {player.transform.position}, dead {player.dead}, Mr Meat at {meat.transform.position}");

var finalKey = Scenes.Get<UbicadorAleatorioDeItems>("Ubicador").item;
Scenes.WalkTo(finalKey.position.x);
Scenes.Press(KeyCode.E);
Say($"walked to x = {player.transform.position.x:F1}, E: in hand {player.item.name}");
Scenes.WalkTo(21);
Scenes.Press(KeyCode.E);
Say("walked to the final door, E");
Scenes.Get<Ending>("Ending").GoTitle();
Scenes.Frame();
Say("the ending's button");
return 0;

static void Say(string what) => Console.WriteLine($"[{Scenes.current}] {what}");
