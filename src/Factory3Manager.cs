/*
 * Runs a four-button stage. Start shows an ad, slides the belts in, applies the saved sound
 * setting and starts StartScene. After 5 s StartScene unlocks the bunny buttons and their
 * indicators. Each click starts that button's machine animation and delays a particle burst by 5
 * s. After the fourth click ActiveNext reveals the next button 5 s later.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Factory3Manager : MonoBehaviour {

	public GameObject _instructionBunny;
	public GameObject[] _BunnyBtn;
	public GameObject[] _BunnyIndicatore;
	public GameObject[] _MachineBtn;
	public Sprite[] _BunnyBtnSprt;
	public GameObject _NextBtn;

	public GameObject[] _Belt;

	private int _CountForNext = 0;

	void Start(){
		ElneRexAds.Show_Interstatial();
		StartCoroutine (StartScene ());
		_Belt [0].transform.DOLocalMoveX (0, 2);
		// Belt 0 ends at local x 0 and belts 1 to 4 at -3.41, so _Belt needs at least five
		// entries.
		_Belt [1].transform.DOLocalMoveX (-3.41f, 2);
		_Belt [2].transform.DOLocalMoveX (-3.41f, 2);
		_Belt [3].transform.DOLocalMoveX (-3.41f, 2);
		_Belt [4].transform.DOLocalMoveX (-3.41f, 2);
		CheckSound ();
	}

	IEnumerator StartScene(){
		yield return new WaitForSeconds (2);
		_instructionBunny.SetActive (true);
		yield return new WaitForSeconds (3f);
		_instructionBunny.SetActive (false);
		ActiveBunnyBtn ();
	}

	void ActiveBunnyBtn(){
		for (int i = 0; i < _BunnyBtn.Length; i++) {
			_BunnyBtn [i].GetComponent<tk2dButton> ().enabled = true;
			// _BunnyIndicatore is indexed alongside _BunnyBtn and must be at least as long.
			_BunnyIndicatore [i].SetActive (true);
		}
	}

	void OnClickBunnyBtn(int index){
		_BunnyBtn [index - 1].GetComponent<tk2dButton> ().enabled = false;
		// Unlike the other factories, each button gets its own done sprite, _BunnyBtnSprt[index -
		// 1].
		_BunnyBtn [index - 1].GetComponent<SpriteRenderer> ().sprite = _BunnyBtnSprt [index - 1];
		_MachineBtn [index - 1].GetComponent<Animator> ().enabled = true;
		_BunnyIndicatore [index - 1].SetActive (false);
		_CountForNext++;
		// Each button disables itself on click, so 4 means four distinct buttons have been
		// pressed.
		if (_CountForNext == 4) {
			Invoke ("ActiveNext", 5f);
		}
		ParticlePlay ("BtnPart" + index);
		StartCoroutine (PlayPart (index));
	}

	/// <summary>
	/// Fires Part plus index after 5 s, for example Part3 for button 3.
	/// </summary>
	IEnumerator PlayPart(int index){
		yield return new WaitForSeconds (5f);
		ParticlePlay ("Part" + index);
	}

	void ActiveNext(){
		_NextBtn.SetActive (true);
		SoundPlay ("Sound" + Random.Range (1, 9));
		ParticlePlay ("LevelComplPart");
	}

	void OnClickNext(){
		UnityEngine.SceneManagement.SceneManager.LoadScene(string.Empty);
	}
	void SoundPlay( string _SoundName){
		if (GameObject.Find (_SoundName) && GameObject.Find (_SoundName).GetComponent<AudioSource> ()) {
			GameObject.Find (_SoundName).GetComponent<AudioSource> ().Play ();
		}
	}
	void ParticlePlay( string _PartName){
		if (GameObject.Find (_PartName) && GameObject.Find (_PartName).GetComponent<ParticleSystem> ()) {
			GameObject.Find (_PartName).GetComponent<ParticleSystem> ().Play ();
		}
	}
	void CheckSound(){
		if (PlayerPrefs.GetInt ("SoundOff") == 1) {
			AudioSource[] _Sounds = FindObjectsOfType<AudioSource> ();
			for (int i = 0; i < _Sounds.Length; i++) {
				_Sounds [i].enabled = false;
			}
		} else {
			AudioSource[] _Sounds = FindObjectsOfType<AudioSource> ();
			for (int i = 0; i < _Sounds.Length; i++) {
				_Sounds [i].enabled = true;
			}
		}
	}
}
