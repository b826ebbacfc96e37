/*
 * Shows VelcomeMessage and an Ok button stacked in a GUILayout area covering the middle half of
 * the screen.
 */
using UnityEngine;


[System.Serializable]
public class VelcomeMessageMenu {

	   
	public string VelcomeMessage;


    public void OnGUI()
    {
        GUILayout.BeginArea(new Rect(Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.5f));
        GUILayout.BeginVertical();

        GUILayout.Label(VelcomeMessage);

        // The button is at least 5% of the screen height tall.
        if (GUILayout.Button("Ok", GUILayout.MinHeight(Screen.height * 0.05f)))
        {
			
			Debug.Log("TODO: Implement going to the main screen through GameManager");
        }

        // The End calls must match the Begin calls in reverse order every frame for GUILayout to
        // stay balanced.
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
}
