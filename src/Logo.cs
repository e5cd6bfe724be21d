using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {
	
	private string nextLevel;

	void  Awake (){
	}

    IEnumerator LoadNextLevel()
	{
		// The argument to WaitForSeconds is in seconds, so the scene load waits that long.
		yield return new WaitForSeconds(5000);

		Application.LoadLevel("TestScene");
	}
	
	void  Start (){
		// Started by name, so StopCoroutine with the same string can cancel it.
		StartCoroutine("LoadNextLevel");

	}

	void  Update (){
	}
}
