/*
 * Wraps Unity's touch-screen keyboard behind a static instance set in Start, and keeps the last
 * opened keyboard so other code can query or close it.
 */
using UnityEngine;

public class InputHandler: MonoBehaviour
{

	public static InputHandler iIH;

	public TouchScreenKeyboard tsKeyboard;
	// Use this for initialization
	void Start()
	{
		iIH = this;
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public TouchScreenKeyboard ActiveKeyboard()
	{
		return tsKeyboard;
	}

	public TouchScreenKeyboard OpenKeyboard(string inputString)
	{
		// Opens the default keyboard with autocorrection and multiline on and secure entry off.
		tsKeyboard = TouchScreenKeyboard.Open(inputString, TouchScreenKeyboardType.Default, true, true, false);
		return tsKeyboard;
	}

	public void closeKeyboard()
	{
		// Requires OpenKeyboard to have been called first.
		tsKeyboard.active = false;
	}
}
