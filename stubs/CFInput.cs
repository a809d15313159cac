// Stands in for the touch-controls asset's static input class CFInput: its keys read the engine
// stand-in's Input.
using UnityEngine;

public static class CFInput
{
	public static bool GetKey (KeyCode key)
	{
		return Input.GetKey (key);
	}

	public static bool GetKeyDown (KeyCode key)
	{
		return Input.GetKeyDown (key);
	}
}
