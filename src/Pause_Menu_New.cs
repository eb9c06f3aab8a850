/*
 * Drives a pause menu whose buttons fan out from PauseBtn and collapse back into it, using DOTween
 * moves that last 0.5 s. Pause_Menu_Get_Name calls its public methods on clicks. Every button is
 * located by scene name on each call. Most actions play the s_btn sound, then delay scene loads
 * and the rating URL by 0.5 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class Pause_Menu_New : MonoBehaviour {
	/// <summary>
	/// When true, home and fb slide to negative local X (-1, -1.9072). When false, they slide to
	/// positive X (1, 1.9072).
	/// </summary>
	public bool Right;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Turns off the colliders on every child of PauseBtn first, so nothing can be clicked while
	/// the buttons tween back onto PauseBtn's world position.
	/// </summary>
	public void close(){
		for (int i = 0; i < GameObject.Find ("PauseBtn").transform.childCount; i++) {
			GameObject.Find ("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider> ().enabled = false;
		}
		GameObject.Find ("rate").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
		GameObject.Find ("back").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
		GameObject.Find ("home").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
		GameObject.Find ("restart").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
		GameObject.Find ("close").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
		GameObject.Find ("fb").transform.DOMove (GameObject.Find ("PauseBtn").transform.position, 0.5f);
		PressSound ();
	}
	/// <summary>
	/// Only the X targets of home and fb differ between the branches; the Y targets are identical.
	/// The colliders are switched back on at once rather than after the 0.5 s tween.
	/// </summary>
	public void pause(){
		PressSound ();
		if (Right) {
		GameObject.Find ("rate").transform.DOLocalMoveY (-2.87f,0.5f);
		GameObject.Find ("back").transform.DOLocalMoveY (-1.95f,0.5f);
		GameObject.Find ("home").transform.DOLocalMoveX (-1f,0.5f);
		GameObject.Find ("restart").transform.DOLocalMoveY (-1.01f,0.5f);
		GameObject.Find ("close").transform.DOLocalMoveY (-3.81f, 0.5f);
			GameObject.Find ("fb").transform.DOLocalMoveX (-1.9072f, 0.5f);
		} else  {
			GameObject.Find ("rate").transform.DOLocalMoveY (-2.87f,0.5f);
			GameObject.Find ("back").transform.DOLocalMoveY (-1.95f,0.5f);
			GameObject.Find ("home").transform.DOLocalMoveX (1f,0.5f);
			GameObject.Find ("restart").transform.DOLocalMoveY (-1.01f,0.5f);
			GameObject.Find ("close").transform.DOLocalMoveY (-3.81f, 0.5f);
			GameObject.Find ("fb").transform.DOLocalMoveX (1.9072f, 0.5f);
		}

		for (int i = 0; i < GameObject.Find ("PauseBtn").transform.childCount; i++) {
			GameObject.Find ("PauseBtn").transform.GetChild(i).GetComponent<BoxCollider> ().enabled = true;
		}
	}
	/// <summary>
	/// GameManager runs right away; the scene load waits for w_home.
	/// </summary>
	public void home(){
		PressSound ();
		StartCoroutine (w_home ());
		GameManager.Instance.OnclickHomeBtn ();

	}
	public void restart(){
		PressSound ();
		StartCoroutine (w_restart ());
	}
	public void back(){
		PressSound ();
		StartCoroutine (w_back ());
	}
	public void rate(){
		PressSound ();
		StartCoroutine (w_rate ());
	}
	public void PressSound(){
		GameObject.Find ("s_btn").transform.GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Each w_ coroutine waits 0.5 s, the same length as the tweens and the click sound, before
	/// acting.
	/// </summary>
	IEnumerator w_rate(){
		yield return new WaitForSeconds(0.5f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dressup.salon.game");
	}

	IEnumerator w_back(){
		yield return new WaitForSeconds(0.5f);
		// Reloads the active scene by its build index.
		Application.LoadLevel (SceneManager.GetActiveScene ().buildIndex);

	}
	IEnumerator w_restart(){
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene (SceneManager.GetActiveScene().name,LoadSceneMode.Single);
	}
	IEnumerator w_home(){
		yield return new WaitForSeconds(0.5f);
		// LoadScene takes effect later, so the bg6 check below still runs on the objects already
		// loaded.
		SceneManager.LoadScene ("1MainScene",LoadSceneMode.Single);
		if (GameObject.Find ("bg6").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("bg6").GetComponent<AudioSource> ().Stop ();
		}	
	}
	/// <summary>
	/// Opens at once, with no sound and no delay, unlike the other actions.
	/// </summary>
	public void facebook(){
		Application.OpenURL ("https://www.facebook.com/ExampleSalonStudio/");
	}
}
