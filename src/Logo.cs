using UnityEngine;
using System.Collections;

public class Logo : MonoBehaviour {
	
	private string nextLevel;

	void  Awake (){
	}

    IEnumerator LoadNextLevel()
	{
		// Waits five seconds before the scene load.
		yield return new WaitForSeconds(5);

		Application.LoadLevel("TestScene");
	}
	
	void  Start (){
		// Started by name, so StopCoroutine with the same string can cancel it.
		StartCoroutine("LoadNextLevel");

	}

	void  Update (){
	}
}
