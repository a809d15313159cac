/*
 * Plays the example's menu and level scenes through the Host, touching named objects and waiting
 * set counts, then checks the loaded scene, quit flag, audio, sprites and components. Each test
 * starts its own scene, but all read static state such as Application and Input, which is why
 * parallel runs are turned off. Waits bracket each load: one count before it still shows the old
 * scene, and a later one shows the new.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The menus, played through the example's scenes as the host runs them.
public class MenuTests
{
	internal static T Get<T> (string name) { return Host.Find (name).GetComponent<T> (); }
	/// <summary>
	/// Matches names exactly, so an object made by instantiating is counted only under its
	/// "(Clone)" name.
	/// </summary>
	internal static int Count (string name) { return Engine.Objects.Count (o => o.name == name); }

	[Fact]
	public void Intro_waits_and_fades_before_loading_the_main_menu ()
	{
		Host.Start ("intro");
		// The intro is still loaded after 155 waits and has switched by 170, so the load lands
		// between those two totals.
		Host.Wait (155);
		Assert.Equal ("intro", Application.loadedLevelName);
		Host.Wait (15);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Next_and_back_play_their_sound_and_fade_into_their_scene ()
	{
		Host.Start ("MainMenu");
		Host.Touch ("level_select_btn");
		// The sound starts on the same step as the touch, before any wait, while the scene change
		// comes only between 80 and 100 waits.
		Assert.True (Get<sound_bank> ("BG_Sound").btn_menu_next.isPlaying);
		Host.Wait (80);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Host.Wait (20);
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
		Host.Touch ("back_btn");
		Assert.True (Get<sound_bank> ("BG_Sound").btn_menu_back.isPlaying);
		Host.Wait (100);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Quit_waits_for_its_sound_and_the_fade ()
	{
		Host.Start ("MainMenu");
		Host.Touch ("quit_btn");
		Host.Wait (80);
		// Quitting is held back like a scene load and only happens between 80 and 100 waits.
		Assert.False (Application.hasQuit);
		Host.Wait (20);
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void Credits_open_and_close_and_cover_the_menu_buttons ()
	{
		Host.Start ("MainMenu");
		Host.Touch ("creditsButton");
		Assert.True (Host.Find ("credit_panel").renderer.enabled);
		// With the credits panel open, this touch doesn't quit; the panel is shown closed
		// afterwards and opens again on the next credits touch.
		Host.Touch ("quit_btn");
		Host.Wait (100);
		Assert.False (Application.hasQuit);
		Assert.False (Host.Find ("credit_panel").renderer.enabled);
		Host.Touch ("creditsButton");
		Assert.True (Host.Find ("credit_panel").renderer.enabled);
	}

	[Fact]
	public void Sound_toggle_pauses_and_resumes_the_music_and_stays_one_across_loads ()
	{
		Host.Start ("MainMenu");
		Host.Touch ("sound_btn");
		Assert.False (Host.Find ("BG_Sound").audio.isPlaying);
		Assert.Equal ("sound_mute", Get<SpriteRenderer> ("sound_btn").sprite.name);
		Host.Touch ("sound_btn");
		Assert.True (Host.Find ("BG_Sound").audio.isPlaying);
		Assert.Equal ("sound_on", Get<SpriteRenderer> ("sound_btn").sprite.name);
		Host.Touch ("level_select_btn");
		Host.Wait (100);
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
		// After the load, the sound objects still number one each and the music keeps playing.
		Assert.Single (Object.FindObjectsOfType (typeof (sound_bank)));
		Assert.Single (Object.FindObjectsOfType (typeof (sound_setup)));
		Assert.True (Host.Find ("BG_Sound").audio.isPlaying);
	}

	[Fact]
	public void A_locked_level_does_nothing_and_skipping_the_tutorial_opens_level_one ()
	{
		Host.Start ("LevelSelect");
		// Level 1 shows the lock sprite and ignores touches until the tutorial is skipped.
		Assert.Equal ("lock", Get<SpriteRenderer> ("level1_btn").sprite.name);
		Host.Touch ("level1_btn");
		Host.Wait (100);
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
		Host.Touch ("skip_tutorial_btn");
		Assert.False (Get<SpriteRenderer> ("tutorial_btn").enabled);
		Assert.Equal ("level1", Get<SpriteRenderer> ("level1_btn").sprite.name);
		Assert.Equal ("lock", Get<SpriteRenderer> ("level2_btn").sprite.name);
		Host.Touch ("level1_btn");
		Host.Wait (70);
		Assert.Equal ("level1", Application.loadedLevelName);
	}

	[Fact]
	public void The_tutorial_button_loads_the_tutorial ()
	{
		Host.Start ("LevelSelect");
		Host.Touch ("tutorial_btn");
		Host.Wait (70);
		Assert.Equal ("tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void Finishing_a_level_is_read_by_the_next_scenes_level_controller ()
	{
		Host.Start ("level1");
		Host.Touch ("return_btn");
		Host.Wait (100);
		Assert.Equal ("LevelSelect", Application.loadedLevelName);
		// In the scene loaded after finishing level 1, the new LevelController reads lvl2_complete
		// as 1 and lvl1_complete as 0, and the level 2 button shows its own sprite.
		Assert.Equal (1, Get<LevelController> ("LevelController").lvl2_complete);
		Assert.Equal (0, Get<LevelController> ("LevelController").lvl1_complete);
		Assert.Equal ("level2", Get<SpriteRenderer> ("level2_btn").sprite.name);
		Host.Touch ("level2_btn");
		Host.Wait (70);
		Assert.Equal ("level2", Application.loadedLevelName);
	}

	[Fact]
	public void Touches_reach_the_object_under_them_as_down_stay_up_and_exit ()
	{
		Host.Start ("level1");
		WeaponController weapon = Get<WeaponController> ("Player");
		// Once this touch is over, fireWhat is 0 again while at least one bullet clone exists.
		Host.Touch ("A_btn", 3);
		Assert.Equal (0, weapon.fireWhat);
		Assert.True (Count ("bullet(Clone)") > 0);
		Vector2 on = Camera.main.WorldToScreenPoint (Host.Find ("A_btn").transform.position);
		// Touches are set by hand at the button's screen point: Began sets fireWhat to 1,
		// Stationary keeps it, and a move to the screen origin clears it to 0.
		Input.touches = new[] { new UnityEngine.Touch { position = on, phase = TouchPhase.Began } };
		Host.Wait (1);
		Assert.Equal (1, weapon.fireWhat);
		Input.touches = new[] { new UnityEngine.Touch { position = on, phase = TouchPhase.Stationary } };
		Host.Wait (1);
		Assert.Equal (1, weapon.fireWhat);
		Input.touches = new[] { new UnityEngine.Touch { position = Vector2.zero, phase = TouchPhase.Moved } };
		Host.Wait (1);
		Assert.Equal (0, weapon.fireWhat);
		// Two fingers held on two buttons: neither is told the touch left it.
		ExitCounter fire = Host.Find ("A_btn").AddComponent<ExitCounter> ();
		Vector2 left = Camera.main.WorldToScreenPoint (Host.Find ("left_btn").transform.position);
		// Both fingers share one phase each step: Began once, then Stationary twice.
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Stationary }) {
			Input.touches = new[] { new UnityEngine.Touch { position = left, phase = phase }, new UnityEngine.Touch { position = on, phase = phase } };
			Host.Wait (1);
		}
		Assert.Equal (0, fire.exits);
	}

	class ExitCounter : MonoBehaviour
	{
		public int exits;
		void OnTouchExit () { exits++; }
	}
}
