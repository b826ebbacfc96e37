using UnityEngine;
using System.Collections;

//signs the user in with UniLogin
public static class UniLoginHandler
{
	public static string Url = "http://127.0.0.1:8000/unilogin/";

	//UniLogin accepts the user and password, or answers with an error
	public static IEnumerator Login(string user, string password)
	{
		WWWForm form = new WWWForm();
		form.AddField("user", user);
		form.AddField("password", password);
		WWW www = new WWW(Url + "login/", form);
		yield return www;
		GameManager.iGM.UniLoginSuccess = www.error == null;
	}
}
