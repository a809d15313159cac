// The scenes the scripts load, built in code with just the objects their scripts find or
// reference. Art is blank: a named Sprite or Texture with nothing in it.
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		Engine.Register ("intro", Intro);
		Engine.Register ("MainMenu", MainMenu);
		Engine.Register ("LevelSelect", LevelSelect);
		Engine.Register ("tutorial", Tutorial);
		Engine.Register ("level1", () => Level ("level1"));
		Engine.Register ("level2", () => Level ("level2"));
	}

	static void Intro ()
	{
		GameObject cam = new GameObject ("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera> ();
		cam.AddComponent<FadeInScene> ();
		new GameObject ("intro").AddComponent<intro> ();
	}

	static void MainMenu ()
	{
		Common ();
		Button ("level_select_btn", 0, 1, null).AddComponent<btn_> ().Set (b => { b.level = "LevelSelect"; b.next_sfx = true; });
		Button ("quit_btn", 0, -1, null).AddComponent<btn_> ().quit = true;
		credits open = Button ("creditsButton", 0, -3, null).AddComponent<credits> ();
		// The panel lies nearer the camera than the buttons and covers them.
		GameObject panel = Button ("credit_panel", 0, 0, null);
		panel.transform.position = new Vector3 (0, 0, -1);
		panel.GetComponent<Collider> ().size = new Vector3 (10, 8, 1);
		panel.AddComponent<TextMesh> ().text = "Credits: made by the tank team";
		credits close = panel.AddComponent<credits> ();
		close.credit_menu = true;
		close.credit = open.credit = panel;
		open.credit_btn = true;
		sound_setup toggle = Button ("sound_btn", 6, -4.5f, null).AddComponent<sound_setup> ();
		toggle.sound_on = Art ("sound_on");
		toggle.sound_mute = Art ("sound_mute");
	}

	static void LevelSelect ()
	{
		Common ();
		LevelButton ("tutorial_btn", -4, 2, 0, "tutorial");
		LevelButton ("skip_tutorial_btn", -4, 0, -1, "");
		LevelButton ("level1_btn", 0, 2, 1, "level1");
		LevelButton ("level2_btn", 4, 2, 2, "level2");
		Button ("back_btn", 0, -3, null).AddComponent<btn_> ().Set (b => { b.level = "MainMenu"; b.back_sfx = true; });
	}

	static void LevelButton (string name, float x, float y, int number, string load)
	{
		lvl_btn b = Button (name, x, y, null).AddComponent<lvl_btn> ();
		b.LevelNumber = number;
		b.lvl_load = load;
		b.Lock = Art ("lock");
		b.open = Art ("level" + number);
		b.GetComponent<SpriteRenderer> ().sprite = Art (name);
	}

	// The camera, the music with its sound bank, and the progress flags, as every scene has them.
	static Transform Common ()
	{
		GameObject cam = new GameObject ("Main Camera") { tag = "MainCamera" };
		cam.transform.position = new Vector3 (0, 0, -10);
		cam.AddComponent<Camera> ();
		cam.AddComponent<TouchInput> ().touchInputMask = 1;
		cam.AddComponent<FadeInScene> ().fadeOutTexture = new Texture { name = "black" };
		GameObject music = new GameObject ("BG_Sound");
		Sound (music, "music", 60).loop = true;
		music.audio.Play ();
		sound_bank bank = music.AddComponent<sound_bank> ();
		bank.btn_menu_next = Sound (music, "btn_menu_next", 0.5f);
		bank.btn_menu_back = Sound (music, "btn_menu_back", 0.5f);
		bank.death = Sound (music, "death", 1);
		bank.fire = Sound (music, "fire", 0.2f);
		bank.lazer = Sound (music, "lazer", 0.2f);
		bank.moving = Sound (music, "moving", 1);
		bank.player_explode = Sound (music, "player_explode", 1);
		bank.projectile_explode = Sound (music, "projectile_explode", 0.3f);
		bank.star_obtain = Sound (music, "star_obtain", 1);
		bank.victory = Sound (music, "victory", 2);
		bank.btn_activate_door = Sound (music, "btn_activate_door", 0.5f);
		new GameObject ("LevelController").AddComponent<LevelController> ();
		return cam.transform;
	}

	static AudioSource Sound (GameObject on, string clip, float length)
	{
		AudioSource source = on.AddComponent<AudioSource> ();
		source.clip = new AudioClip { name = clip, length = length };
		return source;
	}

	static Sprite Art (string name) { return new Sprite { name = name }; }

	static T Set<T> (this T script, System.Action<T> set) { set (script); return script; }

	static GameObject Make (string name, float x, float y, Transform parent, string sprite)
	{
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, parent == null || parent.GetComponent<Camera> () == null ? 0 : 10);
		if (sprite != null) go.AddComponent<SpriteRenderer> ().sprite = Art (sprite);
		return go;
	}

	// An on-screen control: a sprite with a box that touches find.
	static GameObject Button (string name, float x, float y, Transform parent)
	{
		GameObject go = Make (name, x, y, parent, name);
		go.AddComponent<Collider> ();
		return go;
	}

	static GameObject Text (string name, float x, float y, Transform parent, string text)
	{
		GameObject go = Make (name, x, y, parent, null);
		go.AddComponent<TextMesh> ().text = text;
		return go;
	}

	static Collider2D Circle (GameObject go, float radius, bool trigger)
	{
		Collider2D c = go.AddComponent<Collider2D> ();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static GameObject Body (string name, float x, float y, string tag)
	{
		GameObject go = Make (name, x, y, null, name);
		go.tag = tag;
		go.AddComponent<Rigidbody2D> ();
		Circle (go, 0.5f, false);
		go.AddComponent<Animator> ();
		return go;
	}

	static Transform Muzzle (GameObject on) { return Make ("muzzle", 0, 0.8f, on.transform, null).transform; }

	static GameObject Waypoints (string name, params float[] xy)
	{
		GameObject parent = Make (name, 0, 0, null, null);
		for (int i = 0; i < xy.Length; i += 2) Make (name + i / 2, xy[i], xy[i + 1], null, null).transform.parent = parent.transform;
		return parent;
	}

	// Pickups, as placed in a level or dropped by an enemy.
	static GameObject Gold (float x, float y) { GameObject go = Make ("gold", x, y, null, "gold"); Circle (go, 0.3f, false); go.AddComponent<Gold_coin> ().GoldAmount = 10; return go; }
	static GameObject Key (float x, float y) { GameObject go = Make ("key", x, y, null, "key"); Circle (go, 0.3f, false); go.AddComponent<Key> (); return go; }
	static GameObject BombItem (float x, float y) { GameObject go = Make ("bomb_itm", x, y, null, "bomb_itm"); Circle (go, 0.3f, false); go.AddComponent<Bomb_Up> ().Amount = 1; return go; }
	static GameObject HealthItem (float x, float y) { GameObject go = Make ("health_itm", x, y, null, "health_itm"); Circle (go, 0.3f, false); go.AddComponent<Health_powerup> ().RestoreAmount = 20; return go; }

	sealed class Prefabs
	{
		public GameObject explosion, bullet, enemyBullet, bomb, gold, bombItem, healthItem, flag;
	}

	static Prefabs MakePrefabs ()
	{
		Prefabs p = new Prefabs ();
		p.explosion = Engine.Prefab (Make ("explosion", 0, 0, null, null));
		p.explosion.AddComponent<ParticleSystem> ().duration = 0.5f;
		p.explosion.AddComponent<ParticleSystemAutoDestroy> ();
		p.bullet = Engine.Prefab (Make ("bullet", 0, 0, null, "bullet"));
		p.bullet.AddComponent<Rigidbody2D> ();
		Circle (p.bullet, 0.1f, false);
		p.bullet.AddComponent<bulletmover> ().Set (b => { b.speed = 8; b.Explosion = p.explosion; });
		p.enemyBullet = Engine.Prefab (Make ("enemy_bullet", 0, 0, null, "enemy_bullet"));
		p.enemyBullet.AddComponent<Rigidbody2D> ();
		Circle (p.enemyBullet, 0.1f, false);
		p.enemyBullet.AddComponent<Enemy_BulletMover> ().Set (b => { b.speed = 5; b.damage = 10; b.explosion = p.explosion; });
		p.bomb = Engine.Prefab (Make ("bomb", 0, 0, null, "bomb"));
		p.bomb.tag = "Bomb";
		p.bomb.AddComponent<Rigidbody2D> ();
		Circle (p.bomb, 1.5f, true);
		p.bomb.AddComponent<bomb> ().Set (b => { b.timer = 2; b.redbomb = Art ("redbomb"); b.explosion = p.explosion; });
		p.gold = Engine.Prefab (Gold (0, 0));
		p.bombItem = Engine.Prefab (BombItem (0, 0));
		p.healthItem = Engine.Prefab (HealthItem (0, 0));
		p.flag = Engine.Prefab (Make ("blue_flag", 0, 0, null, "blue_flag"));
		return p;
	}

	// The player with its HUD, weapon and the on-screen controls; the goal with its texts.
	static PlayerController Player (float x, float y, Transform cam, Prefabs p)
	{
		GameObject player = Body ("Player", x, y, "Player");
		PlayerController pc = player.AddComponent<PlayerController> ();
		pc.speed = 3;
		pc.damage = 10;
		pc.explosion = p.explosion;
		pc.HealthManager = new HealthManager { MaxHP = 100, CurHP = 100, hp_txt = Text ("HP", -6, 4.5f, cam, "") };
		pc.ItemManager = new ItemManager {
			gold_txt = Text ("Gold", -4, 4.5f, cam, ""), bomb_txt = Text ("Bombs", -2, 4.5f, cam, ""), key_txt = Text ("Keys", 0, 4.5f, cam, "")
		};
		WeaponController wc = player.AddComponent<WeaponController> ();
		wc.fireRate = 0.5f;
		wc.fireRateBomb = 1;
		wc.ammo = p.bullet;
		wc.bomb = p.bomb;
		wc.source = Muzzle (player);
		string[] names = { "up_btn", "down_btn", "left_btn", "right_btn" };
		float[] xy = { -5, -2.5f, -5, -4.5f, -6, -3.5f, -4, -3.5f };
		for (int i = 0; i < 4; i++) {
			int direction = i + 1;
			Button (names[i], xy[2 * i], xy[2 * i + 1], cam).AddComponent<btn> ().Set (b => { b.usedirectionbtn = true; b.directionVal = direction; });
		}
		Button ("A_btn", 5, -4, cam).AddComponent<btn> ().usefirebtn = true;
		Button ("B_btn", 6, -3, cam).AddComponent<btn> ().usebombbtn = true;
		return pc;
	}

	static Star Goal (string name, float x, float y, Transform cam, GameObject player, int completes, string levelName)
	{
		GameObject goal = Make (name, x, y, null, name);
		Circle (goal, 0.5f, false);
		Star star = goal.AddComponent<Star> ();
		star.player = player;
		star.Victory_txt = Text ("Victory", 0, 1, cam, "Victory!");
		star.Victory_return = Button ("return_btn", 0, -1, cam);
		star.Victory_return.AddComponent<TextMesh> ().text = "Return to level select";
		star.Defeat = Text ("Defeat", 0, 1, cam, "Defeat - your tank was destroyed");
		foreach (GameObject go in new[] { star.Victory_txt, star.Victory_return, star.Defeat }) go.AddComponent<Animator> ();
		star.Victory_return.AddComponent<btn_> ().Set (b => { b.level = levelName; b.next_sfx = true; b.use_playerprefs = true; b.LC = new bool[16]; b.LC[completes] = true; });
		return star;
	}

	static void Tutorial ()
	{
		Transform cam = Common ();
		Prefabs p = MakePrefabs ();
		PlayerController pc = Player (0, -3, cam, p);
		GameObject area = Make ("tutorial", 0, -3, null, null);
		Circle (area, 1, true);
		tutorial tut = area.AddComponent<tutorial> ();
		tut.tutorial_msg_txt = Text ("Message", 0, 3.5f, cam, "");
		tut.Abtn = GameObject.Find ("A_btn");
		tut.Bbtn = GameObject.Find ("B_btn");
		foreach (btn b in new[] { tut.Abtn.GetComponent<btn> (), tut.Bbtn.GetComponent<btn> () }) { b.tutorial = true; b.tut_txt = area; }
		EnemyAI enemy = Enemy ("enemy", 0, 2.5f, 4, p, Waypoints ("enemy_path", 0, 2.5f), p.bombItem);
		enemy.distance2follow = 3;
		tut.Enemy = enemy.gameObject;
		GameObject rocks = Make ("rocks", 3.5f, -3, null, "rocks");
		rocks.tag = "BreakableWalls";
		Circle (rocks, 0.5f, false);
		tut.trophy = Goal ("trophy", 5.5f, -3, cam, pc.gameObject, 0, "LevelSelect").gameObject;
	}

	static EnemyAI Enemy (string name, float x, float y, float sight, Prefabs p, GameObject path, GameObject drop)
	{
		GameObject go = Body (name, x, y, "Enemy");
		Circle (go, sight, true);
		EnemyAI ai = go.AddComponent<EnemyAI> ();
		ai.speed = 1.5f;
		ai.health = 30;
		ai.explosion = p.explosion;
		ai.distance2follow = 2.5f;
		ai.WayPointManager = new WayPoint { WaypointParent = path };
		ai.WeaponManager = new Weapon { bullet = p.enemyBullet, fireRate = 3, delay = 2, source = Muzzle (go), Drops = new[] { drop } };
		return ai;
	}

	static void Level (string levelName)
	{
		Transform cam = Common ();
		Prefabs p = MakePrefabs ();
		PlayerController pc = Player (0, 0, cam, p);
		GameObject player = pc.gameObject;
		Button ("restart_btn", 6, 4, cam).AddComponent<btn> ().Set (b => { b.userestartbtn = true; b.level = levelName; });

		// Hearts in rows of two, from a template kept out of the scene.
		GameObject heart = Engine.Prefab (new GameObject ("heart"));
		heart.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 36, 32);
		Health health = Make ("hearts", 0.02f, 0.95f, null, null).AddComponent<Health> ();
		health.startHealth = 30;
		health.healthPerHeart = 10;
		health.maxHeartsOnRow = 2;
		health.heartGUI = heart.GetComponent<GUITexture> ();
		health.heartImages = new Texture[5];
		for (int i = 0; i < 5; i++) health.heartImages[i] = new Texture { name = "heart" + i };

		// Along the start row: pickups to the right; the key door, rocks and a star pickup to the left.
		Gold (2, 0);
		Key (3.5f, 0);
		BombItem (5, 0);
		HealthItem (6.5f, 0);
		Circle (Make ("door", -2, 0, null, "door"), 0.5f, false).gameObject.AddComponent<door> ();
		GameObject rocks = Make ("rocks", -4, 0, null, "rocks");
		rocks.tag = "BreakableWalls";
		Circle (rocks, 0.5f, false);
		GameObject star = Make ("star_pickup", -6, 0, null, "star");
		Circle (star, 0.4f, true);
		star.AddComponent<star_script> ().Set (s => { s.Explosion = p.explosion; s.blueflag = p.flag; });

		// Guides: movement and firing at the start, the blue door by the red button.
		GameObject guideText = Text ("Guide", 0, 3.5f, cam, "");
		Circle (Make ("guide", 0, 0, null, null), 1, true).gameObject.AddComponent<tutorila> ().Set (t => { t.guide_txt = guideText; t.step1 = true; });
		GameObject blueDoor = Make ("blue_door", 0, 5, null, "blue_door");
		Circle (blueDoor, 0.5f, false);
		GameObject red = Make ("red_btn", 0, 3, null, "red_up");
		Circle (red, 0.5f, true);
		red.AddComponent<door_btn> ().Set (d => { d.door = blueDoor; d.btn_up = Art ("red_up"); d.btn_pressed = Art ("red_pressed"); });
		Circle (Make ("guide_door", 0, 3, null, null), 1.5f, true).gameObject.AddComponent<tutorila> ().Set (t => { t.guide_txt = guideText; t.step4 = true; t.blue_door = blueDoor; });

		// Past the blue door a gate leads to the goal's area at x 30.
		GameObject gate = Make ("area_gate", 0, 7, null, null);
		Circle (gate, 0.5f, true);
		gate.AddComponent<ChangeAreaCam> ().Set (c => { c.CameraObject = cam.gameObject; c.xOffset = 30; c.speed = 5; c.player = player; c.PlayerXoffset = 30; });
		Goal ("goal", 30, 3, cam, player, 1, "LevelSelect");

		// Enemies below, each on its own patrol.
		EnemyAI enemy = Enemy ("enemy", 0, -8, 3, p, Waypoints ("enemy_path", -2, -8, 2, -8), p.gold);
		GameObject bombTrigger = Make ("bomb_trigger", 0, 0, null, null);
		bombTrigger.tag = "BombTrigger";
		bombTrigger.transform.parent = enemy.transform;
		bombTrigger.transform.localPosition = Vector3.zero;
		Circle (bombTrigger, 0.6f, true);
		bombTrigger.AddComponent<EnemonColisionBomb> ();

		GameObject chaser = Body ("ai_enemy", -9, -8, "Enemy");
		Circle (chaser, 3, true);
		chaser.AddComponent<ai_enemy> ().Set (a => {
			a.speed = 1.5f; a.Projectile = p.enemyBullet; a.muzzle = Muzzle (chaser); a.fireRate = 1; a.distance2follow = 2;
			a.WayPointManager = new WayPoint { WaypointParent = Waypoints ("ai_enemy_path", -11, -8, -7, -8) };
		});

		GameObject old = Body ("enemy_old", 9, -8, "Enemy");
		Circle (old, 3, true);
		old.AddComponent<WayPointsFinder> ().Set (w => { w.WaypointParent = Waypoints ("enemy_old_path", 7, -8, 11, -8); w.movementSpeed = 1.5f; });
		old.AddComponent<EnemyAIold> ().Set (e => { e.speed = 1.5f; e.explosion = p.explosion; e.bullet = p.enemyBullet; e.fireRate = 3; e.delay = 1; e.source = Muzzle (old); });

		// Turrets above: one in the open, one behind a wall on layer 8.
		GameObject gun = Make ("turret_enemy", -8, 6, null, "turret_enemy");
		gun.tag = "Enemy";
		Circle (gun, 0.5f, false);
		Circle (gun, 3, true);
		gun.AddComponent<EnemyAI_Turret> ().Set (t => {
			t.health = 20; t.explosion = p.explosion;
			t.WeaponManager = new WeaponM { bullet = p.enemyBullet, fireRate = 3, delay = 1, source = Muzzle (gun), Drops = new[] { p.healthItem } };
		});
		GameObject tower = Make ("turret", 8, 6, null, "turret");
		Circle (tower, 3, true);
		tower.AddComponent<turret> ().Set (t => { t.Projectile = p.enemyBullet; t.muzzle = Muzzle (tower); t.fireRate = 1; t.raycastmeters = 3; });
		GameObject wall = Make ("wall", 8, 4.3f, null, "wall");
		wall.layer = 8;
		Circle (wall, 0.5f, false);

		GameObject tough = Make ("enemy_hp", -8, -3, null, "enemy_hp");
		tough.tag = "Enemy";
		Circle (tough, 0.5f, false);
		tough.AddComponent<EnemyHealth> ().Set (e => { e.maxHealth = 50; e.UseHealthBar = true; e.aTexture = new Texture { name = "bar" }; e.yOffset = 0.8f; e.Drops = new[] { p.gold }; });

		// Pause with its screen; restart and quit pictures; a draggable box and a faded sprite.
		GameObject screen = Text ("pause_screen", 0, 0, cam, "PAUSED");
		screen.active = false;
		new GameObject ("pause").AddComponent<pause> ().PauseScrn = screen;
		GameObject restart = Make ("Restart", 0.9f, 0.9f, null, null);
		restart.AddComponent<GUITexture> ().Set (g => { g.pixelInset = new Rect (-32, -16, 64, 32); g.texture = new Texture { name = "restart" }; });
		restart.AddComponent<Restart> ().level = levelName;
		GameObject quitPicture = Make ("Quit", 0.9f, 0.8f, null, null);
		quitPicture.AddComponent<GUITexture> ().Set (g => { g.pixelInset = new Rect (-32, -16, 64, 32); g.texture = new Texture { name = "quit" }; });
		quitPicture.AddComponent<quit> ();
		GameObject box = Make ("drag_box", 4, -3, null, "box");
		box.layer = 2;
		box.AddComponent<Collider> ();
		box.AddComponent<touch_input_drag> ().speedDef = 5;
		Make ("faded", -4, -3, null, "faded").AddComponent<opacity_editor> ().alpha = 0.5f;
	}
}
