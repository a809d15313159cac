/*
 * Plays the level1 and tutorial scenes through Host by starting a scene, holding keys, touching
 * named objects, waiting and placing objects, and then checks HUD texts, counts of clones by name,
 * sprites, animator flags and component fields. Each test loads its scene first, so the name-based
 * helpers below read whatever that load created. Some checks read static state that outlives a
 * test: Time.timeScale, touch_input_drag.speed, and Console.Error, which one test swaps and then
 * restores.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The two levels, played through the example's scenes as the host runs them.
public class LevelTests
{
	/// <summary>
	/// Get and Count pass straight to MenuTests; Text reads the text of the TextMesh that Get finds
	/// under the name.
	/// </summary>
	static T Get<T> (string name) { return MenuTests.Get<T> (name); }
	static int Count (string name) { return MenuTests.Count (name); }
	static string Text (string name) { return Get<TextMesh> (name).text; }
	/// <summary>
	/// The world position is set with z forced to 0. The transform is returned so that a caller can
	/// set its rotation in the same statement, as several tests do.
	/// </summary>
	static Transform Put (string name, float x, float y)
	{
		Transform t = Host.Find (name).transform;
		t.position = new Vector3 (x, y, 0);
		return t;
	}

	/// <summary>
	/// Every test except the tutorial one starts here, with level1 loaded and the PlayerController
	/// taken from the object named Player.
	/// </summary>
	static PlayerController Level ()
	{
		Host.Start ("level1");
		return Get<PlayerController> ("Player");
	}

	[Fact]
	public void The_player_moves_with_keys_and_direction_buttons_and_stops_on_release ()
	{
		Transform player = Level ().transform;
		// Holding W moves the player up and turns it to face up. If the speed is steady, a y of
		// 1.2 after a count of 20 is 0.06 per step.
		Host.Hold (KeyCode.W, 20);
		Assert.Equal (1.2f, player.position.y, 2);
		Assert.Equal (1f, player.up.y, 3);
		// The left button, touched for 10, gives -0.6, the same 0.06 per step as the key, and
		// turns the player to face left.
		Host.Touch ("left_btn", 10);
		Assert.Equal (-0.6f, player.position.x, 2);
		Assert.Equal (-1f, player.up.x, 3);
		// Nothing is held during this wait, so x staying at -0.6 shows that the player stops once
		// input ends.
		Host.Wait (10);
		Assert.Equal (-0.6f, player.position.x, 2);
	}

	[Fact]
	public void The_hud_shows_the_counts_holds_hp_to_max_and_the_player_explodes_at_zero ()
	{
		PlayerController pc = Level ();
		// 150 is above the maximum, and the text reading 100 one wait later shows the value held
		// there.
		pc.HealthManager.CurHP = 150;
		Host.Wait (1);
		Assert.Equal ("100", Text ("HP"));
		Assert.Equal ("0", Text ("Keys"));
		Assert.False (Get<Animator> ("Defeat").GetBool ("PlayAnim"));
		// After a negative HP the player object is gone, the HP text reads 0 rather than -20, and
		// one explosion clone and the Defeat flag mark the death.
		pc.HealthManager.CurHP = -20;
		Host.Wait (2);
		Assert.Null (GameObject.Find ("Player"));
		Assert.Equal ("0", Text ("HP"));
		Assert.Equal (1, Count ("explosion(Clone)"));
		Assert.True (Get<Animator> ("Defeat").GetBool ("PlayAnim"));
	}

	[Fact]
	public void Space_fires_at_the_fire_rate_and_bullets_hurt_both_enemy_kinds ()
	{
		Level ();
		Put ("Player", 4, 2);
		// Two bullet clones after holding Space for 50 show how far the fire rate spaces the
		// shots.
		Host.Hold (KeyCode.Space, 50);
		Assert.Equal (2, Count ("bullet(Clone)"));
		Host.Wait (50);
		// Euler(0, 0, 180) turns the player's up to point down, toward the enemy placed at y -8
		// below it; a single one-count press then fires one aimed shot.
		Put ("Player", 0, -5.5f).rotation = Quaternion.Euler (0, 0, 180);
		Put ("enemy", 0, -8);
		Host.Hold (KeyCode.Space, 1);
		Host.Wait (25);
		Assert.Equal (20, Get<EnemyAI> ("enemy").health);
		// The identity rotation faces the player up again, toward the turret enemy from (-8, 3.5).
		Put ("Player", -8, 3.5f).rotation = Quaternion.identity;
		Host.Hold (KeyCode.Space, 1);
		Host.Wait (25);
		Assert.Equal (10, Get<EnemyAI_Turret> ("turret_enemy").health);
		Assert.Equal (2, Count ("bullet(Clone)"));
	}

	[Fact]
	public void A_bomb_turns_red_breaks_rocks_and_hurts_the_player_and_enemies ()
	{
		PlayerController pc = Level ();
		// With no bombs, E places nothing. Euler(0, 0, 90) turns up to -x, so the player faces
		// left for the second press.
		Host.Hold (KeyCode.E, 1);
		Assert.Equal (0, Count ("bomb(Clone)"));
		pc.ItemManager.Bomb = 1;
		Put ("Player", -3, 1).rotation = Quaternion.Euler (0, 0, 90);
		Host.Hold (KeyCode.E, 1);
		Assert.Equal (1, Count ("bomb(Clone)"));
		Host.Wait (1);
		Assert.Equal ("0", Text ("Bombs"));
		// The player drives off with D, and the waits give the bomb time to switch to its red
		// sprite.
		Host.Hold (KeyCode.D, 40);
		Host.Wait (65);
		Assert.Equal ("redbomb", Get<SpriteRenderer> ("bomb(Clone)").sprite.name);
		// The enemy is disabled, stopped and moved next to the bomb, so only the blast can remove
		// it; the player, now away, keeps all 100 HP.
		Get<EnemyAI> ("enemy").enabled = false;
		Get<Rigidbody2D> ("enemy").velocity = Vector2.zero;
		Put ("enemy", -3.8f, 2.5f);
		Host.Wait (60);
		Assert.Null (GameObject.Find ("rocks"));
		Assert.Null (GameObject.Find ("enemy"));
		Assert.Equal (100, pc.HealthManager.CurHP);
		// The second bomb is placed where the player stands, and the player object is gone after
		// 160.
		pc.ItemManager.Bomb = 1;
		Host.Hold (KeyCode.E, 1);
		Host.Wait (160);
		Assert.Null (GameObject.Find ("Player"));
	}

	[Fact]
	public void Pickups_add_gold_keys_bombs_and_health ()
	{
		PlayerController pc = Level ();
		// HP goes from 50 to 70 on the path to the right, so the health pickups there give 20 in
		// all. The last check shows that each picked-up object is gone.
		pc.HealthManager.CurHP = 50;
		Host.Hold (KeyCode.D, 130);
		Assert.Equal ("10", Text ("Gold"));
		Assert.Equal ("1", Text ("Keys"));
		Assert.Equal ("1", Text ("Bombs"));
		Assert.Equal ("70", Text ("HP"));
		Assert.Equal (0, Count ("gold") + Count ("key") + Count ("bomb_itm") + Count ("health_itm"));
	}

	[Fact]
	public void The_key_door_needs_a_key_and_spends_it ()
	{
		PlayerController pc = Level ();
		// Driving left into the door with no keys leaves it active and stops the player near x -1.
		// With 2 keys the door is removed and one key is spent.
		Host.Hold (KeyCode.A, 40);
		Assert.True (Host.Find ("door").active);
		Assert.Equal (-1f, pc.transform.position.x, 1);
		pc.ItemManager.keys = 2;
		Host.Hold (KeyCode.A, 10);
		Assert.Null (GameObject.Find ("door"));
		Assert.Equal (1f, pc.ItemManager.keys);
	}

	[Fact]
	public void The_red_button_opens_its_door_once_and_the_guide_follows ()
	{
		Level ();
		// The guide text moves one step after each action: moving, firing, going further up, and
		// then pressing the red button.
		Assert.Equal ("Note: Move the Joystick to move the tank", Text ("Guide"));
		Host.Hold (KeyCode.W, 1);
		Assert.Equal ("Note: Press the A button to fire projectile", Text ("Guide"));
		Host.Hold (KeyCode.Space, 1);
		Assert.Equal ("Note: Get pass the death block", Text ("Guide"));
		Host.Hold (KeyCode.W, 20);
		Assert.Equal ("Note: Press the Red button to activate the door", Text ("Guide"));
		Host.Hold (KeyCode.W, 20);
		Assert.False (Get<SpriteRenderer> ("blue_door").enabled);
		Assert.False (Host.Find ("blue_door").collider2D.enabled);
		Assert.Equal ("red_pressed", Get<SpriteRenderer> ("red_btn").sprite.name);
		Assert.Equal ("Get the star", Text ("Guide"));
		AudioSource sound = Get<sound_bank> ("BG_Sound").btn_activate_door;
		Assert.True (sound.isPlaying);
		// The sound is stopped by hand, and the player drives back down and over the button again;
		// silence afterwards shows that the button acts only once.
		sound.Stop ();
		Host.Hold (KeyCode.S, 40);
		Host.Hold (KeyCode.W, 40);
		Assert.False (sound.isPlaying);
	}

	[Fact]
	public void EnemyAI_patrols_engages_fires_halts_and_dies_with_a_drop ()
	{
		Level ();
		EnemyAI ai = Get<EnemyAI> ("enemy");
		// With no player near, the enemy patrols below x -0.3 within 20.
		Host.Wait (20);
		Assert.True (ai.transform.position.x < -0.3f);
		// With the player close, the enemy closes to about 2.5 within 60. After 45 more it has
		// fired, hurt the player and stands still.
		Put ("Player", 0, -5.2f);
		Host.Wait (60);
		Assert.Equal (2.5f, Vector3.Distance (ai.transform.position, Host.Find ("Player").transform.position), 1);
		Host.Wait (45);
		Assert.True (Host.Find ("Player").GetComponent<PlayerController> ().HealthManager.CurHP < 100);
		Assert.True (ai.WeaponManager.fired);
		Assert.Equal (0f, ai.rigidbody2D.velocity.magnitude);
		// At health 0 the enemy is removed after one wait, and a gold clone appears at exactly its
		// last position.
		ai.health = 0;
		Vector3 at = ai.transform.position;
		Host.Wait (1);
		Assert.Null (GameObject.Find ("enemy"));
		Assert.Equal (at, Host.Find ("gold(Clone)").transform.position);
	}

	[Fact]
	public void Ai_enemy_patrols_follows_and_fires_and_leaves_off_when_the_player_leaves ()
	{
		Level ();
		ai_enemy ai = Get<ai_enemy> ("ai_enemy");
		Host.Wait (20);
		Assert.True (ai.transform.position.x < -9.3f);
		// With the player near, the patrol turns off and the enemy holds about 2 away while
		// hurting the player. Moving the player to the origin turns the patrol back on and clears
		// target.
		Put ("Player", -9, -4.8f);
		Host.Wait (100);
		Assert.False (ai.waypoint_enabled);
		Assert.Equal (2f, Vector3.Distance (ai.transform.position, Host.Find ("Player").transform.position), 1);
		Assert.True (Get<PlayerController> ("Player").HealthManager.CurHP < 100);
		Put ("Player", 0, 0);
		Host.Wait (2);
		Assert.True (ai.waypoint_enabled);
		Assert.Null (ai.target);
		// The player dies while chased: the enemy and the turrets carry on without errors.
		Put ("Player", -9, -4.8f);
		Host.Wait (5);
		// The stub's Debug.Log writes to Console.Error, so a StringWriter takes its place while
		// the player dies and any text containing Exception is caught. The old writer is put back
		// before the check.
		System.IO.TextWriter stderr = System.Console.Error;
		System.IO.StringWriter log = new System.IO.StringWriter ();
		System.Console.SetError (log);
		Get<PlayerController> ("Player").HealthManager.CurHP = 0;
		Host.Wait (5);
		System.Console.SetError (stderr);
		Assert.DoesNotContain ("Exception", log.ToString ());
	}

	[Fact]
	public void EnemyAIold_patrols_with_its_finder_then_engages_and_fires ()
	{
		Level ();
		// The WayPointsFinder turns off one wait after the player comes near at (9, -5), and on
		// again one wait after the player leaves.
		WayPointsFinder finder = Get<WayPointsFinder> ("enemy_old");
		Host.Wait (20);
		Assert.True (finder.transform.position.x < 8.7f);
		Put ("Player", 9, -5);
		Host.Wait (1);
		Assert.False (finder.enabled);
		Host.Wait (100);
		Assert.True (Get<PlayerController> ("Player").HealthManager.CurHP < 100);
		Put ("Player", 0, 0);
		Host.Wait (1);
		Assert.True (finder.enabled);
	}

	[Fact]
	public void EnemyAI_Turret_aims_fires_faces_up_again_and_dies_with_a_drop ()
	{
		Level ();
		EnemyAI_Turret gun = Get<EnemyAI_Turret> ("turret_enemy");
		// The player at (-5, 6) lies in the +x direction, since the turret's up ends pointing
		// along +x; one enemy bullet clone exists after 60.
		Put ("Player", -5, 6);
		Host.Wait (60);
		Assert.Equal (1f, gun.transform.up.x, 2);
		Assert.Equal (1, Count ("enemy_bullet(Clone)"));
		Put ("Player", 0, 0);
		Host.Wait (1);
		Assert.Equal (1f, gun.transform.up.y, 3);
		// Negative health, not only zero, kills the turret, and its drop is a health item.
		gun.health = -5;
		Host.Wait (1);
		Assert.Null (GameObject.Find ("turret_enemy"));
		Assert.Equal (1, Count ("health_itm(Clone)"));
	}

	[Fact]
	public void Turret_aims_and_its_bullets_hurt_the_player_then_it_turns_back ()
	{
		PlayerController pc = Level ();
		// The turret's up ends mostly along -x toward the player at (5.2, 6), and after the player
		// leaves it turns back to mostly +x.
		Put ("Player", 5.2f, 6);
		Host.Wait (100);
		Assert.True (Get<turret> ("turret").transform.up.x < -0.9f);
		Assert.True (pc.HealthManager.CurHP < 100);
		Put ("Player", 0, 0);
		Host.Wait (100);
		Assert.True (Get<turret> ("turret").transform.up.x > 0.9f);
	}

	[Fact]
	public void A_wall_between_keeps_the_turret_from_firing ()
	{
		Level ();
		// At (8, 3.2) a wall lies between the player and the turret. No enemy bullet appears over
		// 150, and HP stays full.
		Put ("Player", 8, 3.2f);
		Host.Wait (150);
		Assert.Equal (0, Count ("enemy_bullet(Clone)"));
		Assert.Equal (100, Get<PlayerController> ("Player").HealthManager.CurHP);
	}

	[Fact]
	public void EnemyHealth_stays_in_range_and_dies_with_a_drop_at_zero ()
	{
		Level ();
		EnemyHealth eh = Get<EnemyHealth> ("enemy_hp");
		Host.Wait (1);
		// 80 is brought down to 50 one wait later, so 50 is the maximum here.
		eh.curHealth = 80;
		Host.Wait (1);
		Assert.Equal (50, eh.curHealth);
		// pos.y is measured from the top of the screen: Screen.height minus the camera's screen y
		// for the world point (-8, -2.2).
		Assert.Equal (Screen.height - Camera.main.WorldToScreenPoint (new Vector3 (-8, -2.2f, 0)).y, eh.pos.y, 2);
		// -70 from 50 takes health below zero. The object is removed and one gold clone is
		// dropped.
		eh.AddjustCurrentHealth (-70);
		Host.Wait (1);
		Assert.Null (GameObject.Find ("enemy_hp"));
		Assert.Equal (1, Count ("gold(Clone)"));
	}

	[Fact]
	public void The_star_pickup_and_the_goal_play_their_effects_and_stop_the_player ()
	{
		PlayerController pc = Level ();
		Put ("Player", -6, 1.5f);
		// Driving down from (-6, 1.5) reaches the star. The count check means two explosion and
		// blue flag clones in all.
		Host.Hold (KeyCode.S, 20);
		Assert.Null (GameObject.Find ("star_pickup"));
		Assert.Equal (1, Count ("explosion(Clone)") + Count ("blue_flag(Clone)") - 1);
		Assert.True (Get<sound_bank> ("BG_Sound").star_obtain.isPlaying);
		Put ("Player", 30, 1.5f);
		// Reaching the goal disables the controller and starts both animations. The last hold
		// shows that W then no longer moves the player.
		Host.Hold (KeyCode.W, 20);
		Assert.Null (GameObject.Find ("goal"));
		Assert.False (pc.enabled);
		Assert.True (Get<Animator> ("Victory").GetBool ("PlayAnim"));
		Assert.True (Get<Animator> ("return_btn").GetBool ("PlayAnim"));
		Vector3 at = pc.transform.position;
		Host.Hold (KeyCode.W, 20);
		Assert.Equal (at, pc.transform.position);
	}

	[Fact]
	public void The_area_gate_moves_the_player_and_eases_the_camera_there ()
	{
		Level ();
		// Touching the gate at (0, 6.4) puts the player at (30, 0, -0.6) after one wait, and the
		// camera eases to x above 29 over 60 while z stays -10.
		Put ("Player", 0, 6.4f);
		Host.Wait (1);
		Assert.Equal (new Vector3 (30, 0, -0.6f), Host.Find ("Player").transform.position);
		Host.Wait (60);
		Assert.True (Camera.main.transform.position.x > 29);
		Assert.Equal (-10f, Camera.main.transform.position.z);
	}

	[Fact]
	public void P_pauses_and_resumes_with_the_pause_screen ()
	{
		Transform player = Level ().transform;
		// P sets timeScale to 0. Since the stub's deltaTime is Step times timeScale, W held then
		// leaves y at 0; a second P gives 1 and removes pause_screen.
		Host.Hold (KeyCode.P, 1);
		Assert.Equal (0f, Time.timeScale);
		Assert.NotNull (GameObject.Find ("pause_screen"));
		Host.Hold (KeyCode.W, 10);
		Assert.Equal (0f, player.position.y);
		Host.Hold (KeyCode.P, 1);
		Assert.Equal (1f, Time.timeScale);
		Assert.Null (GameObject.Find ("pause_screen"));
	}

	[Fact]
	public void Restart_reloads_the_level_and_quit_quits ()
	{
		PlayerController pc = Level ();
		// Gold is set to 5 before each restart. A new PlayerController and a Gold text of 0
		// afterwards show that the level was loaded anew.
		pc.ItemManager.Gold = 5;
		Host.Touch ("Restart");
		Assert.NotSame (pc, Get<PlayerController> ("Player"));
		Assert.Equal ("0", Text ("Gold"));
		Get<PlayerController> ("Player").ItemManager.Gold = 5;
		Host.Touch ("restart_btn");
		Assert.Equal ("0", Text ("Gold"));
		Host.Touch ("Quit");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void The_tutorial_walks_from_moving_to_the_trophy ()
	{
		Host.Start ("tutorial");
		// Each message appears after the action before it: driving, A, the enemy's death, the bomb
		// picked up from just below its drop, B near the rocks, and the drive to the trophy.
		Assert.Equal ("Move the Joystick to run the Tank", Text ("Message"));
		Assert.Null (GameObject.Find ("enemy"));
		Host.Hold (KeyCode.D, 30);
		Assert.Equal ("Press A to fire your weapon", Text ("Message"));
		Host.Touch ("A_btn");
		Assert.Equal ("Destroy the enemy", Text ("Message"));
		Get<EnemyAI> ("enemy").health = 0;
		Host.Wait (3);
		Assert.Equal ("Get the bomb", Text ("Message"));
		Vector3 drop = Host.Find ("bomb_itm(Clone)").transform.position;
		Put ("Player", drop.x, drop.y - 1.2f);
		Host.Hold (KeyCode.W, 10);
		Assert.Equal ("Blow the rocks using the bomb", Text ("Message"));
		// Euler(0, 0, -90) turns up to +x, so the player faces right from (2, -3) when B places
		// the bomb, then drives left with A to get clear.
		Put ("Player", 2, -3).rotation = Quaternion.Euler (0, 0, -90);
		Host.Touch ("B_btn");
		Host.Hold (KeyCode.A, 40);
		Host.Wait (120);
		Assert.Null (GameObject.Find ("rocks"));
		Assert.Equal ("Get the Trophy", Text ("Message"));
		Host.Hold (KeyCode.D, 100);
		Assert.Equal ("Congratulation You Completed the level", Text ("Message"));
	}

	[Fact]
	public void Dragging_follows_the_mouse_only_while_speed_is_above_zero ()
	{
		Level ();
		// touch_input_drag.speed is static, so setting it to 0 also holds for whatever runs later
		// in the same process.
		Host.Drag ("drag_box", 2, -1);
		Assert.Equal (2f, Host.Find ("drag_box").transform.position.x, 1);
		Assert.Equal (-1f, Host.Find ("drag_box").transform.position.y, 1);
		touch_input_drag.speed = 0;
		Host.Drag ("drag_box", 5, 2);
		Assert.Equal (2f, Host.Find ("drag_box").transform.position.x, 1);
	}

	[Fact]
	public void Hearts_lie_in_rows_and_show_partial_health ()
	{
		Level ();
		Health health = Get<Health> ("hearts");
		GUITexture[] hearts = Engine.Objects.Where (o => o.name == "heart(Clone)").Select (o => o.GetComponent<GUITexture> ()).ToArray ();
		// Three hearts: the second sits 36 to the right of the first, and the third starts a new
		// row 32 below.
		Assert.Equal (new[] { 0f, 36f, 0f }, hearts.Select (h => h.pixelInset.x));
		Assert.Equal (new[] { 0f, 0f, -32f }, hearts.Select (h => h.pixelInset.y));
		health.modifyHealth (-5);
		Assert.Equal (new[] { "heart4", "heart4", "heart2" }, hearts.Select (h => h.texture.name));
		// -100 leaves currentHealth at 0, not below it, and every heart shows heart0.
		health.modifyHealth (-100);
		Assert.Equal (0, health.currentHealth);
		Assert.Equal (new[] { "heart0", "heart0", "heart0" }, hearts.Select (h => h.texture.name));
		// 12 per heart over 5 images: 11 left in the second heart shows the fullest image.
		health.healthPerHeart = 12;
		health.modifyHealth (23);
		Assert.Equal (new[] { "heart4", "heart4", "heart0" }, hearts.Select (h => h.texture.name));
	}

	[Fact]
	public void Opacity_sets_the_alpha_and_a_finished_effect_is_removed ()
	{
		PlayerController pc = Level ();
		// faded starts with alpha 0.5. The explosion clone exists after 20 and is gone 10 later,
		// 30 in all.
		Assert.Equal (0.5f, Get<SpriteRenderer> ("faded").color.a);
		Object.Instantiate (pc.explosion, Vector3.zero, Quaternion.identity);
		Host.Wait (20);
		Assert.Equal (1, Count ("explosion(Clone)"));
		Host.Wait (10);
		Assert.Equal (0, Count ("explosion(Clone)"));
	}
}
