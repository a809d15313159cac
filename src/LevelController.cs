using UnityEngine;

/// <summary>
/// Progress flags, 0 or 1. Each lives in PlayerPrefs under its own name, so what one scene's
/// controller is given, the next scene's controller reads.
/// </summary>
public class LevelController : MonoBehaviour {

	public int tutorial_complete { get { return PlayerPrefs.GetInt ("tutorial_complete"); } set { PlayerPrefs.SetInt ("tutorial_complete", value); } }
	public int lvl1_complete { get { return PlayerPrefs.GetInt ("lvl1_complete"); } set { PlayerPrefs.SetInt ("lvl1_complete", value); } }
	public int lvl2_complete { get { return PlayerPrefs.GetInt ("lvl2_complete"); } set { PlayerPrefs.SetInt ("lvl2_complete", value); } }
	public int lvl3_complete { get { return PlayerPrefs.GetInt ("lvl3_complete"); } set { PlayerPrefs.SetInt ("lvl3_complete", value); } }
	public int lvl4_complete { get { return PlayerPrefs.GetInt ("lvl4_complete"); } set { PlayerPrefs.SetInt ("lvl4_complete", value); } }
	public int lvl5_complete { get { return PlayerPrefs.GetInt ("lvl5_complete"); } set { PlayerPrefs.SetInt ("lvl5_complete", value); } }
	public int lvl6_complete { get { return PlayerPrefs.GetInt ("lvl6_complete"); } set { PlayerPrefs.SetInt ("lvl6_complete", value); } }
	public int lvl7_complete { get { return PlayerPrefs.GetInt ("lvl7_complete"); } set { PlayerPrefs.SetInt ("lvl7_complete", value); } }
	public int lvl8_complete { get { return PlayerPrefs.GetInt ("lvl8_complete"); } set { PlayerPrefs.SetInt ("lvl8_complete", value); } }
	public int lvl9_complete { get { return PlayerPrefs.GetInt ("lvl9_complete"); } set { PlayerPrefs.SetInt ("lvl9_complete", value); } }
	public int lvl10_complete { get { return PlayerPrefs.GetInt ("lvl10_complete"); } set { PlayerPrefs.SetInt ("lvl10_complete", value); } }
	public int lvl11_complete { get { return PlayerPrefs.GetInt ("lvl11_complete"); } set { PlayerPrefs.SetInt ("lvl11_complete", value); } }
	public int lvl12_complete { get { return PlayerPrefs.GetInt ("lvl12_complete"); } set { PlayerPrefs.SetInt ("lvl12_complete", value); } }
	public int lvl13_complete { get { return PlayerPrefs.GetInt ("lvl13_complete"); } set { PlayerPrefs.SetInt ("lvl13_complete", value); } }
	public int lvl14_complete { get { return PlayerPrefs.GetInt ("lvl14_complete"); } set { PlayerPrefs.SetInt ("lvl14_complete", value); } }
	public int lvl15_complete { get { return PlayerPrefs.GetInt ("lvl15_complete"); } set { PlayerPrefs.SetInt ("lvl15_complete", value); } }
}
